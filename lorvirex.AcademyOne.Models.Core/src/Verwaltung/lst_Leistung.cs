/*
 * EF Core entity for lst_Leistung, indexed on ID and Leistungsart, with three inverse collections
 * for LZ, ModulLZ and templ_LZ rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("lst_Leistung")]
[Index("ID", Name = "lst_Leistung$ID")]
[Index("Leistungsart", Name = "lst_Leistung$lst_LeistungLeistungsart")]
public partial class lst_Leistung
{
    [Key]
    public int ID { get; set; }

    [StringLength(50)]
    public string Leistungsart { get; set; }

    [InverseProperty("LeistungsartNavigation")]
    public virtual ICollection<LZ> LZs { get; set; } = new List<LZ>();

    /// <summary>
    /// Unlike the other two collections, the matching navigation on ModulLZ is named Leistungsart
    /// rather than LeistungsartNavigation, so renaming it there must be mirrored here.
    /// </summary>
    [InverseProperty("Leistungsart")]
    public virtual ICollection<ModulLZ> ModulLZs { get; set; } = new List<ModulLZ>();

    [InverseProperty("LeistungsartNavigation")]
    public virtual ICollection<templ_LZ> templ_LZs { get; set; } = new List<templ_LZ>();
}
