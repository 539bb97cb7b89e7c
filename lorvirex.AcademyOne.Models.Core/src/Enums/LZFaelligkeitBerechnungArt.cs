/*
 * Keine = 0 is listed fourth; order in the source doesn't affect the values.
 */
namespace lorvirex.AcademyOne.Models.Core.Enums
{

    public enum LZFaelligkeitBerechnungArt
    {
        MitteFolgemonat = 1, 
        TageWieTemplate = 2, 
        WerktageWieTemplate = 3,
        Keine = 0,
        NachVertragsende = 4
    }
}
