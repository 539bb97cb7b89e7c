/*
 * Holds all Meldung_Krankenkassen reports of a KVTOHS document in one list.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Krankenkasse.KrankenkasseMeldungModels.KVTOHS
{
    [XmlRoot(ElementName = "Verfahren", Namespace = "http://www.gkv-datenaustausch.de/XMLSchema/KVTOHS/01")]
    public class Verfahren
    {
        /// <summary>
        /// Using XmlElement on a List makes each report a repeated sibling Meldung_Krankenkassen
        /// element with no wrapper element. These elements use the report namespace rather than the
        /// KVTOHS one.
        /// </summary>
        [XmlElement(ElementName = "Meldung_Krankenkassen", Namespace = "http://www.gkv-datenaustausch.de/XMLSchema/Meldung_Krankenkassen/01")]
        public List<Meldung_Krankenkassen> Meldung_Krankenkassen { get; set; }
    }
}
