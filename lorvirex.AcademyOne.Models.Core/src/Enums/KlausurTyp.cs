/*
 * Explicit values 1 to 6 without gaps; 0 is undefined.
 */
namespace lorvirex.AcademyOne.Models.Core.Enums
{

    public enum KlausurTyp
    {
        Klausur = 1,
        Wiederholungsklausur = 2,
        MuendlichePruefung = 3,
        Erst = 4,
        Zweit = 5,
        Dritt = 6
    }

}
