/*
 * EF Core entity for lst_SemTab holding a table name up to 255 characters; lst_DokTyps is the
 * inverse of lst_DokTyp.SeminarTabelleNavigation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("lst_SemTab")]
[Index("ID", Name = "lst_SemTab$ID")]
public partial class lst_SemTab
{
    [Key]
    public int ID { get; set; }

    [StringLength(255)]
    public string SeminarTabelle { get; set; }

    /// <summary>
    /// Rows here have a non-null SeminarTabelle matching this ID.
    /// </summary>
    [InverseProperty("SeminarTabelleNavigation")]
    public virtual ICollection<lst_DokTyp> lst_DokTyps { get; set; } = new List<lst_DokTyp>();
}
