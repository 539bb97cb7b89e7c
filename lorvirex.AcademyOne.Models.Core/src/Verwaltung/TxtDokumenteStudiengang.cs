/*
 * Maps the TxtDokumenteStudiengang table, which links a TxtDokumente row to a TemplateStudiengang
 * through the string key StudgangKey.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("TxtDokumenteStudiengang")]
[Index("Dokumente", Name = "TxtDokumenteStudiengang$FK_TxtDokumenteStudiengang-Dokumente_ON_TxtDokumente-ID")]
[Index("ID", Name = "TxtDokumenteStudiengang$ID")]
[Index("StudgangKey", Name = "TxtDokumenteStudiengang$TemplateStudiengangTxtDokumenteStudiengang")]
public class TxtDokumenteStudiengang
{
    [Key]
    public int ID { get; set; }

    /// <summary>
    /// Dokumente and StudgangKey are both nullable, so a row may be linked on one side only, and
    /// the matching navigation is then null.
    /// </summary>
    public int? Dokumente { get; set; }

    /// <summary>
    /// The 6-character limit sets the column length for keys written through this entity.
    /// </summary>
    [StringLength(6)]
    public string? StudgangKey { get; set; }

    [ForeignKey("Dokumente")]
    [InverseProperty("TxtDokumenteStudiengangs")]
    public virtual TxtDokumente DokumenteNavigation { get; set; }

    [ForeignKey("StudgangKey")]
    [InverseProperty("TxtDokumenteStudiengangs")]
    public virtual TemplateStudiengang StudgangKeyNavigation { get; set; }
}
