/*
 * Implicit numbering from Teilnehmer = 1 makes StudentAkte 5.
 */
namespace lorvirex.AcademyOne.Models.Core.Enums
{

    public enum AktionsTyp
    {
        Teilnehmer = 1,
        Dozent,
        Benutzer,
        Bildungspartner,
        StudentAkte
    }

}
