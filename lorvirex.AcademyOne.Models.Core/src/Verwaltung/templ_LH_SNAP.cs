/*
 * Snapshot of a templ_LH row taken for a course key at a point in time, repeating its fields with
 * tighter length limits and no navigations.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

/// <summary>
/// The key combines all three columns, so one template and course can have many snapshots, one per
/// timestamp.
/// </summary>
[PrimaryKey("templ_LHID", "KURSKEY", "TimeStamp")]
[Table("templ_LH_SNAP")]
[Index("KURSKEY", Name = "templ_LH_SNAP$KURSKEY")]
[Index("templ_LHID", Name = "templ_LH_SNAP$LHID")]
[Index("TimeStamp", Name = "templ_LH_SNAP$TimeStamp")]
public class templ_LH_SNAP
{
    [Key]
    public int templ_LHID { get; set; }

    [Key]
    [StringLength(12)]
    public string KURSKEY { get; set; } = null!;

    [Key]
    [Precision(0)]
    public DateTime TimeStamp { get; set; }

    [Required]
    [StringLength(6)]
    public string STUDGANGKEY { get; set; } = null!;

    [Required]
    [StringLength(100)]
    public string Bez { get; set; } = null!;

    [Required]
    [StringLength(1)]
    public string LehrformID { get; set; } = null!;

    [StringLength(50)]
    public string Druckvorstufe { get; set; }

    public short Monat { get; set; }

    public int? Tag { get; set; }

    public bool? Aktuell { get; set; }

    public bool? Deleted { get; set; }

    [StringLength(255)]
    public string Druckvorstufe_Pfad { get; set; }
}
