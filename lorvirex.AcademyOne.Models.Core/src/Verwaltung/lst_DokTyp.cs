/*
 * EF Core entity for lst_DokTyp with an optional link to lst_SemTab and the SeminarOrtDokumente
 * rows that reference this type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("lst_DokTyp")]
[Index("ID", Name = "lst_DokTyp$ID")]
public partial class lst_DokTyp
{
    [Key]
    public int ID { get; set; }

    [StringLength(50)]
    public string DokTyp { get; set; }

    public int? SeminarTabelle { get; set; }

    /// <summary>
    /// ForeignKey names SeminarTabelle as the key; because it is int?, the relationship is optional
    /// and SeminarTabelleNavigation may be null. InverseProperty ties it to lst_SemTab.lst_DokTyps.
    /// </summary>
    [ForeignKey("SeminarTabelle")]
    [InverseProperty("lst_DokTyps")]
    public virtual lst_SemTab SeminarTabelleNavigation { get; set; }

    [InverseProperty("DokTypNavigation")]
    public virtual ICollection<SeminarOrtDokumente> SeminarOrtDokumentes { get; set; } = new List<SeminarOrtDokumente>();
}
