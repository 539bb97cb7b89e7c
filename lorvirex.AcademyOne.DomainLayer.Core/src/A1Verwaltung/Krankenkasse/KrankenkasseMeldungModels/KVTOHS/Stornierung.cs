/*
 * Maps the Stornierung element to two raw strings, Stornokennzeichen and
 * Datensatz_ID_Ursprungsmeldung. Its xmlns attribute is held in a plain string, as in the other
 * KVTOHS types.
 */
using System.Xml.Serialization;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Krankenkasse.KrankenkasseMeldungModels.KVTOHS
{
    [XmlRoot(ElementName = "Stornierung", Namespace = "http://www.gkv-datenaustausch.de/Grundsaetze_Technik/XML/Basistypen")]
    public class Stornierung
    {
        [XmlElement(ElementName = "Stornokennzeichen", Namespace = "http://www.gkv-datenaustausch.de/Grundsaetze_Technik/XML/Basistypen")]
        public string Stornokennzeichen { get; set; }
        [XmlElement(ElementName = "Datensatz_ID_Ursprungsmeldung", Namespace = "http://www.gkv-datenaustausch.de/Grundsaetze_Technik/XML/Basistypen")]
        public string Datensatz_ID_Ursprungsmeldung { get; set; }
        [XmlAttribute(AttributeName = "xmlns")]
        public string Xmlns { get; set; }
    }
}
