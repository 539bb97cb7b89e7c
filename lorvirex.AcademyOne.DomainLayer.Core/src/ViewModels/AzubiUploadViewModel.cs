/*
 * Carries one uploaded file's id, title, name, size, raw bytes and a nullable Freigabe flag.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels
{
    public class AzubiUploadViewModel
    {
        public int? UploadId { get; set; }
        public string? Titel { get; set; }
        public string? FileName { get; set; }
        public int? FileSize { get; set; }
        public byte[]? RawFile { get; set; }
        public bool? Freigabe { get; set; }
    }
}
