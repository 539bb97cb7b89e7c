/*
 * Holds the two date text fields of the Meldegrund_30_Ende_des_Studiums element for the Header
 * types, as child elements in the report namespace.
 */
using System.Xml.Serialization;

#pragma warning disable 1591

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Krankenkasse.MeldungGenerator.Header
{
    [XmlRoot(ElementName = "Meldegrund_30_Ende_des_Studiums", Namespace = "http://www.gkv-datenaustausch.de/XMLSchema/Meldung_Hochschulen/01")]
    public class Meldegrund_30_Ende_des_Studiums
    {
        /// <summary>
        /// These are plain strings, so the serializer neither parses nor formats the dates. A null
        /// value leaves the element out.
        /// </summary>
        [XmlElement(ElementName = "Ende_des_Semesters", Namespace = "http://www.gkv-datenaustausch.de/XMLSchema/Meldung_Hochschulen/01")]
        public string Ende_des_Semesters { get; set; }
        [XmlElement(ElementName = "Tag_der_Exmatrikulation", Namespace = "http://www.gkv-datenaustausch.de/XMLSchema/Meldung_Hochschulen/01")]
        public string Tag_der_Exmatrikulation { get; set; }
    }

}
#pragma warning restore 1591
