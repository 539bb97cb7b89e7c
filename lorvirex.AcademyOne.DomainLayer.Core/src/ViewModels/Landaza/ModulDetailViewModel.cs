/*
 * Describes one module for a detail page, with its dated seminars, its services and its teaching
 * units held in the three nested classes defined next to it. ModulTermin turns its stored form
 * number into the SeminarFormen enum on each read, and the other classes only hold values.
 */
using lorvirex.AcademyOne.Models.Core.Enums;

namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Landaza
{
    public class ModulDetailViewModel
    {
        public Guid ModulID { get; set; }

        public string Titel { get; set; }

        public string Beschreibung { get; set; }

        public string Thema { get; set; }

        public string Bereich { get; set; }

        public int Fakultaet { get; set; }

        public int? Dauer { get; set; }

        public int Seminare { get; set; }

        public decimal? Preis { get; set; }

        public List<ModulTermin> Termine { get; set; }

        public List<ModulLeistung> Leistungen { get; set; }

        /// <summary>
        /// Always the empty string, because nothing in the class sets or stores it.
        /// </summary>
        public string IconClass => string.Empty;

        public string STUDGANGKEY { get; set; }

        public List<ModulLehreinheit> Lehreinheiten { get; set; }
    }

    public class ModulTermin
    {
        public int SeminarID { get; set; }

        public string Titel { get; set; }

        public int AnzahlTage { get; set; }

        public int SeminarFormId { get; set; }

        /// <summary>
        /// A plain cast, so a SeminarFormId with no matching enum member still comes back as that
        /// number typed as SeminarFormen.
        /// </summary>
        public SeminarFormen SeminarForm => (SeminarFormen)SeminarFormId;
    }

    public class ModulLeistung
    {
        public string Titel { get; set; }

        public string LeistungsForm { get; set; }
    }

    public class ModulLehreinheit
    {
        public string Titel { get; set; }

        public string LehreinheitForm { get; set; }
    }
}
