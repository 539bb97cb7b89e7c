/*
 * The explicit values skip 3, so casting 3 gives no named role.
 */
namespace lorvirex.AcademyOne.Models.Core.Enums
{

    public enum AdressRolle
    {
        Privat = 1,
        Firma = 2,
        coPrivat = 4,
        Privatadresse = 5,
        Geschaeftsadresse = 6,
        TeilnehmerAnschrift = 7
    }
}
