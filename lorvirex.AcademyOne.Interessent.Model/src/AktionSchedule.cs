/*
 * Entity for a schedule with optional Start and Ende times and an optional AktionScheduleTyp;
 * Aktionen and AktionScheduleIntervall rows can point to it.
 */
using System;
using System.Collections.Generic;


namespace lorvirex.AcademyOne.Interessent.Model
{
    public partial class AktionSchedule
    {
        public AktionSchedule()
        {
            Aktionen = new HashSet<Aktion>();
            AktionScheduleIntervalls = new HashSet<AktionScheduleIntervall>();
        }

        public int AktionScheduleId { get; set; }
        public int? AktionScheduleTypId { get; set; }        
        /// <summary>
        /// Both bounds are nullable, so a schedule may be open at either end; nothing here checks
        /// that Start comes before Ende.
        /// </summary>
        public DateTime? Start { get; set; }        
        public DateTime? Ende { get; set; }

        public virtual AktionScheduleTyp AktionScheduleTyp { get; set; }
        public virtual ICollection<Aktion> Aktionen { get; set; }
        public virtual ICollection<AktionScheduleIntervall> AktionScheduleIntervalls { get; set; }
    }
}
