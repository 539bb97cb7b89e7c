/*
 * A lookup of modification types referenced by Schedule. The constructor starts its Schedule
 * collection empty.
 */
using System.Collections.Generic;

namespace lorvirex.AcademyOne.Models.Core.Protokoll
{
    public class ScheduleModifizierung
    {
        public ScheduleModifizierung()
        {
            Schedule = new HashSet<Schedule>();
        }

        public int ModifyTyp { get; set; }
        public string Typ { get; set; }

        public virtual ICollection<Schedule> Schedule { get; set; }
    }
}
