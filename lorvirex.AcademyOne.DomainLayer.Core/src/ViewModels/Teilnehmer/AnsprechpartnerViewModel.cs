/*
 * Holds a contact person's profile and derives a dialable link from the phone number.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Teilnehmer
{
    public class AnsprechpartnerViewModel
    {
        public int AnsprechpartnerId { get; set; }
        public string Anrede { get; set; }
        public string BildPfad { get; set; }
        public string Email { get; set; }
        public string Nachname { get; set; }
        public string Profilbeschreibung { get; set; }
        public int? RessortRanking { get; set; }
        public string RessortTitel { get; set; }
        public int? Ranking { get; set; }
        public string Telefon { get; set; }
        /// <summary>
        /// Strips slashes, hyphens and spaces, so "12 / 3-4" becomes "tel:1234". A null or empty
        /// Telefon gives an empty string rather than a bare prefix.
        /// </summary>
        public string TelLink => !string.IsNullOrEmpty(Telefon) ?
            "tel:" + Telefon.Replace("/", "").Replace("-", "").Replace(" ", "") :
            string.Empty;
        public string Vorname { get; set; }
    }
}
