/*
 * Holds one payment line: an optional start date, a service type, a title and an optional amount.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Landaza
{
    public class LandazaZahlungViewModel
    {
        public DateTime? DatumVon { get; set; }
        public string LeistungsArt { get; set; }
        public string Titel { get; set; }
        public decimal? Betrag { get; set; }
    }
}
