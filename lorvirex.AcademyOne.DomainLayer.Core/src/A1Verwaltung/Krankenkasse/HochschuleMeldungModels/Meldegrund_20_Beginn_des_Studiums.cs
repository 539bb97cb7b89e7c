/*
 * Holds the two date text fields of the Meldegrund_20_Beginn_des_Studiums element for
 * XmlSerializer. Both fields are in the report namespace rather than Basistypen.
 */
using System.Xml.Serialization;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Krankenkasse.HochschuleMeldungModels
{
    [XmlRoot(ElementName = "Meldegrund_20_Beginn_des_Studiums", Namespace = "http://www.gkv-datenaustausch.de/XMLSchema/Meldung_Hochschulen/01")]
    public class Meldegrund_20_Beginn_des_Studiums
    {
        /// <summary>
        /// Strings are written verbatim, so the caller must supply the date text already in the
        /// format the schema expects.
        /// </summary>
        [XmlElement(ElementName = "Beginn_des_Semesters", Namespace = "http://www.gkv-datenaustausch.de/XMLSchema/Meldung_Hochschulen/01")]
        public string Beginn_des_Semesters { get; set; }
        [XmlElement(ElementName = "Tag_der_Einschreibung", Namespace = "http://www.gkv-datenaustausch.de/XMLSchema/Meldung_Hochschulen/01")]
        public string Tag_der_Einschreibung { get; set; }
    }

}
