/*
 * Maps an address as plain text child elements in the Basistypen namespace for XmlSerializer. Each
 * string is written as given, and a null string produces no element.
 */
using System.Xml.Serialization;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Krankenkasse.HochschuleMeldungModels
{
    [XmlRoot(ElementName = "Anschrift", Namespace = "http://www.gkv-datenaustausch.de/Grundsaetze_Technik/XML/Basistypen")]
    public class Anschrift
    {
        /// <summary>
        /// Each child element carries its own namespace, so reading matches only elements written
        /// in the Basistypen namespace.
        /// </summary>
        [XmlElement(ElementName = "Strasse", Namespace = "http://www.gkv-datenaustausch.de/Grundsaetze_Technik/XML/Basistypen")]
        public string Strasse { get; set; }
        [XmlElement(ElementName = "Hausnummer", Namespace = "http://www.gkv-datenaustausch.de/Grundsaetze_Technik/XML/Basistypen")]
        public string Hausnummer { get; set; }
        [XmlElement(ElementName = "Adresszusatz", Namespace = "http://www.gkv-datenaustausch.de/Grundsaetze_Technik/XML/Basistypen")]
        public string Adresszusatz { get; set; }
        /// <summary>
        /// Kept as a string, so the text, including any leading zeros, passes through serialization
        /// unchanged.
        /// </summary>
        [XmlElement(ElementName = "Postleitzahl", Namespace = "http://www.gkv-datenaustausch.de/Grundsaetze_Technik/XML/Basistypen")]
        public string Postleitzahl { get; set; }
        [XmlElement(ElementName = "Wohnort", Namespace = "http://www.gkv-datenaustausch.de/Grundsaetze_Technik/XML/Basistypen")]
        public string Wohnort { get; set; }
        [XmlAttribute(AttributeName = "xmlns")]
        public string Xmlns { get; set; }
    }

}
