
/*
 * Holds one uploaded file as raw bytes with its name and id, optionally linked through a nullable
 * teilnehmerId.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Aktionen
{
    public class AktionUploadViewModel
    {
        public int idUpload { get; set; }
        public int? teilnehmerId { get; set; }
        public string filename { get; set; }
        public byte[] file { get; set; }
    }
}
