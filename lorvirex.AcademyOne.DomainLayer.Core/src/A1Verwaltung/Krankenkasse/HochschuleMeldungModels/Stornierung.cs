/*
 * Maps the Stornierung element in the Basistypen namespace for XmlSerializer. Its two text values
 * are written as child elements in that same namespace.
 */
using System.Xml.Serialization;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Krankenkasse.HochschuleMeldungModels
{
    [XmlRoot(ElementName = "Stornierung", Namespace = "http://www.gkv-datenaustausch.de/Grundsaetze_Technik/XML/Basistypen")]
    public class Stornierung
    {
        [XmlElement(ElementName = "Stornokennzeichen", Namespace = "http://www.gkv-datenaustausch.de/Grundsaetze_Technik/XML/Basistypen")]
        public string Stornokennzeichen { get; set; }
        /// <summary>
        /// Kept as a string, so the ID text is written exactly as set. A null value leaves the
        /// element out.
        /// </summary>
        [XmlElement(ElementName = "Datensatz_ID_Ursprungsmeldung", Namespace = "http://www.gkv-datenaustausch.de/Grundsaetze_Technik/XML/Basistypen")]
        public string Datensatz_ID_Ursprungsmeldung { get; set; }
        [XmlAttribute(AttributeName = "xmlns")]
        public string Xmlns { get; set; }
    }

}
