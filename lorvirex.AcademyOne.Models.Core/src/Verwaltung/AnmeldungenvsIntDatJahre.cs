/*
 * Pairs a nullable count Anzahl with a nullable Jahre value.
 */
namespace lorvirex.AcademyOne.Models.Core.Verwaltung
{
    public class AnmeldungenvsIntDatJahre
    {
        public int? Anzahl { get; set; }
        public int? Jahre { get; set; }
    }
}
