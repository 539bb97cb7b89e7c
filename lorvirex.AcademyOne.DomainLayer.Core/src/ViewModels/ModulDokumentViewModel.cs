/*
 * One module document entry: file name, title, optional type, duration and start month, a link to
 * a module teaching-unit template, an Anmeldung flag and a Lernblitz flag with key.
 */
using lorvirex.AcademyOne.DomainLayer.Core.Enums;
using System;

namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels
{
    public class ModulDokumentViewModel
    {



        public bool Anmeldung { get; set; }
        public string Dateiname { get; set; }
        public TimeSpan? Dauer { get; set; }


        public int? DokumentenTyp { get; set; }
        public bool Lernblitz { get; set; }
        public string LernblitzKey { get; set; }
        public int? ModulDokumentId { get; set; }


        public Guid? ModulLehreinheitTemplateId { get; set; }

        public int? MonatVon { get; set; }
        public string Titel { get; set; }
    }
}
