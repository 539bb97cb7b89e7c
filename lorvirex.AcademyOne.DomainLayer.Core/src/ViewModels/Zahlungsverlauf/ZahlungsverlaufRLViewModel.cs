/*
 * Holds one entry of the Ruecklastschriften list: fee type, payment ID, and the two amounts Betrag
 * and BetragIST.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Zahlungsverlauf
{
    public class ZahlungsverlaufRLViewModel
    {
        public string GebuehrArt { get; set; }
        public int ZahlungID { get; set; }
        public decimal Betrag { get; set; }

        public decimal BetragIST { get; set; }
    }
}
