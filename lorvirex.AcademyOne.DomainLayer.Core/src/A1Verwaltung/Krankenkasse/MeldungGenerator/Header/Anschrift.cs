/*
 * Maps an address for the generator's Header types as five text child elements in the Basistypen
 * namespace. XmlSerializer writes each string unchanged and skips any that is null.
 */
using System.Xml.Serialization;

#pragma warning disable 1591

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Krankenkasse.MeldungGenerator.Header
{
    [XmlRoot(ElementName = "Anschrift", Namespace = "http://www.gkv-datenaustausch.de/Grundsaetze_Technik/XML/Basistypen")]
    public class Anschrift
    {
        /// <summary>
        /// Every child shares the Basistypen namespace of this element, unlike Angaben_Student,
        /// whose own element lives in the report namespace.
        /// </summary>
        [XmlElement(ElementName = "Strasse", Namespace = "http://www.gkv-datenaustausch.de/Grundsaetze_Technik/XML/Basistypen")]
        public string Strasse { get; set; }
        [XmlElement(ElementName = "Hausnummer", Namespace = "http://www.gkv-datenaustausch.de/Grundsaetze_Technik/XML/Basistypen")]
        public string Hausnummer { get; set; }
        [XmlElement(ElementName = "Adresszusatz", Namespace = "http://www.gkv-datenaustausch.de/Grundsaetze_Technik/XML/Basistypen")]
        public string Adresszusatz { get; set; }
        /// <summary>
        /// Being a string, the value is written verbatim, so digits with leading zeros survive.
        /// </summary>
        [XmlElement(ElementName = "Postleitzahl", Namespace = "http://www.gkv-datenaustausch.de/Grundsaetze_Technik/XML/Basistypen")]
        public string Postleitzahl { get; set; }
        [XmlElement(ElementName = "Wohnort", Namespace = "http://www.gkv-datenaustausch.de/Grundsaetze_Technik/XML/Basistypen")]
        public string Wohnort { get; set; }
        [XmlAttribute(AttributeName = "xmlns")]
        public string Xmlns { get; set; }
    }

}
#pragma warning restore 1591
