/*
 * A bank account row keyed by Bvid with an optional Pid, holding recipient, bank code, account
 * number, country, SWIFT/BIC and IBAN as strings.
 */
namespace lorvirex.AcademyOne.Models.Core.Protokoll
{
    public class ScheduleBankverbindung
    {
        public int Bvid { get; set; }
        public int? Pid { get; set; }
        public string Empfaenger { get; set; }
        public string Blz { get; set; }
        public string Bankname { get; set; }
        public string Kontonummer { get; set; }
        public string Land { get; set; }
        public string SwiftBic { get; set; }
        public string Iban { get; set; }
    }
}
