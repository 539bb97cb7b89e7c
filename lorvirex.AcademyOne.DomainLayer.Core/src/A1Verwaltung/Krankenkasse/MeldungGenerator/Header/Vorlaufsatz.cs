/*
 * Models the Vorlaufsatz inside SendungHeaderHSTOKV for XmlSerializer. All four members are plain
 * strings, so any formatting happens at the caller. MeldungHochschuleGenerator fills
 * Datum_Erstellung with a sortable UTC stamp and passes Empfaengernummer and Dateifolgenummer
 * through unchanged.
 */
using System.Xml.Serialization;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Krankenkasse.MeldungGenerator.Header
{
	[XmlRoot(ElementName = "Vorlaufsatz", Namespace = "http://www.gkv-datenaustausch.de/XMLSchema/HSTOKV/1.0")]
	public class Vorlaufsatz
	{
		[XmlElement(ElementName = "Absendernummer", Namespace = "http://www.gkv-datenaustausch.de/XMLSchema/HSTOKV/1.0")]
		public string Absendernummer { get; set; }

		[XmlElement(ElementName = "Empfaengernummer", Namespace = "http://www.gkv-datenaustausch.de/XMLSchema/HSTOKV/1.0")]
		public string Empfaengernummer { get; set; }

		[XmlElement(ElementName = "Datum_Erstellung", Namespace = "http://www.gkv-datenaustausch.de/XMLSchema/HSTOKV/1.0")]
		public string Datum_Erstellung { get; set; }

		[XmlElement(ElementName = "Dateifolgenummer", Namespace = "http://www.gkv-datenaustausch.de/XMLSchema/HSTOKV/1.0")]
		public string Dateifolgenummer { get; set; }
	}
}
