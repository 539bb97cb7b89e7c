/*
 * Maps the Angaben_Student element of the Meldung_Hochschulen schema for the generator's Header
 * types. XmlSerializer writes the element in the report namespace and each of its eight children
 * in the Basistypen namespace. Its Anschrift property resolves to the Header class, not to the
 * HochschuleMeldungModels class of the same name. Children left null are not written.
 */
using System.Xml.Serialization;

#pragma warning disable 1591

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Krankenkasse.MeldungGenerator.Header
{
    /// <summary>
    /// This root setting applies only when the class is serialized alone. Inside
    /// Meldung_Hochschulen, the XmlElement attribute of the holding property sets the name and
    /// namespace.
    /// </summary>
    [XmlRoot(ElementName = "Angaben_Student", Namespace = "http://www.gkv-datenaustausch.de/XMLSchema/Meldung_Hochschulen/01")]
    public class Angaben_Student
    {
        [XmlElement(ElementName = "Familienname", Namespace = "http://www.gkv-datenaustausch.de/Grundsaetze_Technik/XML/Basistypen")]
        public Familienname Familienname { get; set; }
        [XmlElement(ElementName = "Vorname", Namespace = "http://www.gkv-datenaustausch.de/Grundsaetze_Technik/XML/Basistypen")]
        public Vorname Vorname { get; set; }
        [XmlElement(ElementName = "Vorsatzwort", Namespace = "http://www.gkv-datenaustausch.de/Grundsaetze_Technik/XML/Basistypen")]
        public Vorsatzwort Vorsatzwort { get; set; }
        [XmlElement(ElementName = "Namenszusatz", Namespace = "http://www.gkv-datenaustausch.de/Grundsaetze_Technik/XML/Basistypen")]
        public Namenszusatz Namenszusatz { get; set; }
        [XmlElement(ElementName = "Geschlecht", Namespace = "http://www.gkv-datenaustausch.de/Grundsaetze_Technik/XML/Basistypen")]
        public Geschlecht Geschlecht { get; set; }
        [XmlElement(ElementName = "Geburtsdatum", Namespace = "http://www.gkv-datenaustausch.de/Grundsaetze_Technik/XML/Basistypen")]
        public Geburtsdatum Geburtsdatum { get; set; }
        [XmlElement(ElementName = "KVNR", Namespace = "http://www.gkv-datenaustausch.de/Grundsaetze_Technik/XML/Basistypen")]
        public KVNR KVNR { get; set; }
        [XmlElement(ElementName = "Anschrift", Namespace = "http://www.gkv-datenaustausch.de/Grundsaetze_Technik/XML/Basistypen")]
        public Anschrift Anschrift { get; set; }
    }

}
#pragma warning restore 1591
