/*
 * Collects the search criteria for a training list: text filters, an optional date range, a
 * recording flag and a set of module IDs.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Landaza
{
    public class LandazaFilterViewModel
    {
        public string Bereich { get; set; }
        public string Thema { get; set; }
        public string Ort { get; set; }
        public string SeminarForm { get; set; }
        public DateTime? DatumVon { get; set; }
        public DateTime? DatumBis { get; set; }
        public bool IsAufzeichnung { get; set; }
        /// <summary>
        /// Created empty so callers can add to it without a null check, and as a HashSet it drops
        /// repeated IDs.
        /// </summary>
        public HashSet<Guid> ModulIds { get; set; } = new();
    }
}
