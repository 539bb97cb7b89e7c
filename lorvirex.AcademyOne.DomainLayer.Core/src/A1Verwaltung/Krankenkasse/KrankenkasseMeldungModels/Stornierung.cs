/*
 * Maps the Stornierung element for the KrankenkasseMeldungModels types. It uses the same element
 * names and Basistypen namespace as its counterpart, so both write the same XML for the same
 * values.
 */
using System.Xml.Serialization;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Krankenkasse.KrankenkasseMeldungModels
{
    [XmlRoot(ElementName = "Stornierung", Namespace = "http://www.gkv-datenaustausch.de/Grundsaetze_Technik/XML/Basistypen")]
    public class Stornierung
    {
        /// <summary>
        /// A null value leaves this element out of the output.
        /// </summary>
        [XmlElement(ElementName = "Stornokennzeichen", Namespace = "http://www.gkv-datenaustausch.de/Grundsaetze_Technik/XML/Basistypen")]
        public string Stornokennzeichen { get; set; }
        [XmlElement(ElementName = "Datensatz_ID_Ursprungsmeldung", Namespace = "http://www.gkv-datenaustausch.de/Grundsaetze_Technik/XML/Basistypen")]
        public string Datensatz_ID_Ursprungsmeldung { get; set; }
        [XmlAttribute(AttributeName = "xmlns")]
        public string Xmlns { get; set; }
    }

}
