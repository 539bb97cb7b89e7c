/*
 * Only wraps Verfahren, adding the nesting level between the KVTOHS root and the list of reports
 * that the element structure requires.
 */
using System.Xml.Serialization;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Krankenkasse.KrankenkasseMeldungModels.KVTOHS
{
    [XmlRoot(ElementName = "Sendungs_Body", Namespace = "http://www.gkv-datenaustausch.de/XMLSchema/KVTOHS/01")]
    public class Sendungs_Body
    {
        [XmlElement(ElementName = "Verfahren", Namespace = "http://www.gkv-datenaustausch.de/XMLSchema/KVTOHS/01")]
        public Verfahren Verfahren { get; set; }
    }
}
