/*
 * Maps the Urlaubssemester table of date ranges with a remark. Each row is tied to a StudentKur
 * row through the composite foreign key of STUDID and KURSKEY.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("Urlaubssemester")]
public class Urlaubssemester
{
    [Key]
    public int UrlaubssemesterId { get; set; }

    /// <summary>
    /// Stored as SQL date, so any time-of-day part is dropped.
    /// </summary>
    [Column(TypeName = "date")]
    public DateTime? Von { get; set; }

    [Column(TypeName = "date")]
    public DateTime? Bis { get; set; }

    public string Anmerkung { get; set; }

    public int? STUDID { get; set; }

    [StringLength(50)]
    public string KURSKEY { get; set; }

    [ForeignKey("STUDID, KURSKEY")]
    [InverseProperty("Urlaubssemesters")]
    public virtual StudentKur StudentKur { get; set; }
}
