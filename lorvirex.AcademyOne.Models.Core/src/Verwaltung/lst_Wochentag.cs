/*
 * EF Core entity for lst_Wochentag with a unique ID index, a non-unique index on Wochentag and the
 * SeminarOrtBeginn rows linked via WochentagNavigation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("lst_Wochentag")]
[Index("ID", Name = "lst_Wochentag$ID", IsUnique = true)]
[Index("Wochentag", Name = "lst_Wochentag$lst_WochentagWochentag")]
public partial class lst_Wochentag
{
    [Key]
    public int ID { get; set; }

    [StringLength(12)]
    public string Wochentag { get; set; }

    /// <summary>
    /// StringLength(2) caps this at two characters, against twelve for the full name.
    /// </summary>
    [StringLength(2)]
    public string Wochentag_Kurz { get; set; }

    [InverseProperty("WochentagNavigation")]
    public virtual ICollection<SeminarOrtBeginn> SeminarOrtBeginns { get; set; } = new List<SeminarOrtBeginn>();
}
