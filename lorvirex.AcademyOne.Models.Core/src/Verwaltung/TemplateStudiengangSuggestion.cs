/*
 * Entity storing one Suggestion text per row for a TemplateStudiengang. It has no Table attribute,
 * so the table name comes from EF conventions.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

public partial class TemplateStudiengangSuggestion
{
    [Key]
    public int TemplateStudiengangSuggestionId { get; set; }

    [Required]
    [StringLength(6)]
    public string STUDGANGKEY { get; set; } = null!;

    /// <summary>
    /// The Suggestion text has no length attribute, so generated schema makes it unbounded text.
    /// </summary>
    public string Suggestion { get; set; } = null!;

    [ForeignKey("STUDGANGKEY")]
    [InverseProperty("TemplateStudiengangSuggestions")]
    public virtual TemplateStudiengang STUDGANGKEYNavigation { get; set; } = null!;
}
