/*
 * Maps a join row between a Modul and a ThemenBereiche topic, keyed by its own Guid rather than by
 * the pair of ids.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("ModulWissenseinheiten")]
public partial class ModulWissenseinheiten
{
    public Guid ModulID { get; set; }

    public int ThemaID { get; set; }

    /// <summary>
    /// The key is a separate Guid, so the same module and topic pair can be stored more than once
    /// unless the database prevents it.
    /// </summary>
    [Key]
    public Guid ModulWissenseinheitID { get; set; }

    [ForeignKey("ModulID")]
    [InverseProperty("ModulWissenseinheitens")]
    public virtual Modul Modul { get; set; } = null!;

    [ForeignKey("ThemaID")]
    [InverseProperty("ModulWissenseinheitens")]
    public virtual ThemenBereiche Thema { get; set; } = null!;
}
