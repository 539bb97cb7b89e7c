/*
 * Holds Stornokennzeichen and Datensatz_ID_Ursprungsmeldung as plain string elements in the
 * base-types namespace, plus a string mapped to an attribute named xmlns, for use inside
 * Kommunikationsdaten.
 */
using System.Xml.Serialization;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Krankenkasse.MeldungGenerator.Header
{
	[XmlRoot(ElementName = "Stornierung", Namespace = "http://www.gkv-datenaustausch.de/Grundsaetze_Technik/XML/Basistypen")]
	public class Stornierung
	{
		/// <summary>
		/// These strings are serialized as given, with no format check, so the caller must supply
		/// values in the form the schema expects.
		/// </summary>
		[XmlElement(ElementName = "Stornokennzeichen", Namespace = "http://www.gkv-datenaustausch.de/Grundsaetze_Technik/XML/Basistypen")]
		public string Stornokennzeichen { get; set; }

		[XmlElement(ElementName = "Datensatz_ID_Ursprungsmeldung", Namespace = "http://www.gkv-datenaustausch.de/Grundsaetze_Technik/XML/Basistypen")]
		public string Datensatz_ID_Ursprungsmeldung { get; set; }

		[XmlAttribute(AttributeName = "xmlns")]
		public string Xmlns { get; set; }
	}
}
