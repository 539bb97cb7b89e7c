/*
 * Maps the AktionSchedule table: an optional schedule type, start and end datetime columns, and
 * the ScheduleIntervall rows for that schedule. Aktionen.IsTimeToSend reads these to decide
 * whether an action may run now.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("AktionSchedule")]
public class AktionSchedule
{
    [Key]
    public int AktionScheduleId { get; set; }

    public int? ScheduleTypId { get; set; }

    /// <summary>
    /// Only the time of day of StartZeit and EndZeit is used by Aktionen.IsTimeToSend; the date
    /// part is ignored there.
    /// </summary>
    [Column(TypeName = "datetime")]
    public DateTime? StartZeit { get; set; }

    [Column(TypeName = "datetime")]
    public DateTime? EndZeit { get; set; }

    [ForeignKey("ScheduleTypId")]
    [InverseProperty("AktionSchedules")]
    public virtual ScheduleTyp? ScheduleTyp { get; set; }

    [InverseProperty("AktionSchedule")]
    public virtual ICollection<Aktionen> Aktionens { get; set; } = new List<Aktionen>();

    /// <summary>
    /// Each interval's Intervall and SubIntervall supply the weekday, occurrence or day-of-month
    /// values for the schedule types checked in IsTimeToSend.
    /// </summary>
    [InverseProperty("AktionSchedule")]
    public virtual ICollection<ScheduleIntervall> ScheduleIntervalls { get; set; } = new List<ScheduleIntervall>();
}
