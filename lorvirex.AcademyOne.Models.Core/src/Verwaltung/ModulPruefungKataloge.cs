/*
 * Maps one catalog used by a ModulPruefung. It holds AnzahlFragen, FragenLeicht, FragenMittel and
 * FragenSchwer counts, a Ranking and AnzahlPunkte.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("ModulPruefungKataloge")]
public class ModulPruefungKataloge
{
    [Key]
    public int ModulPruefungKatalogeId { get; set; }

    public int? ModulPruefungId { get; set; }

    public int KatalogId { get; set; }

    public int? AnzahlFragen { get; set; }

    public string KatalogName { get; set; }

    public int? FragenLeicht { get; set; }

    public int? FragenMittel { get; set; }

    public int? FragenSchwer { get; set; }

    public int? Ranking { get; set; }

    /// <summary>
    /// decimal(18, 1) keeps one digit after the point, so 7.5 points is stored exactly but 7.25
    /// cannot be.
    /// </summary>
    [Column(TypeName = "decimal(18, 1)")]
    public decimal? AnzahlPunkte { get; set; }

    [ForeignKey("ModulPruefungId")]
    [InverseProperty("ModulPruefungKataloges")]
    public virtual ModulPruefung ModulPruefung { get; set; }
}
