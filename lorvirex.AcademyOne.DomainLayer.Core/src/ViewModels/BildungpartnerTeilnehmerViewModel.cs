/*
 * Describes one participant row and derives Lehrjahr from Vertragbeginn and a short label built
 * from the initial, STUDID and KURSKEY.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels
{
    public class BildungpartnerTeilnehmerViewModel
    {

        public int? BPKId { get; set; }

        public string? Anrede { get; set; }
        public string? Vorname { get; set; }
        public string? Nachname { get; set; }
        public int STUDID { get; set; }
        public string? KURSKEY { get; set; }
        public bool ShowStudienmaterial { get; set; }
        public DateTime? GebDate { get; set; }
        public string? FotoName { get; set; }
        public string? Zusatzaccount { get; set; }
        public DateTime? Vertragbeginn { get; set; }
        public int? Lehrjahr
        {

            get
            {
                if (Vertragbeginn.HasValue) {

                    // A future start yields 0, which also keeps a negative span from reaching the
                    // addition below, where it would throw.
                    if (Vertragbeginn > DateTime.Today) {
                        return 0;
                    }

                    // Adding the elapsed span to 1 January of year 1 gives a date whose Year is
                    // the number of full years elapsed plus one, so a start 18 months ago gives 2
                    // and a start today gives 1.
                    return (new DateTime(1, 1, 1) + (DateTime.Today - Vertragbeginn.Value)).Year;
                }

                return null;
            }
        }

        public string? VNameNummer
        {
            get
            {
                // Takes at most the first letter of Vorname, so Vorname "Ab", Nachname "C", STUDID
                // 7 and KURSKEY "K1" give "A. C [7] (K1)".
                return $"{Vorname?.Substring(0, Math.Min(1, Vorname.Length)) ?? ""}. {Nachname} [{STUDID}] ({KURSKEY})";

            }

        }
    }
}
