/*
 * Holds the reports of one HSTOKV sending. Because the list uses XmlElement, each item is written
 * as a repeated Meldung_Hochschulen element directly inside Sendungs_Body, in list order, with no
 * wrapper element.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

#pragma warning disable 1591

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Krankenkasse.MeldungGenerator.Header
{
    [XmlRoot(ElementName = "Sendungs_Body", Namespace = "http://www.gkv-datenaustausch.de/XMLSchema/HSTOKV/1.0")]
    public class Sendungs_Body
    {
        [XmlElement(ElementName = "Meldung_Hochschulen", Namespace = "http://www.gkv-datenaustausch.de/XMLSchema/Meldung_Hochschulen/01")]
        public List<Meldung_Hochschulen> Meldung_Hochschulen { get; set; }
    }

}
#pragma warning restore 1591
