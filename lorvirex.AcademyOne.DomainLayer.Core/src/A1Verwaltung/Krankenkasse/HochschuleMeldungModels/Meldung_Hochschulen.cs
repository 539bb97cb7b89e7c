/*
 * Root class for one Meldung_Hochschulen document. XmlSerializer writes Versionsnummer,
 * Kommunikationsdaten, Angaben_Student and the reason block as child elements in the report
 * namespace, each filled from the classes of this namespace. Versionsnummer is a plain child
 * element here, not an attribute.
 */
using System.Xml.Serialization;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Krankenkasse.HochschuleMeldungModels
{
    [XmlRoot(ElementName = "Meldung_Hochschulen", Namespace = "http://www.gkv-datenaustausch.de/XMLSchema/Meldung_Hochschulen/01")]
    public class Meldung_Hochschulen
    {
        [XmlElement(ElementName = "Versionsnummer", Namespace = "http://www.gkv-datenaustausch.de/XMLSchema/Meldung_Hochschulen/01")]
        public string Versionsnummer { get; set; }
        [XmlElement(ElementName = "Kommunikationsdaten", Namespace = "http://www.gkv-datenaustausch.de/XMLSchema/Meldung_Hochschulen/01")]
        public Kommunikationsdaten Kommunikationsdaten { get; set; }
        [XmlElement(ElementName = "Angaben_Student", Namespace = "http://www.gkv-datenaustausch.de/XMLSchema/Meldung_Hochschulen/01")]
        public Angaben_Student Angaben_Student { get; set; }
        /// <summary>
        /// Only this one reason block is mapped. When reading, XmlSerializer skips any other reason
        /// element in an incoming report.
        /// </summary>
        [XmlElement(ElementName = "Meldegrund_20_Beginn_des_Studiums", Namespace = "http://www.gkv-datenaustausch.de/XMLSchema/Meldung_Hochschulen/01")]
        public Meldegrund_20_Beginn_des_Studiums Meldegrund_20_Beginn_des_Studiums { get; set; }
        [XmlAttribute(AttributeName = "xmlns")]
        public string Xmlns { get; set; }
    }

}
