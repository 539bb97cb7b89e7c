/*
 * Entity linking a TemplateStudiengang to an AnsprechpartnerStandort. Both foreign keys are
 * required.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("TemplateStudiengangStandorte")]
public partial class TemplateStudiengangStandorte
{
    [Key]
    public int TemplateStudiengangStandortId { get; set; }

    [Required]
    [StringLength(6)]
    public string STUDGANGKEY { get; set; } = null!;

    /// <summary>
    /// Required, so the Standort navigation is declared non-null.
    /// </summary>
    public int StandortId { get; set; }

    [ForeignKey("STUDGANGKEY")]
    [InverseProperty("TemplateStudiengangStandortes")]
    public virtual TemplateStudiengang STUDGANGKEYNavigation { get; set; } = null!;

    /// <summary>
    /// The InverseProperty must match TemplateStudiengangStandortes on AnsprechpartnerStandort.
    /// </summary>
    [ForeignKey("StandortId")]
    [InverseProperty("TemplateStudiengangStandortes")]
    public virtual AnsprechpartnerStandort Standort { get; set; } = null!;
}
