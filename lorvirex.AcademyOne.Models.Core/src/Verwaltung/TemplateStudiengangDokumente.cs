/*
 * Entity for one document attached to a TemplateStudiengang. The two Index attributes create named
 * indexes on DokumentenTyp and STUDGANGKEY. Required links go to DokumentenPoolTypen and
 * TemplateStudiengang; optional links go to a templ_LH and a Zulassungswege.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("TemplateStudiengangDokumente")]
[Index("DokumentenTyp", Name = "TemplateStudiengangDokumente$FK1_TemplateStudiengangDokumente_DokumentenPoolTypen")]
[Index("STUDGANGKEY", Name = "TemplateStudiengangDokumente$FK1_TemplateStudiengangDokumente_TemplateStudiengang")]
public partial class TemplateStudiengangDokumente
{
    [Key]
    public int DokId { get; set; }

    [Required]
    [StringLength(6)]
    public string STUDGANGKEY { get; set; } = null!;

    /// <summary>
    /// DokumentenTyp is a non-nullable int, so every row must point at an existing
    /// DokumentenPoolTypen row.
    /// </summary>
    public int DokumentenTyp { get; set; }

    /// <summary>
    /// Datei and Titel are both required and capped at 255 characters. A longer value fails
    /// validation or fails on save.
    /// </summary>
    [Required]
    [StringLength(255)]
    public string Datei { get; set; } = null!;

    [Required]
    [StringLength(255)]
    public string Titel { get; set; } = null!;

    public bool? Anmeldung { get; set; }

    /// <summary>
    /// MonatVon is a plain int, so it defaults to 0 when never set.
    /// </summary>
    public int MonatVon { get; set; }

    /// <summary>
    /// This is the foreign key for LehreinheitTemplate, which points to templ_LH. When it is null,
    /// the document belongs to no such template.
    /// </summary>
    public int? LehreinheitTemplateID { get; set; }

    public bool? OnlineAnmeldung { get; set; }

    public int? ZulassungswegId { get; set; }

    public bool? Lernblitz { get; set; }

    /// <summary>
    /// Capped at 100 characters and nullable independently of the Lernblitz flag.
    /// </summary>
    [StringLength(100)]
    public string? LernblitzKey { get; set; }

    /// <summary>
    /// Stored as a bare int? with no navigation in this class, so nothing here enforces a matching
    /// variant.
    /// </summary>
    public int? StudiengangVariante { get; set; }

    [ForeignKey("DokumentenTyp")]
    [InverseProperty("TemplateStudiengangDokumentes")]
    public virtual DokumentenPoolTypen DokumentenTypNavigation { get; set; } = null!;

    /// <summary>
    /// Optional relationship. The InverseProperty name must match the collection declared on
    /// templ_LH.
    /// </summary>
    [ForeignKey("LehreinheitTemplateID")]
    [InverseProperty("TemplateStudiengangDokumentes")]
    public virtual templ_LH? LehreinheitTemplate { get; set; }

    [ForeignKey("STUDGANGKEY")]
    [InverseProperty("TemplateStudiengangDokumentes")]
    public virtual TemplateStudiengang STUDGANGKEYNavigation { get; set; } = null!;

    /// <summary>
    /// Optional link to Zulassungswege through the nullable ZulassungswegId.
    /// </summary>
    [ForeignKey("ZulassungswegId")]
    [InverseProperty("TemplateStudiengangDokumentes")]
    public virtual Zulassungswege? Zulassungsweg { get; set; }
}
