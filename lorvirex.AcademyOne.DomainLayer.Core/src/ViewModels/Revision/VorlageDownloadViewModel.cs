/*
 * Optional title, subtitle and link for one template offered for download.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Revision
{
    public class VorlageDownloadViewModel
    {
        public string? Title { get; set; }

        public string? Subtitle { get; set; }

        public string? Link { get; set; }
    }
}
