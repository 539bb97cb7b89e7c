/*
 * Pairs a nullable count Anzahl with a nullable Wochen value.
 */
namespace lorvirex.AcademyOne.Models.Core.Verwaltung
{
    public class AnmeldungWochenIntDat
    {
        public int? Anzahl { get; set; }
        public int? Wochen { get; set; }
    }
}
