/*
 * Holds one contact person's details, picture bytes, ranking fields and profile text, and derives
 * a dialable link from the phone number.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels
{
    public class BildungspartnerAnsprechpartnerViewModel
    {
        public int Id { get; set; }
        public string? Vorname { get; set; }
        public string? Nachname { get; set; }
        public string? Ressort { get; set; }
        public string? EMail { get; set; }
        public string? Telefon { get; set; }
        public string? Mobil { get; set; }
        public byte[]? Bild { get; set; }
        public string? Fachbereich { get; set; }
        public int? FachbereichRanking { get; set; }
        public string? Gruppe { get; set; }
        public int? GruppeRanking { get; set; }
        public int? Ranking { get; set; }

        public string? Profilbeschreibung { get; set; }

        public string? TelLink
        {
            get
            {
                // A null or empty Telefon gives an empty string rather than null.
                if (!string.IsNullOrEmpty(Telefon))
                {
                    // Strips slashes, hyphens and spaces, so "0123 / 45-67" becomes
                    // "tel:01234567"; any other character, such as + or parentheses, is kept as it
                    // is.
                    return "tel:" + Telefon.Replace("/", "").Replace("-", "").Replace(" ", "");
                }
                else
                {
                    return string.Empty;
                }
            }
        }
    }
}
