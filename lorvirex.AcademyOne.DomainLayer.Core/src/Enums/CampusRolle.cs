/*
 * Seven campus roles; Unspezifisch is first, so default(CampusRolle) is Unspezifisch.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.Enums;

public enum CampusRolle
{
    Unspezifisch,
    Bildungspartner,
    Dozent,
    Teilnehmer,
    Alumni,
    Gasthoerer,
    Interessent
}
