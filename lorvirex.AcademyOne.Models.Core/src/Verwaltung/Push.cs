/*
 * Maps a Push group with a name and an active flag, and the Aktionen and PushSetting rows that
 * point to it through PushGroup and Push.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

public partial class Push
{
    [Key]
    public int PushId { get; set; }

    [StringLength(150)]
    public string? Name { get; set; }

    public bool? Active { get; set; }

    [InverseProperty("PushGroup")]
    public virtual ICollection<Aktionen> Aktionens { get; set; } = new List<Aktionen>();

    [InverseProperty("Push")]
    public virtual ICollection<PushSetting> PushSettings { get; set; } = new List<PushSetting>();
}
