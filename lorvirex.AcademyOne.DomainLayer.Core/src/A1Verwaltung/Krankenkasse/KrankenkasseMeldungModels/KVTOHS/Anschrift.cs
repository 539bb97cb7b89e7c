/*
 * Maps the address element of a KVTOHS report to five raw strings in the base-types namespace. It
 * has the same shape as the outer Anschrift but is the separate type that KVTOHS.Angaben_Student
 * refers to.
 */
using System.Xml.Serialization;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Krankenkasse.KrankenkasseMeldungModels.KVTOHS
{
    [XmlRoot(ElementName = "Anschrift", Namespace = "http://www.gkv-datenaustausch.de/Grundsaetze_Technik/XML/Basistypen")]
    public class Anschrift
    {
        [XmlElement(ElementName = "Strasse", Namespace = "http://www.gkv-datenaustausch.de/Grundsaetze_Technik/XML/Basistypen")]
        public string Strasse { get; set; }
        [XmlElement(ElementName = "Hausnummer", Namespace = "http://www.gkv-datenaustausch.de/Grundsaetze_Technik/XML/Basistypen")]
        public string Hausnummer { get; set; }
        [XmlElement(ElementName = "Adresszusatz", Namespace = "http://www.gkv-datenaustausch.de/Grundsaetze_Technik/XML/Basistypen")]
        public string Adresszusatz { get; set; }
        /// <summary>
        /// Postleitzahl is a string rather than a number, so leading zeros in the input survive a
        /// read and a write unchanged.
        /// </summary>
        [XmlElement(ElementName = "Postleitzahl", Namespace = "http://www.gkv-datenaustausch.de/Grundsaetze_Technik/XML/Basistypen")]
        public string Postleitzahl { get; set; }
        [XmlElement(ElementName = "Wohnort", Namespace = "http://www.gkv-datenaustausch.de/Grundsaetze_Technik/XML/Basistypen")]
        public string Wohnort { get; set; }
        [XmlAttribute(AttributeName = "xmlns")]
        public string Xmlns { get; set; }
    }
}
