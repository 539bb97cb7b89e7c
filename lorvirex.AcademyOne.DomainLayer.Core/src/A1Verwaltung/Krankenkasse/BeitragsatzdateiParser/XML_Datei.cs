/*
 * Maps the XML_Datei element nested in HDR. Datum and Uhrzeit arrive as separate raw strings, so
 * combining or parsing them is left to whoever reads this object.
 */
using System.Xml.Serialization;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Krankenkasse.BeitragsatzdateiParser
{
    /// <summary>
    /// XmlRoot only names the element when this class is serialized on its own; nested under HDR,
    /// the XmlElement on HDR.XML_Datei decides the name and namespace.
    /// </summary>
    [XmlRoot(ElementName = "XML_Datei", Namespace = "http://www.gkv-ag.de/beitragssatz")]
    public class XML_Datei
    {
        [XmlElement(ElementName = "Dateiname", Namespace = "http://www.gkv-ag.de/beitragssatz")]
        public string Dateiname { get; set; }
        [XmlElement(ElementName = "Datum", Namespace = "http://www.gkv-ag.de/beitragssatz")]
        public string Datum { get; set; }
        [XmlElement(ElementName = "Uhrzeit", Namespace = "http://www.gkv-ag.de/beitragssatz")]
        public string Uhrzeit { get; set; }
    }
}
