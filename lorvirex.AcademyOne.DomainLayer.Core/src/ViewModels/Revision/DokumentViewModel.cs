/*
 * Carries one stored file's name, id, size, upload date, directory and type ids, and its download
 * and delete URLs, with every field optional.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Revision
{
    public class DokumentViewModel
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
