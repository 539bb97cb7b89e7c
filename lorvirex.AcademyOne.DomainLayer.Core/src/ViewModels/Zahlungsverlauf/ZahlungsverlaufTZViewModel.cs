/*
 * Holds one entry of the Teilzahlungen list: payment ID, amount and date, none of them nullable.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Zahlungsverlauf
{
    public class ZahlungsverlaufTZViewModel
    {
        public int ZahlungsID { get; set; }
        public decimal Zahlungsbetrag { get; set; }
        public DateTime Zahlungsdatum { get; set; }
    }
}
