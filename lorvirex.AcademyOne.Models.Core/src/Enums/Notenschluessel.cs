/*
 * Explicit values 1 to 3; 0 is not defined.
 */
namespace lorvirex.AcademyOne.Models.Core.Enums
{
    public enum Notenschluessel
    {
        IHK = 1,
        Hochschule = 2,
        Punktebewertung = 3
    }
}
