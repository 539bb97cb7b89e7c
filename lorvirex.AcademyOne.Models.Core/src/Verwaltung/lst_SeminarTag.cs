/*
 * EF Core entity for lst_SeminarTag, indexed on ID and Seminartag, with the SeminarOrtBeginn rows
 * that reference it through SeminartagNavigation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("lst_SeminarTag")]
[Index("ID", Name = "lst_SeminarTag$ID")]
[Index("Seminartag", Name = "lst_SeminarTag$lst_SeminarTagSeminartag")]
public partial class lst_SeminarTag
{
    [Key]
    public int ID { get; set; }

    /// <summary>
    /// Limited to 50 characters by StringLength.
    /// </summary>
    [StringLength(50)]
    public string Seminartag { get; set; }

    [InverseProperty("SeminartagNavigation")]
    public virtual ICollection<SeminarOrtBeginn> SeminarOrtBeginns { get; set; } = new List<SeminarOrtBeginn>();
}
