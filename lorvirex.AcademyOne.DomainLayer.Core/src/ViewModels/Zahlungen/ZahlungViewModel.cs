/*
 * Describes one payment entry with its claim, paid amount, VAT rate and dates.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Zahlungen
{
    public class ZahlungViewModel
    {
        public int? AdressId { get; set; }
        public int ZahlungID { get; set; }
        public DateTime? Datum { get; set; }
        public decimal? Betrag { get; set; }
        public string? Gebuehrart { get; set; }
        public string? Zahlform { get; set; }
        public decimal? Forderung { get; set; }
        /// <summary>
        /// Missing amounts count as zero, so a claim of 100 with nothing paid gives 100. An
        /// overpayment gives a negative value.
        /// </summary>
        public decimal? Offen => Forderung.GetValueOrDefault(0) - Betrag.GetValueOrDefault(0);
        public DateTime? Eingang { get; set; }
        /// <summary>
        /// Is false when Datum is null, because the lifted comparison yields false; otherwise it is
        /// true for any date before today.
        /// </summary>
        public bool FirstAbgelaufen => Datum < DateTime.Today;
        public float MwSt { get; set; }
    }
}
