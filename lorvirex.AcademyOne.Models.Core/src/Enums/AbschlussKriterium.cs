/*
 * SeminarTeilnahme is 1 here but 5 in PruefungsKriteriumID, so an integer cast between the two
 * types mismatches.
 */
namespace lorvirex.AcademyOne.Models.Core.Enums
{
    public enum AbschlussKriterium
    {
        SeminarTeilnahme = 1,
        WebinarTeilnahme = 2,
        LeistungBestanden = 3,
        AbschlussContainerSeminarTeilnahme = 4,
        DigitalesSeminarTeilnahme = 5
    }
}
