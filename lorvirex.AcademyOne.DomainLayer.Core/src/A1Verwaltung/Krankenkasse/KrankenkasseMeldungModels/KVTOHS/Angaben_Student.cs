/*
 * Maps Angaben_Student for use inside the KVTOHS envelope. Its element names and namespaces match
 * the class of the same name one namespace up. The two are distinct types, though, so one cannot
 * be assigned where the other is expected, and data must be copied property by property.
 */
using System.Xml.Serialization;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Krankenkasse.KrankenkasseMeldungModels.KVTOHS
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
        /// This resolves to KVTOHS.Anschrift, because C# searches the enclosing namespace before
        /// the outer one.
        /// </summary>
        [XmlElement(ElementName = "Anschrift", Namespace = "http://www.gkv-datenaustausch.de/Grundsaetze_Technik/XML/Basistypen")]
        public Anschrift Anschrift { get; set; }
    }
}
