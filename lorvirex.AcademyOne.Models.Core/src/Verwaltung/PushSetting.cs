/*
 * Maps a per-student setting for a Push group with its own active flag and date. Both foreign keys
 * are nullable, so a row can exist without a group or without a student.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

public partial class PushSetting
{
    [Key]
    public int PushsettingId { get; set; }

    public int? PushId { get; set; }

    public int? Studid { get; set; }

    public bool? Active { get; set; }

    public DateTime? ActiveDate { get; set; }

    [ForeignKey("PushId")]
    [InverseProperty("PushSettings")]
    public virtual Push? Push { get; set; }

    [ForeignKey("Studid")]
    [InverseProperty("PushSettings")]
    public virtual Student? Stud { get; set; }
}
