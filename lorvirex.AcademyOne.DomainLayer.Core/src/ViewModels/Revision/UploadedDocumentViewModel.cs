/*
 * Same fields as DokumentViewModel: an optional file name, ids, byte size, upload date, and
 * download and delete URLs.
 */
using System;

namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Revision
{
    public class UploadedDocumentViewModel
    {
        public string? FileName { get; set; }
        public int? IDFile { get; set; }
        public int? FileSize { get; set; }
        public string? DownloadUrl { get; set; }
        public string? DeleteUrl { get; set; }
        public int? IDDirectory { get; set; }
        public int? IDType { get; set; }
        public DateTime? UploadDate { get; set; }
    }
}
