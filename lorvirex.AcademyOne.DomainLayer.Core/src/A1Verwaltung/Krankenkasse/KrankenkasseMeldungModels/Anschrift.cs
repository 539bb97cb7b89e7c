/*
 * Maps an address element to five raw strings, all in the base-types namespace, so the address is
 * read and written as part of Angaben_Student.
 */
using System.Xml.Serialization;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Krankenkasse.KrankenkasseMeldungModels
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
        [XmlElement(ElementName = "Postleitzahl", Namespace = "http://www.gkv-datenaustausch.de/Grundsaetze_Technik/XML/Basistypen")]
        public string Postleitzahl { get; set; }
        [XmlElement(ElementName = "Wohnort", Namespace = "http://www.gkv-datenaustausch.de/Grundsaetze_Technik/XML/Basistypen")]
        public string Wohnort { get; set; }
        /// <summary>
        /// The xmlns value is kept in an ordinary string property. Nothing in this class ties it to
        /// the Namespace values declared on the elements.
        /// </summary>
        [XmlAttribute(AttributeName = "xmlns")]
        public string Xmlns { get; set; }
    }
}
