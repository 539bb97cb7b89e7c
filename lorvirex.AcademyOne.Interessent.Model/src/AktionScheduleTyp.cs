/*
 * Lookup entity naming a kind of AktionSchedule; its constructor starts AktionSchedules as an
 * empty set, so a new instance never holds a null collection.
 */
using System.Collections.Generic;

namespace lorvirex.AcademyOne.Interessent.Model
{
    public partial class AktionScheduleTyp
    {
        public AktionScheduleTyp()
        {
            AktionSchedules = new HashSet<AktionSchedule>();
        }

        public int AktionScheduleTypId { get; set; }
        public string Name { get; set; }

        public virtual ICollection<AktionSchedule> AktionSchedules { get; set; }
    }
}
