/*
 * Entity holding one target value and one monthly revenue forecast for a TemplateStudiengang and a
 * Vertragsbeginn date.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("TemplateStudiengangPrognose")]
public partial class TemplateStudiengangPrognose
{
    [Key]
    public int zielId { get; set; }

    [Required]
    [StringLength(6)]
    public string STUDGANGKEY { get; set; } = null!;

    /// <summary>
    /// Non-nullable, so an unassigned value is DateTime.MinValue, which SQL Server datetime cannot
    /// store.
    /// </summary>
    public DateTime Vertragsbeginn { get; set; }

    public int Zielwert { get; set; }

    /// <summary>
    /// smallmoney holds about -214,748.3648 to 214,748.3647. Larger values fail when saved.
    /// </summary>
    [Column(TypeName = "smallmoney")]
    public decimal UmsatzprognoseMonat { get; set; }

    [ForeignKey("STUDGANGKEY")]
    [InverseProperty("TemplateStudiengangPrognoses")]
    public virtual TemplateStudiengang STUDGANGKEYNavigation { get; set; } = null!;
}
