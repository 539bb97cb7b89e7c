/*
 * Maps a ModulVersion row that links two Modul rows, a base module and a versioned one, with a
 * decimal version number and an optional description.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("ModulVersion")]
public partial class ModulVersion
{
    /// <summary>
    /// The key is also the foreign key to VersionModul, so a Modul can be the version side of at
    /// most one row.
    /// </summary>
    [Key]
    public Guid VersionModulId { get; set; }

    /// <summary>
    /// decimal(5, 1) allows four integer digits and one decimal place, for example 1234.5.
    /// </summary>
    [Column(TypeName = "decimal(5, 1)")]
    public decimal Version { get; set; }

    public Guid StammModulId { get; set; }

    public string? Beschreibung { get; set; }

    [ForeignKey("StammModulId")]
    [InverseProperty("ModulVersionStammModuls")]
    public virtual Modul StammModul { get; set; } = null!;

    [ForeignKey("VersionModulId")]
    [InverseProperty("ModulVersionVersionModul")]
    public virtual Modul VersionModul { get; set; } = null!;
}
