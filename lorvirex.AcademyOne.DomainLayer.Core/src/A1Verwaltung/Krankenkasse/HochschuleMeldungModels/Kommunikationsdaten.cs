/*
 * Describes the Kommunikationsdaten block of the Meldung_Hochschulen schema for XmlSerializer. The
 * element itself sits in the report namespace, while all six children use the Basistypen
 * namespace. Each child is its own class type. A child property left null is not written, and it
 * stays null when the element is absent on reading.
 */
using System.Xml.Serialization;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Krankenkasse.HochschuleMeldungModels
{
    /// <summary>
    /// Outside a root document this XmlRoot has no effect. The name and namespace then come from
    /// the Kommunikationsdaten property of Meldung_Hochschulen that holds the object.
    /// </summary>
    [XmlRoot(ElementName = "Kommunikationsdaten", Namespace = "http://www.gkv-datenaustausch.de/XMLSchema/Meldung_Hochschulen/01")]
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
