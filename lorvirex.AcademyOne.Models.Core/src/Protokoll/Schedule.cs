/*
 * A scheduled change for a student and course. It names a source table with up to two name and
 * value pairs and a target table with up to two pairs. It also holds date, time, editor and a
 * modification type linked to ScheduleModifizierung.
 */
using System;

namespace lorvirex.AcademyOne.Models.Core.Protokoll
{
    public class Schedule
    {
        public int ScheduleId { get; set; }
        public int? StudId { get; set; }
        public string KursKey { get; set; }
        public DateTime? Datum { get; set; }
        /// <summary>
        /// Kept separate from Datum as its own nullable DateTime.
        /// </summary>
        public DateTime? Zeit { get; set; }
        public string TabelleQuelle { get; set; }
        public string NameQuelle1 { get; set; }
        public string ValueQuelle1 { get; set; }
        public string NameQuelle2 { get; set; }
        public string ValueQuelle2 { get; set; }
        public string TabelleZiel { get; set; }
        public string NameZiel1 { get; set; }
        public string ValueZiel1 { get; set; }
        public string NameZiel2 { get; set; }
        public string ValueZiel2 { get; set; }
        public int? Modifizierung { get; set; }
        public string Bearbeiter { get; set; }

        public virtual ScheduleModifizierung ModifizierungNavigation { get; set; }
    }
}
