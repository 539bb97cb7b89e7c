/*
 * Records one document shown to a student in a course, with its file, title, validity window and
 * playback data, for the StudiumDokumente table. Every row belongs to a StudentKur through the
 * composite STUDID and KURSKEY pair and to a DokumentenPoolTypen entry. Links to a lesson, module,
 * module lesson template, course document or module document are optional because their keys are
 * nullable.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("StudiumDokumente")]
public class StudiumDokumente
{
    public int STUDID { get; set; }

    [Required]
    [StringLength(50)]
    public string KURSKEY { get; set; } = null!;

    /// <summary>
    /// The primary key is this surrogate number, not the STUDID and KURSKEY pair, so one student
    /// course can hold many documents.
    /// </summary>
    [Key]
    public int StudiumDokumentID { get; set; }

    public int? LHID { get; set; }

    public Guid? ModulLehreinheitTemplateID { get; set; }

    public bool OCVisible { get; set; }

    public int DokumentenTyp { get; set; }

    [Required]
    [StringLength(255)]
    public string Datei { get; set; } = null!;

    [Required]
    [StringLength(255)]
    public string Titel { get; set; } = null!;

    public DateTime DatumVon { get; set; }

    public DateTime DatumBis { get; set; }

    public int? KursDokID { get; set; }

    public int? ModulDokID { get; set; }

    public Guid? ModulId { get; set; }

    public bool? Lernblitz { get; set; }

    [StringLength(100)]
    public string? LernblitzKey { get; set; }

    public TimeSpan? DokumentPosition { get; set; }

    public TimeSpan? Dauer { get; set; }

    public bool? Betrachtet { get; set; }

    [StringLength(255)]
    public string? TitelEnglisch { get; set; }

    /// <summary>
    /// Named DokumentenTypNavigation because DokumentenTyp already holds the integer foreign key.
    /// </summary>
    [ForeignKey("DokumentenTyp")]
    [InverseProperty("StudiumDokumentes")]
    public virtual DokumentenPoolTypen DokumentenTypNavigation { get; set; } = null!;

    [ForeignKey("KursDokID")]
    [InverseProperty("StudiumDokumentes")]
    public virtual KursDokumente? KursDok { get; set; }

    [ForeignKey("LHID")]
    [InverseProperty("StudiumDokumentes")]
    public virtual LH? LH { get; set; }

    [ForeignKey("ModulId")]
    [InverseProperty("StudiumDokumentes")]
    public virtual Modul? Modul { get; set; }

    [ForeignKey("ModulDokID")]
    [InverseProperty("StudiumDokumentes")]
    public virtual ModulDokumente? ModulDok { get; set; }

    [ForeignKey("ModulLehreinheitTemplateID")]
    [InverseProperty("StudiumDokumentes")]
    public virtual ModulLehreinheitTemplate? ModulLehreinheitTemplate { get; set; }

    /// <summary>
    /// The two columns are listed in the order of the StudentKur key they reference; both are
    /// non-nullable, so this link is required.
    /// </summary>
    [ForeignKey("STUDID, KURSKEY")]
    [InverseProperty("StudiumDokumentes")]
    public virtual StudentKur StudentKur { get; set; } = null!;
}
