/*
 * There is no [Flags]; 22 is 16+4+2, so a bitwise test would overlap Versandadresse and
 * Rechnungsadresse.
 */
namespace lorvirex.AcademyOne.Models.Core.Enums
{
    public enum AdressTyp
    {
        Hauptadresse = 1,
        Versandadresse = 2,
        Rechnungsadresse = 4,
        Kostentraegeradresse = 8,
        Ausbilderadresse = 22,
        Vertragspartneradresse = 50
    }
}
