/*
 * Entity for the link table between SeminarDoz and TemplateStudiengang. Both foreign keys are
 * required and indexed through the named Index attributes, and Rank gives an optional order.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("TemplateStudiengangDozent")]
[Index("SemDozID", Name = "TemplateStudiengangDozent$FK1_TemplateStudiengangDozent_SeminarDoz")]
[Index("Studgangkey", Name = "TemplateStudiengangDozent$FK1_TemplateStudiengangDozent_TemplateStudiengang")]
public partial class TemplateStudiengangDozent
{
    [Key]
    public int TemplateStudiengangDozentID { get; set; }

    public int SemDozID { get; set; }

    [Required]
    [StringLength(6)]
    public string Studgangkey { get; set; } = null!;

    /// <summary>
    /// Nullable, so a SeminarDoz may be linked without any rank.
    /// </summary>
    public int? Rank { get; set; }

    /// <summary>
    /// A required navigation, because SemDozID is a non-nullable int. The InverseProperty must
    /// match the TemplateStudiengangDozents collection on SeminarDoz.
    /// </summary>
    [ForeignKey("SemDozID")]
    [InverseProperty("TemplateStudiengangDozents")]
    public virtual SeminarDoz SemDoz { get; set; } = null!;

    [ForeignKey("Studgangkey")]
    [InverseProperty("TemplateStudiengangDozents")]
    public virtual TemplateStudiengang StudgangkeyNavigation { get; set; } = null!;
}
