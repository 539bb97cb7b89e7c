/*
 * Describes one participant file upload with its data, name, path and size, and derives the
 * extension and the size in megabytes.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Teilnehmer
{
    public class TeilnehmerUploadViewModel
    {
        public int? UploadId { get; set; }
        public int Studid { get; set; }
        public string KursKey { get; set; }
        public int? StudiumLzId { get; set; }
        public int? ModulLzDetailId { get; set; }
        public byte[]? FileData { get; set; }
        public string FileName { get; set; }
        public string FilePath { get; set; }
        public int FileSize { get; set; }
        /// <summary>
        /// Text after the last dot: "bericht.final.pdf" gives "pdf", a name without a dot gives the
        /// whole name, and a null or empty name gives null.
        /// </summary>
        public string Extension => (FileName ?? string.Empty).Split(".", StringSplitOptions.RemoveEmptyEntries).LastOrDefault();
        /// <summary>
        /// Divides by 1024 twice, so 1572864 gives 1.5.
        /// </summary>
        public float FileSizeInMb => (float)Math.Round((FileSize / 1024f) / 1024f, 2);
        public DateTime? UploadDate { get; set; }
        public int UploadTyp { get; set; }
        public bool UploadFailed { get; set; }
    }
}
