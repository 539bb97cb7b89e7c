/*
 * Holds a date range plus an optional participant ID and course key, either of which may stay
 * unset.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels
{
    public class VonBisViewModel
    {
        public DateTime Von { get; set; }
        public DateTime Bis { get; set; }
        public int? Studid { get; set; }
        public string? KursKey { get; set; }
    }
}
