/*
 * Maps an interval row with nullable Intervall and SubIntervall numbers. Its foreign key to
 * AktionSchedule is nullable, so a row can exist without a schedule.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("ScheduleIntervall")]
public partial class ScheduleIntervall
{
    [Key]
    public int IntervallId { get; set; }

    public int? AktionScheduleId { get; set; }

    public int? Intervall { get; set; }

    public int? SubIntervall { get; set; }

    [ForeignKey("AktionScheduleId")]
    [InverseProperty("ScheduleIntervalls")]
    public virtual AktionSchedule? AktionSchedule { get; set; }
}
