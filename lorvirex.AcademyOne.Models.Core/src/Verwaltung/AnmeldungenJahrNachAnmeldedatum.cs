/*
 * Pairs a nullable count Anzahl with a nullable Jahr value.
 */
namespace lorvirex.AcademyOne.Models.Core.Verwaltung
{
    public class AnmeldungenJahrNachAnmeldedatum
    {
        public int? Anzahl { get; set; }
        public int? Jahr { get; set; }
    }
}
