/*
 * Extends the shared study-material model with a module document's playback and download state,
 * its teaching-unit template and month, and the course and student it is shown for. ProzentGesehen
 * derives the watched share from the stored position.
 */
using lorvirex.AcademyOne.DomainLayer.Core.Enums;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Studienmaterial;
using System;

namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels
{
    public class ModulDokumenteViewModel : StudienMaterialViewModel
    {
        public string Beschreibung { get; set; }
        public bool Betrachted { get; set; }

        public bool CancelDownload { get; set; }

        public string Druckvorstufe { get; set; }

        public DateTime DatumVon { get; set; }
        public TimeSpan? DokumentPosition { get; set; }

        public bool Downloaded { get; set; }

        public double DownloadProgress { get; set; }

        public bool IsDownloading { get; set; }

        public string KursKey { get; set; }

        public LernblitzTyp LernBlitzTyp { get; set; }
        public int ModulDokumentId { get; set; }
        public Guid? ModulLehreinheitTemplateId { get; set; }

        public string ModulLehreinheitTemplateTitel { get; set; }
        public int MonatVon { get; set; }
        public double ProzentGesehen
        {
            get
            {
                // Dauer comes from the base class, and if either value is missing the result is 0.
                // Example: a position of 90 s in 600 s gives 15.0. A zero Dauer divides by zero in
                // double arithmetic, giving Infinity or NaN, and Math.Round passes these through.
                var tmp = (!this.DokumentPosition.HasValue || !this.Dauer.HasValue)
                                 ? 0
                                 : this.DokumentPosition.Value.TotalSeconds / this.Dauer.Value.TotalSeconds * 100;
                return Math.Round(tmp, 1);
            }
        }

        public int Studid { get; set; }

        public bool Anmeldung { get; set; }

        private static readonly string[] sizeSuffixes = { "bytes", "KB", "MB", "GB", "TB", "PB", "EB", "ZB", "YB" };

    }
}
