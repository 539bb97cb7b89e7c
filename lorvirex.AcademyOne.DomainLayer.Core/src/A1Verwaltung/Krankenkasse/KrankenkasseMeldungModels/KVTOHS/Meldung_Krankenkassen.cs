/*
 * Maps one report inside Verfahren: a version, Kommunikationsdaten, Angaben_Student and four
 * Meldegrund_ elements held as raw strings. The class does not enforce which reason elements are
 * present. Any combination, including none, deserializes, and only the non-null ones are written
 * out. Unlike the outer Meldung_Krankenkassen, it has no nested enums for the reason numbers.
 */
using System.Xml.Serialization;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Krankenkasse.KrankenkasseMeldungModels.KVTOHS
{
    [XmlRoot(ElementName = "Meldung_Krankenkassen", Namespace = "http://www.gkv-datenaustausch.de/XMLSchema/Meldung_Krankenkassen/01")]
    public class Meldung_Krankenkassen
    {
        [XmlElement(ElementName = "Versionsnummer", Namespace = "http://www.gkv-datenaustausch.de/XMLSchema/Meldung_Krankenkassen/01")]
        public string Versionsnummer { get; set; }
        [XmlElement(ElementName = "Kommunikationsdaten", Namespace = "http://www.gkv-datenaustausch.de/XMLSchema/Meldung_Krankenkassen/01")]
        public Kommunikationsdaten Kommunikationsdaten { get; set; }
        [XmlElement(ElementName = "Angaben_Student", Namespace = "http://www.gkv-datenaustausch.de/XMLSchema/Meldung_Krankenkassen/01")]
        public Angaben_Student Angaben_Student { get; set; }
        /// <summary>
        /// The reason number is part of the element name itself. A reason is identified by which
        /// property is set, and the string holds that element's content.
        /// </summary>
        [XmlElement(ElementName = "Meldegrund_10_Versicherungsstatus", Namespace = "http://www.gkv-datenaustausch.de/XMLSchema/Meldung_Krankenkassen/01")]
        public string Meldegrund_10_Versicherungsstatus { get; set; }
        [XmlElement(ElementName = "Meldegrund_11_Meldung_Krankenkassenwechsel", Namespace = "http://www.gkv-datenaustausch.de/XMLSchema/Meldung_Krankenkassen/01")]
        public string Meldegrund_11_Meldung_Krankenkassenwechsel { get; set; }
        [XmlElement(ElementName = "Meldegrund_12_Zahlungsverzug_liegt_vor", Namespace = "http://www.gkv-datenaustausch.de/XMLSchema/Meldung_Krankenkassen/01")]
        public string Meldegrund_12_Zahlungsverzug_liegt_vor { get; set; }
        [XmlElement(ElementName = "Meldegrund_13_Zahlungsverzug_liegt_nicht_vor", Namespace = "http://www.gkv-datenaustausch.de/XMLSchema/Meldung_Krankenkassen/01")]
        public string Meldegrund_13_Zahlungsverzug_liegt_nicht_vor { get; set; }
        [XmlAttribute(AttributeName = "xmlns")]
        public string Xmlns { get; set; }
    }
}
