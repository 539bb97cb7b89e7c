/*
 * Gathers the data for a participant's payment history. It holds the name and course identifiers,
 * totals as preformatted strings, and bank and creditor details. It also holds the lists of
 * payments, returned debits and part payments. The heading and the effective payment form are
 * derived on each read.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Zahlungsverlauf
{
    public class ZahlungsverlaufViewModel
    {
        public string? Studiengang { get; set; }

        /// <summary>
        /// For example, ID 42 and key K1 make the heading end in 42-K1, after the full name.
        /// </summary>
        public string VollName => $"Zahlungsverlauf: {VollerName} {STUDID}-{KURSKEY}";

        public string VollerName { get; set; }
        public int STUDID { get; set; }
        public string KURSKEY { get; set; }
        public string? Summe { get; set; }
        public string? SummeEingeange { get; set; }
        public string? Kreditinstitut { get; set; }
        public string? BLZ { get; set; }
        public string? Konto { get; set; }
        public string? BIC { get; set; }
        public string? IBAN { get; set; }
        public string? Kontoinhaber { get; set; }

        public int StandardZahlform { get; set; }
        public List<int>? VerlaufZahlformen { get; set; }

        /// <summary>
        /// Returns the shared value only when the list is non-empty and every entry equals the
        /// first, e.g. 2, 2, 2 gives 2. Mixed values, an empty list or null fall back to
        /// StandardZahlform.
        /// </summary>
        public int Zahlform => VerlaufZahlformen != null && VerlaufZahlformen.Any() && VerlaufZahlformen.All(s => s == VerlaufZahlformen.First()) ? VerlaufZahlformen.First() : StandardZahlform;

        public string? Referenznummer { get; set; }
        public string? GlaeubigerID { get; set; }
        public string? Verwendungszweck { get; set; }
        public string? FooterMitte { get; set; }

        public List<ZahlungsverlaufZahlungViewModel> Zahlungen { get; set; }

        public List<ZahlungsverlaufRLViewModel>? Ruecklastschriften { get; set; }
        public List<ZahlungsverlaufTZViewModel>? Teilzahlungen { get; set; }
    }
}
