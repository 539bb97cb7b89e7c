/*
 * Describes the Kommunikationsdaten block of a report as a class for XmlSerializer. The root
 * element uses the report namespace, and each child element uses the base-types namespace given in
 * its attribute. A property left null, such as Stornierung when no caller assigns it, produces no
 * element.
 */
using System.Xml.Serialization;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Krankenkasse.MeldungGenerator.Header
{
	[XmlRoot(ElementName = "Kommunikationsdaten", Namespace = "http://www.gkv-datenaustausch.de/XMLSchema/Meldung_Hochschulen/01")]
	public class Kommunikationsdaten
	{
		/// <summary>
		/// XmlSerializer writes these elements in declaration order, so reordering the properties
		/// changes the element order in the output.
		/// </summary>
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

        /// <summary>
        /// The object initializers in MeldungHochschuleGenerator never assign Stornierung, so it
        /// stays null on the reports built there.
        /// </summary>
        [XmlElement(ElementName = "Stornierung", Namespace = "http://www.gkv-datenaustausch.de/Grundsaetze_Technik/XML/Basistypen")]
        public Stornierung Stornierung { get; set; }
    }
}
