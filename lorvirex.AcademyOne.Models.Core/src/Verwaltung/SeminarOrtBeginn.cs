using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

#nullable disable

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

/// <summary>
/// A start slot given as seminar day and weekday; both references are optional.
/// </summary>
[Table("SeminarOrtBeginn")]
public partial class SeminarOrtBeginn
{
    [Key]
    public int ID { get; set; }

    public int? Seminartag { get; set; }

    public int? Wochentag { get; set; }

    [ForeignKey("Seminartag")]
    [InverseProperty("SeminarOrtBeginns")]
    public virtual lst_SeminarTag SeminartagNavigation { get; set; }

    [ForeignKey("Wochentag")]
    [InverseProperty("SeminarOrtBeginns")]
    public virtual lst_Wochentag WochentagNavigation { get; set; }
}
