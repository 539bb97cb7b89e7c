/*
 * Holds a user ID and a date range for requesting Zoom recordings.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels
{
    public class ZoomRecordingRequestViewModel
    {
        public string ZoomUserId { get; set; }
        public DateTime Von { get; set; }
        public DateTime Bis { get; set; }
    }
}
