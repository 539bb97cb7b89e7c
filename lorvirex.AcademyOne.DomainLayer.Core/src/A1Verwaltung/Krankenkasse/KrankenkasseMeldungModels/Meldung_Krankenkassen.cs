/*
 * Maps one report in the outer model namespace, with the same elements as
 * KVTOHS.Meldung_Krankenkassen plus two nested enums that name the reason numbers. The serializer
 * never applies the enums, because the Meldegrund_ properties are strings. An enum value and a
 * property are linked only by their shared number.
 */
using System.Xml.Serialization;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Krankenkasse.KrankenkasseMeldungModels
{
    [XmlRoot(ElementName = "Meldung_Krankenkassen", Namespace = "http://www.gkv-datenaustausch.de/XMLSchema/Meldung_Krankenkassen/01")]
    public class Meldung_Krankenkassen
    {
        [XmlElement(ElementName = "Versionsnummer", Namespace = "http://www.gkv-datenaustausch.de/XMLSchema/Meldung_Krankenkassen/01")]
        public string Versionsnummer { get; set; }
        [XmlElement(ElementName = "Kommunikationsdaten", Namespace = "http://www.gkv-datenaustausch.de/XMLSchema/Meldung_Krankenkassen/01")]
        public Kommunikationsdaten Kommunikationsdaten { get; set; }
        [XmlElement(ElementName = "Angaben_Student", Namespace = "http://www.gkv-datenaustausch.de/XMLSchema/Meldung_Krankenkassen/01")]
        public Angaben_Student Angaben_Student { get; set; }
        [XmlElement(ElementName = "Meldegrund_10_Versicherungsstatus", Namespace = "http://www.gkv-datenaustausch.de/XMLSchema/Meldung_Krankenkassen/01")]
        public string Meldegrund_10_Versicherungsstatus { get; set; }
        [XmlElement(ElementName = "Meldegrund_11_Meldung_Krankenkassenwechsel", Namespace = "http://www.gkv-datenaustausch.de/XMLSchema/Meldung_Krankenkassen/01")]
        public string Meldegrund_11_Meldung_Krankenkassenwechsel { get; set; }
        [XmlElement(ElementName = "Meldegrund_12_Zahlungsverzug_liegt_vor", Namespace = "http://www.gkv-datenaustausch.de/XMLSchema/Meldung_Krankenkassen/01")]
        public string Meldegrund_12_Zahlungsverzug_liegt_vor { get; set; }
        [XmlElement(ElementName = "Meldegrund_13_Zahlungsverzug_liegt_nicht_vor", Namespace = "http://www.gkv-datenaustausch.de/XMLSchema/Meldung_Krankenkassen/01")]
        public string Meldegrund_13_Zahlungsverzug_liegt_nicht_vor { get; set; }
        [XmlAttribute(AttributeName = "xmlns")]
        public string Xmlns { get; set; }

        /// <summary>
        /// Incoming reasons, numbered as the Meldegrund_NN elements above.
        /// </summary>
        public enum MeldegrundEingang
        {
            /// <summary>
            /// Each value equals the number in its element name. For example,
            /// (int)MeldegrundEingang.Zahlungsverzug is 12, matching
            /// Meldegrund_12_Zahlungsverzug_liegt_vor. Renumbering a value would break that
            /// correspondence.
            /// </summary>
            Versicherungsstatus = 10,
            Kk_Wechsel = 11,
            Zahlungsverzug = 12,
            /// <summary>
            /// Schulden_Beglichen = 13 pairs with Meldegrund_13_Zahlungsverzug_liegt_nicht_vor, so
            /// for this reason the enum name and the element name differ.
            /// </summary>
            Schulden_Beglichen = 13
        }

        /// <summary>
        /// Values of Meldegrund_10_Versicherungsstatus.
        /// </summary>
        public enum Versicherungsstatus
        {
            /// <summary>
            /// The Meldegrund_10 property is a string, so its content must be parsed to an int
            /// before casting; an input of "1" gives LiegtVor. A cast accepts any int, so
            /// Enum.IsDefined is needed to reject values such as 3.
            /// </summary>
            LiegtVor = 1,
            LiegtNichtVor = 2
        }
    }
}
