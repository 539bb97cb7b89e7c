/*
 * Root class of a whole sending. XmlSerializer writes an HSTOKV element that holds a header and a
 * body, and the body carries the individual Meldung_Hochschulen reports.
 */
using System.Xml.Serialization;


#pragma warning disable 1591

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Krankenkasse.MeldungGenerator.Header
{
    [XmlRoot(ElementName="HSTOKV", Namespace="http://www.gkv-datenaustausch.de/XMLSchema/HSTOKV/1.0")] 
    public class HSTOKV { 
        [XmlElement(ElementName="SendungHeaderHSTOKV", Namespace="http://www.gkv-datenaustausch.de/XMLSchema/HSTOKV/1.0")] 
        public SendungHeaderHSTOKV SendungHeaderHSTOKV { get; set; } 
        [XmlElement(ElementName="Sendungs_Body", Namespace="http://www.gkv-datenaustausch.de/XMLSchema/HSTOKV/1.0")] 
        public Sendungs_Body Sendungs_Body { get; set; } 
        /// <summary>
        /// Here Versionsnummer is an XML attribute of the root, unlike the child element of the
        /// same name inside each report.
        /// </summary>
        [XmlAttribute(AttributeName="Versionsnummer")] 
        public string Versionsnummer { get; set; } 
        [XmlAttribute(AttributeName="xmlns")] 
        public string Xmlns { get; set; } 
    }

}
#pragma warning restore 1591
