/*
 * Holds one learning-objective entry of a participant's study plan, with dates, status flags and
 * ids, and decides whether the entry may still be synchronized.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels
{
    public class StudiumLzViewModel
    {
        public DateTime AbgabeFrist { get; set; }
        public bool Angemeldet { get; set; }
        public string? Bezeichnung { get; set; }
        public bool Bestanden { get; set; }
        /// <summary>
        /// True only while nothing has happened to the entry yet: not passed, not registered, no
        /// grade, no receipt or submission date, and no topic. The Promotion form is excluded. A
        /// null LernzielformId does not equal Promotion, so it does not block. Any single condition
        /// failing makes the result false.
        /// </summary>
        public bool CanSynchronize => !Bestanden && !Angemeldet && !HasBewertung && !EingangsDatum.HasValue && !EinreichungsDatum.HasValue && !HasStudiumLzThema && LernzielformId != (int)Models.Core.Enums.Lernzielform.Promotion;
        public DateTime? EingangsDatum { get; set; }
        public DateTime? EinreichungsDatum { get; set; }
        public bool HasBewertung { get; set; }
        public bool HasEinreichung { get; set; }
        public bool HasLzDokument { get; set; }
        public bool HasStudiumLzThema { get; set; }
        public int? LernzielformId { get; set; }
        public DateTime? PrintDatum { get; set; }
        public DateTime LzDatum { get; set; }
        public DateTime? KursBeginn { get; set; }
        public int? KursrichtlinieLzId { get; set; }
        public int StudiumLzId { get; set; }
        public int? StudiumLzDatumId { get; set; }
        public bool Teilnahme { get; set; }
        public int? TemplateLzDetailId { get; set; }
        public bool Verlaengert { get; set; }
    }
}
