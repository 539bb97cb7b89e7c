/*
 * Describes one due payment in a payment history, with target and received amounts, their dates
 * and the payer's name or company.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Zahlungsverlauf
{
    public class ZahlungsverlaufZahlungViewModel
    {
        public DateTime? FaelligkeitDat { get; set; }
        public DateTime? ZahlDatSoll { get; set; }
        public string GebuehrArt { get; set; }
        public int ZahlungID { get; set; }
        public decimal BetragSoll { get; set; }

        public decimal Zahlungseingang { get; set; }
        public string? Zahlform { get; set; }
        public DateTime? ZahlungsEingangDatum { get; set; }
        public string? Vorname { get; set; }
        public string? Nachname { get; set; }
        public string? Firma { get; set; }
        /// <summary>
        /// A non-blank company name takes precedence. Otherwise the text is built as Nachname,
        /// Vorname, which gives just a comma and a space when both are null.
        /// </summary>
        public string Empfaenger => !string.IsNullOrWhiteSpace(Firma) ? Firma : Nachname + ", " + Vorname;
    }
}
