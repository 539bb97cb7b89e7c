/*
 * A plain class mirroring Kursrichtlinie_LZSEM with Pascal-cased names and no mapping attributes.
 */
#nullable disable
namespace lorvirex.AcademyOne.Models.Core.Verwaltung
{
    public class KursrichtlinieLzsem
    {
        public int Id { get; set; }
        public int Krsemid { get; set; }
        public int Krlzid { get; set; }
    }
}
