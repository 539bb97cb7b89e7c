/*
 * Pairs a nullable count Anzahl with a nullable Monate value.
 */
namespace lorvirex.AcademyOne.Models.Core.Verwaltung
{
    public class AnmeldungenMonateIntDat
    {
        public int? Anzahl { get; set; }
        public int? Monate { get; set; }
    }
}
