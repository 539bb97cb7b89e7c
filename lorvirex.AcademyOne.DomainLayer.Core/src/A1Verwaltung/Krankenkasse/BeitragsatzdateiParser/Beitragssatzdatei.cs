/*
 * Defines the object graph that XmlSerializer fills from the embedded XML, with Beitragssatzdatei
 * as the root and one class per element kind. Each class maps child elements through XmlElement
 * and attributes through XmlAttribute. Every element is bound to one shared XML namespace, while
 * attributes carry no namespace, so they must appear unprefixed in the input. Every scalar value,
 * including dates, rates and numbers, stays a string, so parsing falls to the caller, as
 * GetKrankenkassen does with DateTime.Parse. An absent element or attribute leaves its string or
 * object property null rather than failing.
 */
using System.Xml.Serialization;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Krankenkasse.BeitragsatzdateiParser
{
    /// <summary>
    /// Maps the single REG child of the root: one Bezugsgroesse text element plus two attributes.
    /// XmlRoot on this and the other nested classes only takes effect when the class is serialized
    /// on its own; when nested, the XmlElement on the parent property decides the element name and
    /// namespace.
    /// </summary>
    [XmlRoot(ElementName = "REG", Namespace = "http://www.gkv-ag.de/beitragssatz")]
    public class REG
    {

        [XmlElement(ElementName = "Bezugsgroesse", Namespace = "http://www.gkv-ag.de/beitragssatz")]
        public string Bezugsgroesse { get; set; }

        [XmlAttribute(AttributeName = "gueltig_ab")]
        public string Gueltig_ab { get; set; }

        [XmlAttribute(AttributeName = "letzte_aenderung")]
        public string Letzte_aenderung { get; set; }
    }

    /// <summary>
    /// Repeats as a list under ADR, each entry with its own art attribute. Strasse and Postfach are
    /// separate elements, so either can be null for a given entry.
    /// </summary>
    [XmlRoot(ElementName = "Anschrift", Namespace = "http://www.gkv-ag.de/beitragssatz")]
    public class Anschrift
    {

        [XmlElement(ElementName = "Strasse", Namespace = "http://www.gkv-ag.de/beitragssatz")]
        public string Strasse { get; set; }

        [XmlElement(ElementName = "PLZ", Namespace = "http://www.gkv-ag.de/beitragssatz")]
        public string PLZ { get; set; }

        [XmlElement(ElementName = "Ort", Namespace = "http://www.gkv-ag.de/beitragssatz")]
        public string Ort { get; set; }

        [XmlAttribute(AttributeName = "art")]
        public string Art { get; set; }

        [XmlElement(ElementName = "Postfach", Namespace = "http://www.gkv-ag.de/beitragssatz")]
        public string Postfach { get; set; }
    }

    /// <summary>
    /// Holds just the bn attribute. GetKrankenkassen copies this Bn from the newest DFUE entry into
    /// BetriebsnummerAbsender, so changing the attribute name here leaves that value null.
    /// </summary>
    [XmlRoot(ElementName = "DAVBN", Namespace = "http://www.gkv-ag.de/beitragssatz")]
    public class DAVBN
    {

        [XmlAttribute(AttributeName = "bn")]
        public string Bn { get; set; }
    }

    /// <summary>
    /// One entry of the DFUE list on ADR. GetKrankenkassen sorts these by Letzte_aenderung, so on
    /// every kept ADR this attribute must be present and parseable by DateTime.Parse.
    /// </summary>
    [XmlRoot(ElementName = "DFUE", Namespace = "http://www.gkv-ag.de/beitragssatz")]
    public class DFUE
    {

        /// <summary>
        /// If a DFUE lacks this element the property stays null, and reading DAVBN.Bn in
        /// GetKrankenkassen throws NullReferenceException when that entry sorts last.
        /// </summary>
        [XmlElement(ElementName = "DAVBN", Namespace = "http://www.gkv-ag.de/beitragssatz")]
        public DAVBN DAVBN { get; set; }

        [XmlAttribute(AttributeName = "letzte_aenderung")]
        public string Letzte_aenderung { get; set; }

        [XmlAttribute(AttributeName = "gueltig_ab")]
        public string Gueltig_ab { get; set; }

        /// <summary>
        /// Reached only through DFUE and not read by GetKrankenkassen.
        /// </summary>
        [XmlElement(ElementName = "ASTBN", Namespace = "http://www.gkv-ag.de/beitragssatz")]
        public ASTBN ASTBN { get; set; }
    }

    /// <summary>
    /// One record per ADR element in the root list. GetKrankenkassen reads Bn, Kurzbezeichnung,
    /// Gueltig_bis, Nachfolge_bn and DFUE. The list properties collect children that may repeat
    /// inside one ADR without a wrapper element, while Name1 to Name3, Weburl and Glaeubiger_ID are
    /// single text values.
    /// </summary>
    [XmlRoot(ElementName = "ADR", Namespace = "http://www.gkv-ag.de/beitragssatz")]
    public class ADR
    {

        [XmlElement(ElementName = "Kurzbezeichnung", Namespace = "http://www.gkv-ag.de/beitragssatz")]
        public string Kurzbezeichnung { get; set; }

        [XmlElement(ElementName = "Name1", Namespace = "http://www.gkv-ag.de/beitragssatz")]
        public string Name1 { get; set; }

        [XmlElement(ElementName = "Anschrift", Namespace = "http://www.gkv-ag.de/beitragssatz")]
        public List<Anschrift> Anschrift { get; set; }

        [XmlElement(ElementName = "DFUE", Namespace = "http://www.gkv-ag.de/beitragssatz")]
        public List<DFUE> DFUE { get; set; }

        [XmlAttribute(AttributeName = "bn")]
        public string Bn { get; set; }

        [XmlAttribute(AttributeName = "kassenart")]
        public string Kassenart { get; set; }

        /// <summary>
        /// GetKrankenkassen drops the ADR if this attribute holds any non-empty text, whatever its
        /// content; no date comparison takes place.
        /// </summary>
        [XmlAttribute(AttributeName = "gueltig_bis")]
        public string Gueltig_bis { get; set; }

        [XmlAttribute(AttributeName = "nachfolge_bn")]
        public string Nachfolge_bn { get; set; }

        [XmlAttribute(AttributeName = "letzte_aenderung")]
        public string Letzte_aenderung { get; set; }

        /// <summary>
        /// Each IK child of this ADR is added here in document order.
        /// </summary>
        [XmlElement(ElementName = "IK", Namespace = "http://www.gkv-ag.de/beitragssatz")]
        public List<IK> IK { get; set; }

        [XmlAttribute(AttributeName = "gueltig_ab")]
        public string Gueltig_ab { get; set; }

        [XmlElement(ElementName = "Name2", Namespace = "http://www.gkv-ag.de/beitragssatz")]
        public string Name2 { get; set; }

        [XmlElement(ElementName = "Anschrift_postalisch", Namespace = "http://www.gkv-ag.de/beitragssatz")]
        public List<Anschrift_postalisch> Anschrift_postalisch { get; set; }

        [XmlElement(ElementName = "Weburl", Namespace = "http://www.gkv-ag.de/beitragssatz")]
        public string Weburl { get; set; }

        [XmlElement(ElementName = "Kontodaten", Namespace = "http://www.gkv-ag.de/beitragssatz")]
        public List<Kontodaten> Kontodaten { get; set; }

        [XmlElement(ElementName = "DAV_IK", Namespace = "http://www.gkv-ag.de/beitragssatz")]
        public List<DAV_IK> DAV_IK { get; set; }

        [XmlElement(ElementName = "Glaeubiger_ID", Namespace = "http://www.gkv-ag.de/beitragssatz")]
        public string Glaeubiger_ID { get; set; }

        [XmlElement(ElementName = "Name3", Namespace = "http://www.gkv-ag.de/beitragssatz")]
        public string Name3 { get; set; }
    }

    /// <summary>
    /// Here Gueltig_bis is a child element, unlike on ADR and DAV_IK where it is an attribute, so
    /// the two mappings cannot be swapped.
    /// </summary>
    [XmlRoot(ElementName = "IK", Namespace = "http://www.gkv-ag.de/beitragssatz")]
    public class IK
    {

        [XmlElement(ElementName = "IKNR", Namespace = "http://www.gkv-ag.de/beitragssatz")]
        public string IKNR { get; set; }

        [XmlElement(ElementName = "Gueltig_bis", Namespace = "http://www.gkv-ag.de/beitragssatz")]
        public string Gueltig_bis { get; set; }

        [XmlAttribute(AttributeName = "letzte_aenderung")]
        public string Letzte_aenderung { get; set; }
    }

    /// <summary>
    /// Same element layout as Anschrift plus a verfahren attribute. It is kept as a separate class,
    /// so a change to one mapping does not carry over to the other.
    /// </summary>
    [XmlRoot(ElementName = "Anschrift_postalisch", Namespace = "http://www.gkv-ag.de/beitragssatz")]
    public class Anschrift_postalisch
    {

        [XmlElement(ElementName = "Strasse", Namespace = "http://www.gkv-ag.de/beitragssatz")]
        public string Strasse { get; set; }

        [XmlElement(ElementName = "PLZ", Namespace = "http://www.gkv-ag.de/beitragssatz")]
        public string PLZ { get; set; }

        [XmlElement(ElementName = "Ort", Namespace = "http://www.gkv-ag.de/beitragssatz")]
        public string Ort { get; set; }

        [XmlAttribute(AttributeName = "art")]
        public string Art { get; set; }

        [XmlAttribute(AttributeName = "verfahren")]
        public string Verfahren { get; set; }

        [XmlElement(ElementName = "Postfach", Namespace = "http://www.gkv-ag.de/beitragssatz")]
        public string Postfach { get; set; }
    }

    /// <summary>
    /// IBAN and BIC are taken as raw text with no format checks, and each entry carries its own
    /// letzte_aenderung attribute.
    /// </summary>
    [XmlRoot(ElementName = "Kontodaten", Namespace = "http://www.gkv-ag.de/beitragssatz")]
    public class Kontodaten
    {

        [XmlElement(ElementName = "IBAN", Namespace = "http://www.gkv-ag.de/beitragssatz")]
        public string IBAN { get; set; }

        [XmlElement(ElementName = "BIC", Namespace = "http://www.gkv-ag.de/beitragssatz")]
        public string BIC { get; set; }

        [XmlAttribute(AttributeName = "letzte_aenderung")]
        public string Letzte_aenderung { get; set; }
    }

    /// <summary>
    /// Like DAVBN, it holds only the bn attribute.
    /// </summary>
    [XmlRoot(ElementName = "ASTBN", Namespace = "http://www.gkv-ag.de/beitragssatz")]
    public class ASTBN
    {

        [XmlAttribute(AttributeName = "bn")]
        public string Bn { get; set; }
    }

    /// <summary>
    /// Apart from Verfahrenskennung, all of its data arrives as attributes, including both validity
    /// bounds and the two separate iknr values.
    /// </summary>
    [XmlRoot(ElementName = "DAV_IK", Namespace = "http://www.gkv-ag.de/beitragssatz")]
    public class DAV_IK
    {

        [XmlElement(ElementName = "Verfahrenskennung", Namespace = "http://www.gkv-ag.de/beitragssatz")]
        public string Verfahrenskennung { get; set; }

        [XmlAttribute(AttributeName = "letzte_aenderung")]
        public string Letzte_aenderung { get; set; }

        [XmlAttribute(AttributeName = "gueltig_ab")]
        public string Gueltig_ab { get; set; }

        [XmlAttribute(AttributeName = "iknr_nutzer")]
        public string Iknr_nutzer { get; set; }

        [XmlAttribute(AttributeName = "iknr_physikalisch")]
        public string Iknr_physikalisch { get; set; }

        [XmlAttribute(AttributeName = "gueltig_bis")]
        public string Gueltig_bis { get; set; }
    }

    /// <summary>
    /// One entry of the Umlagesatz list inside UME. Id is its only attribute. The rates and limits
    /// stay strings, so any arithmetic needs parsing in the number format the input uses.
    /// </summary>
    [XmlRoot(ElementName = "Umlagesatz", Namespace = "http://www.gkv-ag.de/beitragssatz")]
    public class Umlagesatz
    {

        [XmlElement(ElementName = "Erstattungssatz", Namespace = "http://www.gkv-ag.de/beitragssatz")]
        public string Erstattungssatz { get; set; }

        [XmlElement(ElementName = "BBG_U1_U2_Mutterschaft", Namespace = "http://www.gkv-ag.de/beitragssatz")]
        public string BBG_U1_U2_Mutterschaft { get; set; }

        [XmlElement(ElementName = "Beitragssatz", Namespace = "http://www.gkv-ag.de/beitragssatz")]
        public string Beitragssatz { get; set; }

        [XmlElement(ElementName = "Erstattung_Beitrag_TP", Namespace = "http://www.gkv-ag.de/beitragssatz")]
        public string Erstattung_Beitrag_TP { get; set; }

        [XmlAttribute(AttributeName = "id")]
        public string Id { get; set; }

        [XmlElement(ElementName = "BBG_U2_Beschaeftigungsverbot", Namespace = "http://www.gkv-ag.de/beitragssatz")]
        public string BBG_U2_Beschaeftigungsverbot { get; set; }

        [XmlElement(ElementName = "Erstattung_Tat_Pausch", Namespace = "http://www.gkv-ag.de/beitragssatz")]
        public string Erstattung_Tat_Pausch { get; set; }
    }

    /// <summary>
    /// A root-level list entry that groups its Umlagesatz children under one bn, with its own
    /// gueltig_ab and letzte_aenderung attributes.
    /// </summary>
    [XmlRoot(ElementName = "UME", Namespace = "http://www.gkv-ag.de/beitragssatz")]
    public class UME
    {

        [XmlElement(ElementName = "Umlagesatz", Namespace = "http://www.gkv-ag.de/beitragssatz")]
        public List<Umlagesatz> Umlagesatz { get; set; }

        [XmlAttribute(AttributeName = "bn")]
        public string Bn { get; set; }

        [XmlAttribute(AttributeName = "gueltig_ab")]
        public string Gueltig_ab { get; set; }

        [XmlAttribute(AttributeName = "letzte_aenderung")]
        public string Letzte_aenderung { get; set; }
    }

    /// <summary>
    /// A root-level list entry keyed by the bn attribute. Its three validity values are child
    /// elements rather than attributes.
    /// </summary>
    [XmlRoot(ElementName = "KIBS", Namespace = "http://www.gkv-ag.de/beitragssatz")]
    public class KIBS
    {

        [XmlElement(ElementName = "Beitragssatz", Namespace = "http://www.gkv-ag.de/beitragssatz")]
        public string Beitragssatz { get; set; }

        [XmlElement(ElementName = "AG_gueltig_ab", Namespace = "http://www.gkv-ag.de/beitragssatz")]
        public string AG_gueltig_ab { get; set; }

        [XmlElement(ElementName = "ZS_gueltig_ab", Namespace = "http://www.gkv-ag.de/beitragssatz")]
        public string ZS_gueltig_ab { get; set; }

        [XmlAttribute(AttributeName = "bn")]
        public string Bn { get; set; }

        [XmlAttribute(AttributeName = "letzte_aenderung")]
        public string Letzte_aenderung { get; set; }

        [XmlElement(ElementName = "ZS_gueltig_ab_Fusion", Namespace = "http://www.gkv-ag.de/beitragssatz")]
        public string ZS_gueltig_ab_Fusion { get; set; }
    }

    /// <summary>
    /// A root-level list entry. Unlike ADR, its validity range and successor number are child
    /// elements, so a filter like the one GetKrankenkassen applies to ADR would have to read
    /// DAV_gueltig_bis and DAV_nachfolge_bn here.
    /// </summary>
    [XmlRoot(ElementName = "DAV", Namespace = "http://www.gkv-ag.de/beitragssatz")]
    public class DAV
    {

        [XmlElement(ElementName = "OrgTyp", Namespace = "http://www.gkv-ag.de/beitragssatz")]
        public string OrgTyp { get; set; }

        [XmlElement(ElementName = "DAVBZ", Namespace = "http://www.gkv-ag.de/beitragssatz")]
        public string DAVBZ { get; set; }

        [XmlElement(ElementName = "DAVEmail", Namespace = "http://www.gkv-ag.de/beitragssatz")]
        public string DAVEmail { get; set; }

        [XmlElement(ElementName = "DAV_gueltig_bis", Namespace = "http://www.gkv-ag.de/beitragssatz")]
        public string DAV_gueltig_bis { get; set; }

        [XmlElement(ElementName = "DAV_nachfolge_bn", Namespace = "http://www.gkv-ag.de/beitragssatz")]
        public string DAV_nachfolge_bn { get; set; }

        [XmlAttribute(AttributeName = "bn")]
        public string Bn { get; set; }

        [XmlAttribute(AttributeName = "letzte_aenderung")]
        public string Letzte_aenderung { get; set; }

        [XmlElement(ElementName = "DAV_gueltig_ab", Namespace = "http://www.gkv-ag.de/beitragssatz")]
        public string DAV_gueltig_ab { get; set; }
    }

    /// <summary>
    /// The type handed to XmlSerializer in GetBeitragsatzdatei. Its XmlRoot must match the document
    /// element's name and namespace, or Deserialize throws InvalidOperationException.
    /// </summary>
    [XmlRoot(ElementName = "Beitragssatzdatei", Namespace = "http://www.gkv-ag.de/beitragssatz")]
    public class Beitragssatzdatei
    {

        [XmlElement(ElementName = "HDR", Namespace = "http://www.gkv-ag.de/beitragssatz")]
        public HDR HDR { get; set; }

        [XmlElement(ElementName = "EBS", Namespace = "http://www.gkv-ag.de/beitragssatz")]
        public List<EBS> EBS { get; set; }

        [XmlElement(ElementName = "REG", Namespace = "http://www.gkv-ag.de/beitragssatz")]
        public REG REG { get; set; }

        /// <summary>
        /// Collects every ADR element directly under the root, in document order; GetKrankenkassen
        /// filters this list.
        /// </summary>
        [XmlElement(ElementName = "ADR", Namespace = "http://www.gkv-ag.de/beitragssatz")]
        public List<ADR> ADR { get; set; }

        [XmlElement(ElementName = "UME", Namespace = "http://www.gkv-ag.de/beitragssatz")]
        public List<UME> UME { get; set; }

        [XmlElement(ElementName = "KIBS", Namespace = "http://www.gkv-ag.de/beitragssatz")]
        public List<KIBS> KIBS { get; set; }

        [XmlElement(ElementName = "DAV", Namespace = "http://www.gkv-ag.de/beitragssatz")]
        public List<DAV> DAV { get; set; }

        /// <summary>
        /// Read as text only; no value is checked against it.
        /// </summary>
        [XmlAttribute(AttributeName = "logische_version")]
        public string Logische_version { get; set; }

        [XmlAttribute(AttributeName = "xmlns")]
        public string Xmlns { get; set; }

        [XmlAttribute(AttributeName = "xsi", Namespace = "http://www.w3.org/2000/xmlns/")]
        public string Xsi { get; set; }

        /// <summary>
        /// Captures xsi:schemaLocation as plain text; nothing here loads or applies the schema it
        /// names.
        /// </summary>
        [XmlAttribute(AttributeName = "schemaLocation", Namespace = "http://www.w3.org/2001/XMLSchema-instance")]
        public string SchemaLocation { get; set; }
    }
}
