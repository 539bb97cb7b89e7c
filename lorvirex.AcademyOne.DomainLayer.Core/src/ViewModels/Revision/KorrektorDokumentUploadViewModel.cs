/*
 * Describes one uploaded file by id, name, byte size, directory, optional type and upload date,
 * with a derived size in megabytes.
 */
using System;

namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Revision
{
    public class KorrektorDokumentUploadViewModel
    {
        public int FileId { get; set; }

        public string FileName { get; set; }

        public int FileSize { get; set; }

        /// <summary>
        /// Divides the bytes by 1024 twice and rounds to two decimals. For example, 1,572,864 bytes
        /// gives 1.5 and 1,000,000 bytes gives 0.95.
        /// </summary>
        public float FileSizeInMb => (float)Math.Round(((float)FileSize / 1024 / 1024), 2);

        public int DirectoryId { get; set; }

        public int? TypId { get; set; }

        public DateTime? UploadDate { get; set; }
    }
}
