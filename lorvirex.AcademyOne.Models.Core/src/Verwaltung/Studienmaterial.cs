/*
 * Describes a piece of study material, stored as a folder and file name with a title and release
 * flags, in the Studienmaterial table. Each row must name a DokumentenPoolTypen entry through
 * DokumentenTypID.
 */
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("Studienmaterial")]
public class Studienmaterial
{
    [Key]
    public int IdStudienmaterial { get; set; }

    [StringLength(500)]
    public string? Titel { get; set; }

    [StringLength(500)]
    public string? Folder { get; set; }

    [StringLength(500)]
    public string? File { get; set; }

    public int DokumentenTypID { get; set; }

    public bool? Freigabe { get; set; }

    public bool? Lernblitz { get; set; }

    [StringLength(100)]
    public string? LernblitzKey { get; set; }

    /// <summary>
    /// Initialised with null! only to satisfy nullable checks; EF Core fills it when the entity is
    /// loaded with this navigation.
    /// </summary>
    [ForeignKey("DokumentenTypID")]
    [InverseProperty("Studienmaterials")]
    public virtual DokumentenPoolTypen DokumentenTyp { get; set; } = null!;
}
