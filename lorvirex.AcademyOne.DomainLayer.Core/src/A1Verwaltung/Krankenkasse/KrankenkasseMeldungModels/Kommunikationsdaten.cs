/*
 * Mirrors the Kommunikationsdaten block for the Meldung_Krankenkassen schema. The element itself
 * sits in that report namespace, while its six children use the Basistypen namespace, just as in
 * the Meldung_Hochschulen variant. Because the class lives in its own CLR namespace, its
 * Stornierung property resolves to the class declared in KrankenkasseMeldungModels.
 */
using System.Xml.Serialization;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Krankenkasse.KrankenkasseMeldungModels
{
    /// <summary>
    /// This root namespace differs from the one in the Meldung_Hochschulen variant. A document
    /// written as root by one class is therefore not read as root by the other.
    /// </summary>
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
        [XmlElement(ElementName = "Stornierung", Namespace = "http://www.gkv-datenaustausch.de/Grundsaetze_Technik/XML/Basistypen")]
        public Stornierung Stornierung { get; set; }
    }

}
