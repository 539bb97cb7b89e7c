/*
 * Per-student entries for module lesson templates: each StudentKur gets at most one row per
 * ModulLehreinheitTemplate, keyed by STUDID, KURSKEY and ModulLehreinheitTemplateID, with dispatch
 * dates, an online flag and optional address and module links.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[PrimaryKey("STUDID", "KURSKEY", "ModulLehreinheitTemplateID")]
[Table("StudiumLHModul")]
public class StudiumLHModul
{
    [Key]
    public int STUDID { get; set; }

    [Key]
    [StringLength(50)]
    public string KURSKEY { get; set; } = null!;

    [Key]
    public Guid ModulLehreinheitTemplateID { get; set; }

    public Guid? ModulID { get; set; }

    /// <summary>
    /// No Precision attribute here, so the column keeps the provider's default datetime precision.
    /// </summary>
    public DateTime? Versanddatum { get; set; }

    /// <summary>
    /// Not nullable, so a new row starts as false unless set.
    /// </summary>
    public bool online { get; set; }

    public DateTime? verschicktDat { get; set; }

    public int? Adresse { get; set; }

    [ForeignKey("Adresse")]
    [InverseProperty("StudiumLHModuls")]
    public virtual Adresse? AdresseNavigation { get; set; }

    [ForeignKey("ModulID")]
    [InverseProperty("StudiumLHModuls")]
    public virtual Modul? Modul { get; set; }

    [ForeignKey("ModulLehreinheitTemplateID")]
    [InverseProperty("StudiumLHModuls")]
    public virtual ModulLehreinheitTemplate ModulLehreinheitTemplate { get; set; } = null!;

    [ForeignKey("STUDID, KURSKEY")]
    [InverseProperty("StudiumLHModuls")]
    public virtual StudentKur StudentKur { get; set; } = null!;
}
