/*
 * Entity holding one nullable Intervall number for an AktionSchedule; both the value and the
 * schedule link may be null.
 */
namespace lorvirex.AcademyOne.Interessent.Model
{    
    public partial class AktionScheduleIntervall
    {
        public int AktionScheduleIntervallId { get; set; }
        public int? AktionScheduleId { get; set; }
        public int? Intervall { get; set; }

        public virtual AktionSchedule AktionSchedule { get; set; }
    }
}
