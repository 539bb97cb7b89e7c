/*
 * EF Core entity for lst_Qualifikation, indexed on ID and Qualifikation, with an optional Rank and
 * the StudiengangQualifikation rows pointing to it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("lst_Qualifikation")]
[Index("ID", Name = "lst_Qualifikation$ID")]
[Index("Qualifikation", Name = "lst_Qualifikation$lst_QualifikationQualifikation")]
public partial class lst_Qualifikation
{
    [Key]
    public int ID { get; set; }

    /// <summary>
    /// Up to 255 characters; the index on this column is non-unique, so it does not reject
    /// duplicate names.
    /// </summary>
    [StringLength(255)]
    public string Qualifikation { get; set; }

    public int? Rank { get; set; }

    [InverseProperty("QualifikationNavigation")]
    public virtual ICollection<StudiengangQualifikation> StudiengangQualifikations { get; set; } = new List<StudiengangQualifikation>();
}
