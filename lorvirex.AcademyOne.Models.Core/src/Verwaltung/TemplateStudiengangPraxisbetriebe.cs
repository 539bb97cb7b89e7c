/*
 * Entity linking a TemplateStudiengang to a StudentAktenPraxisbetrieb, with its own integer key
 * and an optional Ranking. Both foreign keys are required.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("TemplateStudiengangPraxisbetriebe")]
public partial class TemplateStudiengangPraxisbetriebe
{
    [Key]
    public int TemplateStudiengangPraxisbetriebeId { get; set; }

    [Required]
    [StringLength(6)]
    public string STUDGANGKEY { get; set; } = null!;

    public int PraxisbetriebId { get; set; }

    /// <summary>
    /// Nullable, so unranked links are allowed.
    /// </summary>
    public int? Ranking { get; set; }

    /// <summary>
    /// Required navigation, because PraxisbetriebId is a non-nullable int.
    /// </summary>
    [ForeignKey("PraxisbetriebId")]
    [InverseProperty("TemplateStudiengangPraxisbetriebes")]
    public virtual StudentAktenPraxisbetrieb Praxisbetrieb { get; set; } = null!;

    [ForeignKey("STUDGANGKEY")]
    [InverseProperty("TemplateStudiengangPraxisbetriebes")]
    public virtual TemplateStudiengang STUDGANGKEYNavigation { get; set; } = null!;
}
