/*
 * Pairs a nullable count Anzahl with a nullable Quartale value.
 */
namespace lorvirex.AcademyOne.Models.Core.Verwaltung
{
    public class AnmeldungQuartalIntDat
    {
        public int? Anzahl { get; set; }
        public int? Quartale { get; set; }
    }
}
