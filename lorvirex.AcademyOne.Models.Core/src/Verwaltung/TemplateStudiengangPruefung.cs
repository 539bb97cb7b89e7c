/*
 * Entity for a test definition of a TemplateStudiengang. It optionally refers to a templ_LZDetail
 * and a PruefungTyp and owns a list of TemplateStudiengangPruefungKataloge.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("TemplateStudiengangPruefung")]
public partial class TemplateStudiengangPruefung
{
    [Key]
    public int TemplateStudgangPruefungId { get; set; }

    public string? Name { get; set; }

    /// <summary>
    /// Unlike most STUDGANGKEY columns in these files, this one is nullable. The
    /// STUDGANGKEYNavigation relationship is therefore optional.
    /// </summary>
    [StringLength(6)]
    public string? STUDGANGKEY { get; set; }

    public int? LzDetailId { get; set; }

    public int? Typ { get; set; }

    /// <summary>
    /// A plain int? with no navigation in this class.
    /// </summary>
    public int? Bewertungsschema { get; set; }

    [ForeignKey("LzDetailId")]
    [InverseProperty("TemplateStudiengangPruefungs")]
    public virtual templ_LZDetail? LzDetail { get; set; }

    [ForeignKey("STUDGANGKEY")]
    [InverseProperty("TemplateStudiengangPruefungs")]
    public virtual TemplateStudiengang? STUDGANGKEYNavigation { get; set; }

    [ForeignKey("Typ")]
    [InverseProperty("TemplateStudiengangPruefungs")]
    public virtual PruefungTyp? TypNavigation { get; set; }

    /// <summary>
    /// Starts as an empty List. It is paired with TemplateStudgangPruefung on the child class.
    /// </summary>
    [InverseProperty("TemplateStudgangPruefung")]
    public virtual ICollection<TemplateStudiengangPruefungKataloge> TemplateStudiengangPruefungKataloges { get; set; } = new List<TemplateStudiengangPruefungKataloge>();
}
