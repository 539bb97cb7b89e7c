/*
 * Maps the EBS element onto strings for XmlSerializer: four child elements in the file's namespace
 * and two attributes, all kept as raw text, so parsing and validating the values is left to the
 * caller.
 */
using System.Xml.Serialization;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Krankenkasse.BeitragsatzdateiParser
{
    [XmlRoot(ElementName = "EBS", Namespace = "http://www.gkv-ag.de/beitragssatz")]
    public class EBS
    {
        [XmlElement(ElementName = "Allgemein", Namespace = "http://www.gkv-ag.de/beitragssatz")]
        public string Allgemein { get; set; }
        [XmlElement(ElementName = "Ermaessigt", Namespace = "http://www.gkv-ag.de/beitragssatz")]
        public string Ermaessigt { get; set; }
        [XmlElement(ElementName = "Zusatzbeitrag", Namespace = "http://www.gkv-ag.de/beitragssatz")]
        public string Zusatzbeitrag { get; set; }
        [XmlElement(ElementName = "DZBAN", Namespace = "http://www.gkv-ag.de/beitragssatz")]
        public string DZBAN { get; set; }
        /// <summary>
        /// These attributes have no Namespace, so they are read and written unqualified even though
        /// the child elements are namespaced; a missing attribute leaves its property null.
        /// </summary>
        [XmlAttribute(AttributeName = "gueltig_ab")]
        public string Gueltig_ab { get; set; }
        [XmlAttribute(AttributeName = "letzte_aenderung")]
        public string Letzte_aenderung { get; set; }
    }
}
