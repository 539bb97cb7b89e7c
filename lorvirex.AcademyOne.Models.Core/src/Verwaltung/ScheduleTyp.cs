/*
 * Maps a schedule type lookup with an optional Bezeichnung, and lists the AktionSchedule rows that
 * reference it through ScheduleTyp.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("ScheduleTyp")]
public partial class ScheduleTyp
{
    [Key]
    public int ScheduleTypId { get; set; }

    public string? Bezeichnung { get; set; }

    [InverseProperty("ScheduleTyp")]
    public virtual ICollection<AktionSchedule> AktionSchedules { get; set; } = new List<AktionSchedule>();
}
