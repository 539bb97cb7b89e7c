using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

#nullable disable

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

/// <summary>
/// A script belonging to a seminar template, linked through SemID.
/// </summary>
[Table("SeminarSkript")]
public partial class SeminarSkript
{
    [Key]
    public int SkriptID { get; set; }

    public int? SemID { get; set; }

    [ForeignKey("SemID")]
    [InverseProperty("SeminarSkripts")]
    public virtual Seminar Sem { get; set; }
}
