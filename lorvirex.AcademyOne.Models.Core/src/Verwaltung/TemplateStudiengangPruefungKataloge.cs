/*
 * Entity for one catalog entry of a TemplateStudiengangPruefung. It stores KatalogId, an optional
 * AnzahlFragen and a cached KatalogName.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("TemplateStudiengangPruefungKataloge")]
public partial class TemplateStudiengangPruefungKataloge
{
    [Key]
    public int TemplateStudgangPruefungKatalogeId { get; set; }

    /// <summary>
    /// Nullable, so a catalog row may exist without a parent test, and its navigation is then null.
    /// </summary>
    public int? TemplateStudgangPruefungId { get; set; }

    /// <summary>
    /// KatalogId is required but has no navigation here, so no relationship comes from this class.
    /// </summary>
    public int KatalogId { get; set; }

    public int? AnzahlFragen { get; set; }

    /// <summary>
    /// Capped at 255 characters.
    /// </summary>
    [StringLength(255)]
    public string? KatalogName { get; set; }

    public bool? OhnePruefung { get; set; }

    [ForeignKey("TemplateStudgangPruefungId")]
    [InverseProperty("TemplateStudiengangPruefungKataloges")]
    public virtual TemplateStudiengangPruefung? TemplateStudgangPruefung { get; set; }
}
