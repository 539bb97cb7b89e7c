/*
 * Maps the Angaben_Student element that sits inside Meldung_Krankenkassen, with one typed object
 * per child element. The class uses the report schema's namespace, while every child element uses
 * the shared base-types namespace. The element-level Namespace values must stay as written, or
 * incoming elements will not match and their properties stay null. Null properties are left out
 * when writing.
 */
using System.Xml.Serialization;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Krankenkasse.KrankenkasseMeldungModels
{
    [XmlRoot(ElementName = "Angaben_Student", Namespace = "http://www.gkv-datenaustausch.de/XMLSchema/Meldung_Krankenkassen/01")]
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
        /// <summary>
        /// Anschrift resolves to the class in this same namespace. That class is a separate type
        /// from the identically shaped KVTOHS.Anschrift.
        /// </summary>
        [XmlElement(ElementName = "Anschrift", Namespace = "http://www.gkv-datenaustausch.de/Grundsaetze_Technik/XML/Basistypen")]
        public Anschrift Anschrift { get; set; }
    }
}
