using System.Xml.Serialization;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Krankenkasse
{
    /// <summary>
    /// Text element of the GKV Basistypen schema, shared by the report models of both directions.
    /// </summary>
    [XmlRoot(ElementName = "Namenszusatz", Namespace = "http://www.gkv-datenaustausch.de/Grundsaetze_Technik/XML/Basistypen")]
    public class Namenszusatz
    {
        [XmlText]
        public string Text { get; set; }
    }
}
