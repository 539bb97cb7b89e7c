/*
 * Leer is 0, so an unset Anrede field defaults to it.
 */
namespace lorvirex.AcademyOne.Models.Core.Enums
{

    public enum Anrede
    {
        Leer = 0,
        Frau = 1,
        Herr = 2,
        Divers = 3,
        Familie = 9,
    }

}
