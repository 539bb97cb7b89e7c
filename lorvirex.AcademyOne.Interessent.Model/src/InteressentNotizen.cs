/*
 * Entity for a note on an interessent, with separate Datum and Uhrzeit values, a Betreff,
 * NotizText stored as bytes, an abgeschlossen flag and a NotizTyp reference.
 */
using System;

namespace lorvirex.AcademyOne.Interessent.Model
{
    public partial class InteressentNotizen
    {
        public int NotizId { get; set; }
        public System.DateTime Datum { get; set; }
        public System.DateTime Uhrzeit { get; set; }
        public string Betreff { get; set; }
        public byte[] NotizText { get; set; }
        public bool abgeschlossen { get; set; }
        /// <summary>
        /// INTID is nullable, so a note can exist without an interessent.
        /// </summary>
        public Nullable<int> INTID { get; set; }
        public int NotizTyp { get; set; }
        public bool OutlookTaskCreated { get; set; }

        public virtual interessent INT { get; set; }
        public virtual NotizTyp NotizTypNavigation { get; set; }
    }
}
