/*
 * Identifies a payment history lookup by participant ID, course key and an optional AID.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Zahlungsverlauf
{
    public class ZahlungsverlaufInfoViewModel
    {
        public int STUDID { get; set; }
        public string KURSKEY { get; set; }
        public int? AID { get; set; }
    }
}
