/*
 * Maps the grade row of a student course enrollment. STUDID plus KURSKEY is both its primary key
 * and its foreign key to StudentKur, so each enrollment has at most one grade row; the unique
 * index on the same pair repeats that rule. Besides the grade it holds several nullable dates
 * stored without fractional seconds.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("StudentKursNote")]
[Index("STUDID", Name = "StudentKursNote$STUDID")]
[Index("STUDID", "KURSKEY", Name = "StudentKursNote$StudentKursStudentKursNote", IsUnique = true)]
[PrimaryKey("STUDID", "KURSKEY")]
public partial class StudentKursNote
{
    /// <summary>
    /// Both properties carry Key, and the class-level PrimaryKey attribute fixes the key order as
    /// STUDID, then KURSKEY.
    /// </summary>
    [Key]
    public int STUDID { get; set; }

    [Key]
    [StringLength(50)]
    public string KURSKEY { get; set; }

    /// <summary>
    /// Note is a float while ModulNote is a double, so copying a value from one to the other
    /// changes its precision.
    /// </summary>
    public float? Note { get; set; }

    [Precision(0)]
    public DateTime? Datum { get; set; }

    public bool? manuell { get; set; }

    [Precision(0)]
    public DateTime? PruefDatum { get; set; }

    [Precision(0)]
    public DateTime? PrintDiplom { get; set; }

    [Precision(0)]
    public DateTime? PrintZeugnis { get; set; }

    [Precision(0)]
    public DateTime? PrintAbschluss { get; set; }

    [Precision(0)]
    public DateTime? PrintZertifikat { get; set; }

    [Precision(0)]
    public DateTime? PrintLizenz { get; set; }

    [Precision(0)]
    public DateTime? Abschiedsanschreiben { get; set; }

    public double? ModulNote { get; set; }

    /// <summary>
    /// The inverse property is singular because the key is shared, which makes this relation
    /// one-to-one rather than a collection.
    /// </summary>
    [ForeignKey("STUDID, KURSKEY")]
    [InverseProperty("StudentKursNote")]
    public virtual StudentKur StudentKur { get; set; }
}
