/*
 * Models the send header of an HSTOKV transmission for XmlSerializer: a Vorlaufsatz child element
 * plus a Versionsnummer attribute, which MeldungHochschuleGenerator sets to the literal 1.0.0.
 */
using System.Xml.Serialization;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Krankenkasse.MeldungGenerator.Header
{
	[XmlRoot(ElementName = "SendungHeaderHSTOKV", Namespace = "http://www.gkv-datenaustausch.de/XMLSchema/HSTOKV/1.0")]
	public class SendungHeaderHSTOKV
	{
		[XmlElement(ElementName = "Vorlaufsatz", Namespace = "http://www.gkv-datenaustausch.de/XMLSchema/HSTOKV/1.0")]
		public Vorlaufsatz Vorlaufsatz { get; set; }

		[XmlAttribute(AttributeName = "Versionsnummer")]
		public string Versionsnummer { get; set; }
	}
}
