/*
 * Stores one attempt at a StudiumLZModule, with attempt number, optional grade, entry date and
 * seminar references. IDVersuch is its own key, so any number of attempts can belong to the same
 * module row, which is found through STUDID, KURSKEY and ModulLZDetailID.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("StudiumLZModuleVersuche")]
public class StudiumLZModuleVersuche
{
    [Key]
    public int IDVersuch { get; set; }

    public int STUDID { get; set; }

    [Required]
    [StringLength(50)]
    public string KURSKEY { get; set; } = null!;

    public int ModulLZDetailID { get; set; }

    public int Versuch { get; set; }

    public double? Note { get; set; }

    public DateTime DatumEintrag { get; set; }

    [StringLength(500)]
    public string? SeminarInfos { get; set; }

    /// <summary>
    /// SeminarEinheitId and SeminarEinheitDetailId have no navigation mapped here.
    /// </summary>
    public int? SeminarEinheitId { get; set; }

    public int? SeminarEinheitDetailId { get; set; }

    public int? StudentSeminarId { get; set; }

    [ForeignKey("StudentSeminarId")]
    [InverseProperty("StudiumLZModuleVersuches")]
    public virtual StudentSeminar? StudentSeminar { get; set; }

    /// <summary>
    /// The three columns follow the key order declared on StudiumLZModule.
    /// </summary>
    [ForeignKey("STUDID, KURSKEY, ModulLZDetailID")]
    [InverseProperty("StudiumLZModuleVersuches")]
    public virtual StudiumLZModule StudiumLZModule { get; set; } = null!;
}
