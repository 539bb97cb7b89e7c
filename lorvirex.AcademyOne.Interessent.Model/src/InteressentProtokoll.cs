/*
 * Entity for one Protokoll entry of an interessent: a Sachbearbeiter string, an EintragDatum, and
 * WertVorher and WertNachher strings.
 */
using System;

namespace lorvirex.AcademyOne.Interessent.Model
{
    public partial class InteressentProtokoll
    {
        public int ProtokollId { get; set; }
        public int INTID { get; set; }
        public string Sachbearbeiter { get; set; }
        public System.DateTime EintragDatum { get; set; }
        public string WertVorher { get; set; }
        public string WertNachher { get; set; }

        public virtual interessent INT { get; set; }
    }
}
