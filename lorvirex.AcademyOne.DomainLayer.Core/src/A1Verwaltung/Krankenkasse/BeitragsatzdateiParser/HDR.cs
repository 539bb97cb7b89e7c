/*
 * Holds the HDR element. Ersteller and Dateiname_XSD are plain text, while the XML_Datei child
 * becomes its own nested object, so the header is read as a two-level tree.
 */
using System.Xml.Serialization;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Krankenkasse.BeitragsatzdateiParser
{
    [XmlRoot(ElementName = "HDR", Namespace = "http://www.gkv-ag.de/beitragssatz")]
    public class HDR
    {
        [XmlElement(ElementName = "Ersteller", Namespace = "http://www.gkv-ag.de/beitragssatz")]
        public string Ersteller { get; set; }
        /// <summary>
        /// If the input has no XML_Datei element this stays null, so check it before reading its
        /// fields.
        /// </summary>
        [XmlElement(ElementName = "XML_Datei", Namespace = "http://www.gkv-ag.de/beitragssatz")]
        public XML_Datei XML_Datei { get; set; }
        [XmlElement(ElementName = "Dateiname_XSD", Namespace = "http://www.gkv-ag.de/beitragssatz")]
        public string Dateiname_XSD { get; set; }
    }
}
