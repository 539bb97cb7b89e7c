/*
 * Maps a TB row that may belong to one TBArt and owns two child lists, TBAbhaengigkeitBlatt and
 * TBAuswahl rows, each tied back through its own TBID column.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("TB")]
[Index("TBID", Name = "TB$ID")]
[Index("TBArtID", Name = "TB$TBArtID")]
[Index("TBArtID", Name = "TB$TBArtTB")]
public partial class TB
{
    [Key]
    public int TBID { get; set; }

    /// <summary>
    /// Nullable, so EF treats the TBArt link as optional and a TB can be saved without one.
    /// </summary>
    public int? TBArtID { get; set; }

    [StringLength(255)]
    public string? Name { get; set; }

    public int? Rank { get; set; }

    [ForeignKey("TBArtID")]
    [InverseProperty("TBs")]
    public virtual TBArt? TBArt { get; set; }

    [InverseProperty("TB")]
    public virtual ICollection<TBAbhaengigkeitBlatt> TBAbhaengigkeitBlatts { get; set; } = new List<TBAbhaengigkeitBlatt>();

    [InverseProperty("TB")]
    public virtual ICollection<TBAuswahl> TBAuswahls { get; set; } = new List<TBAuswahl>();
}
