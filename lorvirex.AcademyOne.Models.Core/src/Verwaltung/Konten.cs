/*
 * Maps the Konten table, keyed by Konto. Each row must belong to one Kontoart, and GebuehrArt and
 * Zahlform rows can refer to it.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("Konten")]
public partial class Konten
{
    [Key]
    public int Konto { get; set; }

    public int KontoArt { get; set; }

    [StringLength(300)]
    public string? Bezeichnung { get; set; }

    public string? Kommentar { get; set; }

    /// <summary>
    /// Gegenkonto is a plain nullable number with no navigation, so nothing in this mapping ties it
    /// to an existing Konten row.
    /// </summary>
    public int? Gegenkonto { get; set; }

    [ForeignKey("KontoArt")]
    [InverseProperty("Kontens")]
    public virtual Kontoart KontoArtNavigation { get; set; } = null!;

    [InverseProperty("KontoNavigation")]
    public virtual ICollection<GebuehrArt> GebuehrArts { get; set; } = new List<GebuehrArt>();

    [InverseProperty("KontoNavigation")]
    public virtual ICollection<Zahlform> Zahlforms { get; set; } = new List<Zahlform>();
}
