/*
 * Maps the Vorlaufsatz of a KVTOHS header: Absendernummer, Empfaengernummer, Datum_Erstellung and
 * Dateifolgenummer, all as raw strings in the KVTOHS namespace.
 */
using System.Xml.Serialization;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Krankenkasse.KrankenkasseMeldungModels.KVTOHS
{
    [XmlRoot(ElementName = "Vorlaufsatz", Namespace = "http://www.gkv-datenaustausch.de/XMLSchema/KVTOHS/01")]
    public class Vorlaufsatz
    {
        [XmlElement(ElementName = "Absendernummer", Namespace = "http://www.gkv-datenaustausch.de/XMLSchema/KVTOHS/01")]
        public string Absendernummer { get; set; }
        [XmlElement(ElementName = "Empfaengernummer", Namespace = "http://www.gkv-datenaustausch.de/XMLSchema/KVTOHS/01")]
        public string Empfaengernummer { get; set; }
        [XmlElement(ElementName = "Datum_Erstellung", Namespace = "http://www.gkv-datenaustausch.de/XMLSchema/KVTOHS/01")]
        public string Datum_Erstellung { get; set; }
        /// <summary>
        /// Dateifolgenummer stays a string, so leading zeros or a fixed width in the file are kept
        /// as read; incrementing it requires parsing first.
        /// </summary>
        [XmlElement(ElementName = "Dateifolgenummer", Namespace = "http://www.gkv-datenaustausch.de/XMLSchema/KVTOHS/01")]
        public string Dateifolgenummer { get; set; }
    }
}
