/*
 * Assigns one course template, keyed by a six-character STUDGANGKEY, to one Bildungspartner. Both
 * foreign keys are required, so a row cannot exist without either end, and TemplateStudiengang
 * lists these rows in BildungspartnerStudiengangs.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("BildungspartnerStudiengang")]
public partial class BildungspartnerStudiengang
{
    [Key]
    public int BildungspartnerStudiengangId { get; set; }

    public int BPID { get; set; }

    [Required]
    [StringLength(6)]
    public string STUDGANGKEY { get; set; } = null!;

    [ForeignKey("BPID")]
    [InverseProperty("BildungspartnerStudiengangs")]
    public virtual Bildungspartner BP { get; set; } = null!;

    [ForeignKey("STUDGANGKEY")]
    [InverseProperty("BildungspartnerStudiengangs")]
    public virtual TemplateStudiengang STUDGANGKEYNavigation { get; set; } = null!;
}
