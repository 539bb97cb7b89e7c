/*
 * Wraps the Vorlaufsatz of a KVTOHS document together with its own Versionsnummer attribute, which
 * is stored apart from the root's attribute of the same name.
 */
using System.Xml.Serialization;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Krankenkasse.KrankenkasseMeldungModels.KVTOHS
{
    [XmlRoot(ElementName = "SendungsHeaderKVTOHS", Namespace = "http://www.gkv-datenaustausch.de/XMLSchema/KVTOHS/01")]
    public class SendungsHeaderKVTOHS
    {
        [XmlElement(ElementName = "Vorlaufsatz", Namespace = "http://www.gkv-datenaustausch.de/XMLSchema/KVTOHS/01")]
        public Vorlaufsatz Vorlaufsatz { get; set; }
        [XmlAttribute(AttributeName = "Versionsnummer")]
        public string Versionsnummer { get; set; }
    }
}
