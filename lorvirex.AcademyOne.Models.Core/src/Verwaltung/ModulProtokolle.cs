/*
 * Maps a ModulProtokolle entry for a Modul, holding Sachbearbeiter, EintragDatum, WertVorher and
 * WertNachher text, a numeric ProtokollArt and Sonstiges.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

#nullable disable

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

/// <summary>
/// With #nullable disable above, the reference-type properties in this class produce no nullable
/// warnings.
/// </summary>
[Table("ModulProtokolle")]
public class ModulProtokolle
{
    [Key]
    public int ModulProtokollId { get; set; }

    public Guid ModulId { get; set; }

    [StringLength(255)]
    public string Sachbearbeiter { get; set; }

    public DateTime? EintragDatum { get; set; }

    public string WertVorher { get; set; }

    public string WertNachher { get; set; }

    public int? ProtokollArt { get; set; }

    public string Sonstiges { get; set; }

    [ForeignKey("ModulId")]
    [InverseProperty("ModulProtokolles")]
    public virtual Modul Modul { get; set; } = null!;
}
