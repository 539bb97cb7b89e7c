/*
 * Entity for one entry in a variant's plan, giving CreditPoints for a Monat. Each entry belongs to
 * one required TemplateStudiengangVarianten.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("TemplateStudiengangVariantenVerlaufsplan")]
public partial class TemplateStudiengangVariantenVerlaufsplan
{
    [Key]
    public int VerlaufsplanId { get; set; }

    public int VariantenId { get; set; }

    /// <summary>
    /// Monat and CreditPoints are both nullable, so code that sums CreditPoints has to handle null
    /// entries.
    /// </summary>
    public int? Monat { get; set; }

    public double? CreditPoints { get; set; }

    [ForeignKey("VariantenId")]
    [InverseProperty("TemplateStudiengangVariantenVerlaufsplans")]
    public virtual TemplateStudiengangVarianten Varianten { get; set; } = null!;
}
