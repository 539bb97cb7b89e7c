/*
 * Status list for TeilnehmerDokumente with an Aktiv flag and an optional Ranking; every document
 * row pointing here through StatusId appears in TeilnehmerDokumentes.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("TeilnehmerDokumenteStatus")]
public partial class TeilnehmerDokumenteStatus
{
    [Key]
    public int TeilnehmerDokumenteStatusId { get; set; }

    public bool Aktiv { get; set; }

    public string? Name { get; set; }

    public string? Beschreibung { get; set; }

    /// <summary>
    /// Nullable, so sorting by it must decide where rows without a value go.
    /// </summary>
    public int? Ranking { get; set; }

    [InverseProperty("Status")]
    public virtual ICollection<TeilnehmerDokumente> TeilnehmerDokumentes { get; set; } = new List<TeilnehmerDokumente>();
}
