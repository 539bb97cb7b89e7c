/*
 * One Lz entry of a course guideline: its id, an optional template detail id and web test id,
 * current and EndnotenRelevant flags, a suggested month and a form group.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels
{
    public class KursrichtlinieLzViewModel
    {
        public bool EndnotenRelevant { get; set; }
        public int KursrichtlinieLzId { get; set; }
        public int? TemplateLzDetailId { get; set; }
        public bool Aktuell { get; set; }
        public int VorschlagMonat { get; set; }
        public int LzFormGruppe { get; set; }
        public int? WebTestId { get; set; }
    }
}
