/*
 * Serves as the root of a KVTOHS document. The serializer starts here, fills SendungsHeaderKVTOHS,
 * then fills Sendungs_Body, whose Verfahren holds the list of Meldung_Krankenkassen reports.
 */
using System.Xml.Serialization;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Krankenkasse.KrankenkasseMeldungModels.KVTOHS
{
    [XmlRoot(ElementName = "KVTOHS", Namespace = "http://www.gkv-datenaustausch.de/XMLSchema/KVTOHS/01")]
    public class KVTOHS
    {
        /// <summary>
        /// The serializer writes elements in declaration order, so the header is written before the
        /// body; swapping these properties would swap the elements in the output.
        /// </summary>
        [XmlElement(ElementName = "SendungsHeaderKVTOHS", Namespace = "http://www.gkv-datenaustausch.de/XMLSchema/KVTOHS/01")]
        public SendungsHeaderKVTOHS SendungsHeaderKVTOHS { get; set; }
        [XmlElement(ElementName = "Sendungs_Body", Namespace = "http://www.gkv-datenaustausch.de/XMLSchema/KVTOHS/01")]
        public Sendungs_Body Sendungs_Body { get; set; }
        [XmlAttribute(AttributeName = "Versionsnummer")]
        public string Versionsnummer { get; set; }
        [XmlAttribute(AttributeName = "xmlns")]
        public string Xmlns { get; set; }
    }
}
