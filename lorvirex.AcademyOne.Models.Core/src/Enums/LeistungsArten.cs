/*
 * Explicit values 1 to 4; 0 is undefined.
 */
namespace lorvirex.AcademyOne.Models.Core.Enums
{
    public enum LeistungsArten
    {
        Studienleistung = 1,
        Pruefungsleistung = 2,
        Gesamt = 3,
        Fachtest = 4
    }
}
