/*
 * There are no explicit values: Administrator is 0 and the default, Azubi is 10, and reordering
 * the list changes every number.
 */
namespace lorvirex.AcademyOne.Models.Core.Enums
{

    public enum LoginType
    {
        Administrator,
        Alumni,
        Bildungspartner,
        BildungspartnerKontakt,
        Dozent,
        Gasthoerer,
        Interessent,
        Teilnehmer,
        Tutor,
        NichtEingeloggt,
        Azubi
    }

}
