/*
 * Root class of a single report for the generator's Header types, which Sendungs_Body collects
 * into a list. XmlSerializer writes the version, Kommunikationsdaten, Angaben_Student and the
 * reason blocks as child elements in the report namespace. Both reason properties exist, and
 * whichever is left null is not written.
 */
using System.Xml.Serialization;

#pragma warning disable 1591

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Krankenkasse.MeldungGenerator.Header
{
    [XmlRoot(ElementName = "Meldung_Hochschulen", Namespace = "http://www.gkv-datenaustausch.de/XMLSchema/Meldung_Hochschulen/01")]
    public class Meldung_Hochschulen
    {
        /// <summary>
        /// A plain child element here, whereas HSTOKV carries its version as an attribute.
        /// </summary>
        [XmlElement(ElementName = "Versionsnummer", Namespace = "http://www.gkv-datenaustausch.de/XMLSchema/Meldung_Hochschulen/01")]
        public string Versionsnummer { get; set; }
        [XmlElement(ElementName = "Kommunikationsdaten", Namespace = "http://www.gkv-datenaustausch.de/XMLSchema/Meldung_Hochschulen/01")]
        public Kommunikationsdaten Kommunikationsdaten { get; set; }
        [XmlElement(ElementName = "Angaben_Student", Namespace = "http://www.gkv-datenaustausch.de/XMLSchema/Meldung_Hochschulen/01")]
        public Angaben_Student Angaben_Student { get; set; }
        [XmlElement(ElementName = "Meldegrund_20_Beginn_des_Studiums", Namespace = "http://www.gkv-datenaustausch.de/XMLSchema/Meldung_Hochschulen/01")]
        public Meldegrund_20_Beginn_des_Studiums Meldegrund_20_Beginn_des_Studiums { get; set; }
        /// <summary>
        /// This class does not stop both reason blocks from being set. If both are filled, both are
        /// written.
        /// </summary>
        [XmlElement(ElementName = "Meldegrund_30_Ende_des_Studiums", Namespace = "http://www.gkv-datenaustausch.de/XMLSchema/Meldung_Hochschulen/01")]
        public Meldegrund_30_Ende_des_Studiums Meldegrund_30_Ende_des_Studiums { get; set; }
        [XmlAttribute(AttributeName = "xmlns")]
        public string Xmlns { get; set; }
    }

}
#pragma warning restore 1591
