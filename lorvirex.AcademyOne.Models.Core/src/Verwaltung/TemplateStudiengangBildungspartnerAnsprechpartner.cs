/*
 * Entity mapped by data annotations to TemplateStudiengangBildungspartnerAnsprechpartner. Each row
 * links one TemplateStudiengang (by STUDGANGKEY) to one Benutzer (by AnsprechpartnerId), with an
 * optional AnsprechpartnerStandort and an optional Ranking.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("TemplateStudiengangBildungspartnerAnsprechpartner")]
public partial class TemplateStudiengangBildungspartnerAnsprechpartner
{
    [Key]
    public int TSBAID { get; set; }

    /// <summary>
    /// Required together with StringLength(6) makes validation and generated schema reject null
    /// values and values longer than six characters. The other STUDGANGKEY columns in these files
    /// use the same limit.
    /// </summary>
    [Required]
    [StringLength(6)]
    public string STUDGANGKEY { get; set; } = null!;

    public int AnsprechpartnerId { get; set; }

    /// <summary>
    /// Ranking is nullable, so code that sorts by it must decide where rows without a rank go.
    /// </summary>
    public int? Ranking { get; set; }

    public int? StandortId { get; set; }

    /// <summary>
    /// InverseProperty names the collection on Benutzer that pairs with this navigation. Renaming
    /// either side alone breaks the relationship mapping.
    /// </summary>
    [ForeignKey("AnsprechpartnerId")]
    [InverseProperty("TemplateStudiengangBildungspartnerAnsprechpartners")]
    public virtual Benutzer Ansprechpartner { get; set; } = null!;

    [ForeignKey("STUDGANGKEY")]
    [InverseProperty("TemplateStudiengangBildungspartnerAnsprechpartners")]
    public virtual TemplateStudiengang STUDGANGKEYNavigation { get; set; } = null!;

    /// <summary>
    /// Optional, because StandortId is an int?. A null StandortId leaves this navigation null.
    /// </summary>
    [ForeignKey("StandortId")]
    [InverseProperty("TemplateStudiengangBildungspartnerAnsprechpartners")]
    public virtual AnsprechpartnerStandort? Standort { get; set; }
}
