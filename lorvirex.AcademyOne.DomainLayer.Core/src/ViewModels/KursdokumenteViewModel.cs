/*
 * One course document as listed for a course: file name, title, numeric type, validity range Von
 * to Bis, optional teaching-unit and variant ids, and a Lernblitz flag with its key.
 */
using System;

namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels
{
    public class KursdokumenteViewModel
    {
        public string Datei { get; set; }
        public DateTime Bis { get; set; }
        public int DokumentenTyp { get; set; }
        public bool Lernblitz { get; set; }
        public string LernblitzKey { get; set; }
        public int KursDokumentId { get; set; }
        public int? LehreinheitId { get; set; }
        public DateTime Von { get; set; }
        public int? VarianteId { get; set; }
        public string Titel { get; set; }
    }
}
