/*
 * Maps the Kommunikationsdaten block of a report. The block itself sits in the report namespace,
 * while its six children use the base-types namespace and each becomes its own typed object. Any
 * child missing from the input stays null and is not written back.
 */
using System.Xml.Serialization;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Krankenkasse.KrankenkasseMeldungModels.KVTOHS
{
    [XmlRoot(ElementName = "Kommunikationsdaten", Namespace = "http://www.gkv-datenaustausch.de/XMLSchema/Meldung_Krankenkassen/01")]
    public class Kommunikationsdaten
    {
        [XmlElement(ElementName = "Datum_Erstellung", Namespace = "http://www.gkv-datenaustausch.de/Grundsaetze_Technik/XML/Basistypen")]
        public Datum_Erstellung Datum_Erstellung { get; set; }
        [XmlElement(ElementName = "Betriebsnummer_Krankenkasse", Namespace = "http://www.gkv-datenaustausch.de/Grundsaetze_Technik/XML/Basistypen")]
        public Betriebsnummer_Krankenkasse Betriebsnummer_Krankenkasse { get; set; }
        [XmlElement(ElementName = "Absendernummer_Hochschule", Namespace = "http://www.gkv-datenaustausch.de/Grundsaetze_Technik/XML/Basistypen")]
        public Absendernummer_Hochschule Absendernummer_Hochschule { get; set; }
        [XmlElement(ElementName = "Absendernummer_Dienstleister", Namespace = "http://www.gkv-datenaustausch.de/Grundsaetze_Technik/XML/Basistypen")]
        public Absendernummer_Dienstleister Absendernummer_Dienstleister { get; set; }
        [XmlElement(ElementName = "Datensatz_ID", Namespace = "http://www.gkv-datenaustausch.de/Grundsaetze_Technik/XML/Basistypen")]
        public Datensatz_ID Datensatz_ID { get; set; }
        /// <summary>
        /// Stornierung here resolves to KVTOHS.Stornierung, which carries a Stornokennzeichen and
        /// the Datensatz_ID_Ursprungsmeldung of the report it refers to.
        /// </summary>
        [XmlElement(ElementName = "Stornierung", Namespace = "http://www.gkv-datenaustausch.de/Grundsaetze_Technik/XML/Basistypen")]
        public Stornierung Stornierung { get; set; }
    }
}
