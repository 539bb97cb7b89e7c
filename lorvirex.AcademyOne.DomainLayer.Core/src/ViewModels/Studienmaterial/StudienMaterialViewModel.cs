/*
 * Describes one study material item: its file name, type and title, a presence flag for the main
 * file, the MP4 and MP3 variants, and optional PDF bytes. The properties marked NotMapped are
 * ignored by Entity Framework mapping and must be filled by code. The display properties read
 * sizes and virtual paths that were set earlier, and each read computes its text anew.
 * ZusatzmaterialViewModel extends the same shape with a pool type.
 */
using System;
using System.ComponentModel.DataAnnotations;
using lorvirex.AcademyOne.Models.Core.Enums;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Studienmaterial
{
    public class StudienMaterialViewModel
    {
        [NotMapped]
        public System.TimeSpan? Dauer { get; set; }

        public string VirtualFilePathPoster { get; set; }

        [NotMapped]
        public long DateigroeßeMP4 { get; set; }

        public string VirtualFilePathMP4 { get; set; }

        [NotMapped]
        public string VirtualFilePathMP3 { get; set; }

        public string SourcePathMP4 { get; set; }

        public string SourcePathMP3 { get; set; }

        [NotMapped]
        public bool DateiVorhandenMP4 { get; set; }

        public int DokumentenTyp { get; set; }

        public string DokumentenTypName { get; set; }

        public string Dateiname { get; set; }

        public bool DateiAbsolut { get; set; }

        public bool Lernblitz { get; set; }

        public string LernblitzKey { get; set; }

        public string Titel { get; set; }

        public string TitelEnglisch { get; set; }

        public bool DateiVorhandenMP3 { get; set; }

        public bool DateiVorhanden { get; set; }

        [NotMapped]
        public string VirtualFilePath { get; set; }

        [NotMapped]
        public long DateigroeßeMP3 { get; set; }

        [NotMapped]
        public System.TimeSpan? DauerMP3 { get; set; }

        public bool LoadPdfBytes { get; set; }
        public byte[] PdfBytes { get; set; }

        [NotMapped]
        public long Dateigroeße { get; set; }

        /// <summary>
        /// Divides the bytes by 1024 twice and casts to int, so the fraction is cut off before the
        /// text is formatted with two decimals in the current culture. For example, 2,621,440 bytes
        /// becomes 2 before formatting.
        /// </summary>
        [NotMapped]
        public string DateigroeßeInMB
        {
            get { return ((int)((float)Dateigroeße / 1024 / 1024)).ToString("n2") + " MB"; }
        }

        /// <summary>
        /// Same truncation to whole megabytes, formatted with one decimal.
        /// </summary>
        [NotMapped]
        public string DateigroeßeMP4InMB
        {
            get { return ((int)((float)DateigroeßeMP4 / 1024 / 1024)).ToString("n1") + " MB"; }
        }

        /// <summary>
        /// Returns the text after the last '/', so "/media/a/film.mp4" gives "film.mp4". It returns
        /// null when the path is null or has no '/', and an empty string when the path ends in '/'.
        /// </summary>
        [NotMapped]
        public string FileNameFromVirtualFilePathMP4
        {
            get
            {
                if (this.VirtualFilePathMP4 != null && this.VirtualFilePathMP4.LastIndexOf('/') != -1)
                {
                    var name = this.VirtualFilePathMP4;

                    var start = this.VirtualFilePathMP4.LastIndexOf('/') + 1;
                    var length = name.Length - start;

                    return name.Substring(start, length);
                }
                return null;
            }
        }

        [NotMapped]
        public string FileNameFromVirtualFilePathMP3
        {
            get
            {
                if (this.VirtualFilePathMP3 != null && this.VirtualFilePathMP3.LastIndexOf('/') != -1)
                {
                    var name = this.VirtualFilePathMP3;

                    var start = this.VirtualFilePathMP3.LastIndexOf('/') + 1;
                    var length = name.Length - start;

                    return name.Substring(start, length);
                }
                return null;
            }
        }

        /// <summary>
        /// The magnitude is the whole-number part of log base 1024 of the size, and the size is
        /// divided by 1024 to that power through a bit shift. For example, 1,572,864 bytes gives
        /// magnitude 2, so 1.5 MB. It returns an empty string for zero or negative sizes. The
        /// largest long gives magnitude 6, which keeps the index within sizeSuffixes.
        /// </summary>
        [NotMapped]
        public string SizeSuffixMP4
        {
            get
            {
                if (DateigroeßeMP4 > 0)
                {
                    var magnitude = (int)Math.Log(DateigroeßeMP4, 1024);
                    var adjustedSize = (decimal)DateigroeßeMP4 / (1L << (magnitude * 10));

                    return $"{adjustedSize:n1} {sizeSuffixes[magnitude]}";
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Same scaling as SizeSuffixMP4, applied to DateigroeßeMP3.
        /// </summary>
        [NotMapped]
        public string SizeSuffixMP3
        {
            get
            {
                if (DateigroeßeMP3 > 0)
                {
                    var magnitude = (int)Math.Log(DateigroeßeMP3, 1024);
                    var adjustedSize = (decimal)DateigroeßeMP3 / (1L << (magnitude * 10));

                    return $"{adjustedSize:n1} {sizeSuffixes[magnitude]}";
                }
                return string.Empty;
            }
        }


        /// <summary>
        /// The index is the power of 1024; index 0 stands for plain bytes.
        /// </summary>
        private static readonly string[] sizeSuffixes = { "bytes", "KB", "MB", "GB", "TB", "PB", "EB", "ZB", "YB" };
    }

    /// <summary>
    /// A study material item that also records an optional DokumentPoolTypen value.
    /// </summary>
    public class ZusatzmaterialViewModel : StudienMaterialViewModel
    {
        public DokumentPoolTypen? DokumentenPoolTyp { get; set; }

    }
}
