/*
 * Entity linking a TemplateStudiengangVarianten to an AnsprechpartnerStandort. Both foreign keys
 * are required non-nullable ints.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("TemplateStudiengangVariantenStandorte")]
public partial class TemplateStudiengangVariantenStandorte
{
    [Key]
    public int TemplateStudiengangVariantenStandortId { get; set; }

    /// <summary>
    /// Required foreign key for Variante, so deleting a variant affects these rows as the database
    /// delete rule decides.
    /// </summary>
    public int VarianteId { get; set; }

    public int StandortId { get; set; }

    [ForeignKey("StandortId")]
    [InverseProperty("TemplateStudiengangVariantenStandortes")]
    public virtual AnsprechpartnerStandort Standort { get; set; } = null!;

    /// <summary>
    /// Paired with TemplateStudiengangVariantenStandortes on the variant.
    /// </summary>
    [ForeignKey("VarianteId")]
    [InverseProperty("TemplateStudiengangVariantenStandortes")]
    public virtual TemplateStudiengangVarianten Variante { get; set; } = null!;
}
