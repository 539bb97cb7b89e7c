/*
 * Type list for TeilnehmerDokumente with the same shape as TeilnehmerDokumenteStatus; rows
 * reference it through TypId, and the collection pairs with TeilnehmerDokumente.Typ.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("TeilnehmerDokumenteTyp")]
public partial class TeilnehmerDokumenteTyp
{
    [Key]
    public int TeilnehmerDokumenteTypId { get; set; }

    public bool Aktiv { get; set; }

    public string? Name { get; set; }

    public string? Beschreibung { get; set; }

    public int? Ranking { get; set; }

    [InverseProperty("Typ")]
    public virtual ICollection<TeilnehmerDokumente> TeilnehmerDokumentes { get; set; } = new List<TeilnehmerDokumente>();
}
