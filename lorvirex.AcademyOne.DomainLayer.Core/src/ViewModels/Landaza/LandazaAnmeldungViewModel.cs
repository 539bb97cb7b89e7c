/*
 * Holds the fields of one registration form: personal and contact data, company details, a second
 * block of VP-prefixed company and contact fields next to the AbweichendeRechnungsadresse flag,
 * payment data, a voucher code and the chosen seminar units and modules. There is no logic here;
 * every property is a plain get/set, and the nullable Anrede, GebDat and ZahlungsformId can stay
 * unset.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Landaza
{
    public class LandazaAnmeldungViewModel
    {
        public int? Anrede { get; set; }
        public string Name { get; set; }
        public string Vorname { get; set; }
        public DateTime? GebDat { get; set; }
        public string EMail { get; set; }
        public string Telefon { get; set; }
        public string Straße { get; set; }
        public string Ort { get; set; }
        public string PLZ { get; set; }

        public string Firma { get; set; }
        public string Firmenzusatz { get; set; }
        public string Adresszusatz { get; set; }

        public bool AbweichendeRechnungsadresse { get; set; }
        public string VPFirma { get; set; }
        public string VPFirmenzusatz { get; set; }
        public string VPAdresszusatz { get; set; }
        public string VPStraße { get; set; }
        public string VPOrt { get; set; }
        public string VPPLZ { get; set; }
        public int? VPAnrede { get; set; }
        public string VPVorname { get; set; }
        public string VPName { get; set; }
        public string VPEMail { get; set; }
        public string VPTelefon { get; set; }

        public int? ZahlungsformId { get; set; }
        public string Kontoinhaber { get; set; }
        public string IBAN { get; set; }

        public string GutscheinCode { get; set; }

        /// <summary>
        /// Starts at 1 on every new instance, so a form that never sets it still carries that
        /// value.
        /// </summary>
        public int Rolle { get; set; } = 1;

        public List<int> SeminarEinheitIds { get; set; }
        public List<Guid> ModulIds { get; set; }
    }
}
