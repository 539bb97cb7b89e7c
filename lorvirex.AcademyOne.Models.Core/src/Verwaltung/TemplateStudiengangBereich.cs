/*
 * Maps table TemplateStudiengangBereich, keyed by int id, which TemplateStudiengang rows reference
 * through their nullable Bereich column. It optionally links to one InstitutBank through
 * BereichBankID and is the principal end of three collections. Apart from that it holds strings
 * with per-column length limits and flags, without logic.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("TemplateStudiengangBereich")]
[Index("Bereich", Name = "TemplateStudiengangBereich$Bereich")]
[Index("id", Name = "TemplateStudiengangBereich$id", IsUnique = true)]
public class TemplateStudiengangBereich
{
    [Key]
    public int id { get; set; }

    [StringLength(50)]
    public string? Bereich { get; set; }

    public int Institut { get; set; }

    public bool Aktuell { get; set; }

    /// <summary>
    /// EMail is a required column. null! only silences the compiler, so a new instance holds null
    /// until EMail is set.
    /// </summary>
    [StringLength(255)]
    public string EMail { get; set; } = null!;

    [StringLength(255)]
    public string? Titel { get; set; }

    [StringLength(50)]
    public string? KurzTitel { get; set; }

    public int? A1InteressentBereichId { get; set; }

    public string? EmailTemplateFile { get; set; }

    public int? BereichBankID { get; set; }

    [StringLength(500)]
    public string? BewerberAnschreibenFilePath { get; set; }

    [StringLength(500)]
    public string? BildungsPartnerAnschreibenFilePath { get; set; }

    public bool AvailableForBildungspartner { get; set; }

    [StringLength(500)]
    public string? DMSMasterTemplatePdfPath { get; set; }

    [StringLength(100)]
    public string? GlaeubigerId { get; set; }

    /// <summary>
    /// BereichBankUB has no navigation, unlike BereichBankID, so EF Core relates it to no table.
    /// </summary>
    public int? BereichBankUB { get; set; }

    [StringLength(255)]
    public string? BaseUrl { get; set; }

    [StringLength(20)]
    public string? Farbe { get; set; }

    [InverseProperty("Fachbereich")]
    public virtual ICollection<Bildungspartner> Bildungspartners { get; set; } = new List<Bildungspartner>();

    [ForeignKey("BereichBankID")]
    [InverseProperty("TemplateStudiengangBereiches")]
    public virtual InstitutBank? BereichBank { get; set; }

    [InverseProperty("BereichNavigation")]
    public virtual ICollection<TemplateStudiengang> TemplateStudiengangs { get; set; } = new List<TemplateStudiengang>();

    /// <summary>
    /// The string Bereich names the navigation on TxtDokumenteFachbereich, not this class's own
    /// Bereich text column.
    /// </summary>
    [InverseProperty("Bereich")]
    public virtual ICollection<TxtDokumenteFachbereich> TxtDokumenteFachbereiches { get; set; } = new List<TxtDokumenteFachbereich>();
}
