/*
 * Holds the two date text fields of the Meldegrund_20_Beginn_des_Studiums element for the Header
 * types, both as child elements in the report namespace.
 */
using System.Xml.Serialization;

#pragma warning disable 1591

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Krankenkasse.MeldungGenerator.Header
{
    [XmlRoot(ElementName = "Meldegrund_20_Beginn_des_Studiums", Namespace = "http://www.gkv-datenaustausch.de/XMLSchema/Meldung_Hochschulen/01")]
    public class Meldegrund_20_Beginn_des_Studiums
    {
        /// <summary>
        /// The string is written as given, so any date formatting has to happen before it is
        /// assigned.
        /// </summary>
        [XmlElement(ElementName = "Beginn_des_Semesters", Namespace = "http://www.gkv-datenaustausch.de/XMLSchema/Meldung_Hochschulen/01")]
        public string Beginn_des_Semesters { get; set; }
        [XmlElement(ElementName = "Tag_der_Einschreibung", Namespace = "http://www.gkv-datenaustausch.de/XMLSchema/Meldung_Hochschulen/01")]
        public string Tag_der_Einschreibung { get; set; }
    }

}
#pragma warning restore 1591
