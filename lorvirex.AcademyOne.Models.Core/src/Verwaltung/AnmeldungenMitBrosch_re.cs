/*
 * Pairs a non-nullable Studid with a Herkunft string; no mapping attributes.
 */
namespace lorvirex.AcademyOne.Models.Core.Verwaltung
{
    public class AnmeldungenMitBroschüre
    {
        public int Studid { get; set; }
        public string Herkunft { get; set; }
    }
}
