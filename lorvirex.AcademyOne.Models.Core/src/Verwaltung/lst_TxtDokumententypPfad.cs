/*
 * EF Core entity for lst_TxtDokumententypPfad: a path string up to 255 characters, indexed on ID
 * and Pfad, listing the document types whose Pfad key points here.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("lst_TxtDokumententypPfad")]
[Index("ID", Name = "lst_TxtDokumententypPfad$ID")]
[Index("Pfad", Name = "lst_TxtDokumententypPfad$lst_TxtDokumententypPfadPfad")]
public partial class lst_TxtDokumententypPfad
{
    [Key]
    public int ID { get; set; }

    [StringLength(255)]
    public string Pfad { get; set; }

    /// <summary>
    /// Inverse of lst_TxtDokumententyp.PfadNavigation.
    /// </summary>
    [InverseProperty("PfadNavigation")]
    public virtual ICollection<lst_TxtDokumententyp> lst_TxtDokumententyps { get; set; } = new List<lst_TxtDokumententyp>();
}
