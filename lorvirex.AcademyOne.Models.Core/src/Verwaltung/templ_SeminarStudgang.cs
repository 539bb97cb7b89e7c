/*
 * Assigns a Seminar to a TemplateStudiengang with a month and optional day; the
 * TemplateStudiengang key is required, the seminar optional.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("templ_SeminarStudgang")]
[Index("ID", Name = "templ_SeminarStudgang$ID")]
[Index("Seminar", Name = "templ_SeminarStudgang$Seminartempl_SeminarStudgang")]
[Index("STUDGANGKEY", Name = "templ_SeminarStudgang$TemplateStudiengangtempl_SeminarStudgang")]
public class templ_SeminarStudgang
{
    [Key]
    public int ID { get; set; }

    public int? Seminar { get; set; }

    [Required]
    [StringLength(6)]
    public string STUDGANGKEY { get; set; } = null!;

    /// <summary>
    /// Non-nullable short, so a missing month becomes 0.
    /// </summary>
    public short Monat { get; set; }

    public int? Tag { get; set; }

    /// <summary>
    /// Plain nullable id with no navigation or index, so this mapping enforces no relationship to
    /// templ_LH.
    /// </summary>
    public int? templ_LHID { get; set; }

    [ForeignKey("STUDGANGKEY")]
    [InverseProperty("templ_SeminarStudgangs")]
    public virtual TemplateStudiengang STUDGANGKEYNavigation { get; set; } = null!;

    [ForeignKey("Seminar")]
    [InverseProperty("templ_SeminarStudgangs")]
    public virtual Seminar SeminarNavigation { get; set; }
}
