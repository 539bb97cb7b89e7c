/*
 * Links a Bildungspartner to one StudentKur row, identified by the composite STUDID and KURSKEY
 * pair, and carries two optional flags. BildungspartnerKontaktAzubi rows refer back to each row
 * through BildungspartnerKontaktAzubis.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Index("BPID", Name = "BildungspartnerStudentKurs$BPID")]
[Index("BPID", Name = "BildungspartnerStudentKurs$BildungspartnerBildungspartnerStudentKurs")]
[Index("KURSKEY", Name = "BildungspartnerStudentKurs$BildungspartnerStudentKursKURSKEY")]
[Index("STUDID", Name = "BildungspartnerStudentKurs$STUDID")]
[Index("STUDID", "KURSKEY", Name = "BildungspartnerStudentKurs$StudentKursBildungspartnerStudentKurs")]
public partial class BildungspartnerStudentKur
{
    [Key]
    public int BPSKID { get; set; }

    public int STUDID { get; set; }

    /// <summary>
    /// Required and non-nullable because it is half of the foreign key to StudentKur. A value
    /// longer than 50 characters fails validation.
    /// </summary>
    [Required]
    [StringLength(50)]
    public string KURSKEY { get; set; } = null!;

    public int BPID { get; set; }

    public bool? Gesperrt { get; set; }

    public bool? BPZugangBeiStatusPassiv { get; set; }

    [ForeignKey("BPID")]
    [InverseProperty("BildungspartnerStudentKurs")]
    public virtual Bildungspartner BP { get; set; } = null!;

    /// <summary>
    /// The composite key lists STUDID first, then KURSKEY. EF Core pairs these with StudentKur's
    /// key properties in that order, so the order must match the principal key.
    /// </summary>
    [ForeignKey("STUDID, KURSKEY")]
    [InverseProperty("BildungspartnerStudentKurs")]
    public virtual StudentKur StudentKur { get; set; } = null!;

    [InverseProperty("BPStudentKursNavigation")]
    public virtual ICollection<BildungspartnerKontaktAzubi> BildungspartnerKontaktAzubis { get; set; } = new List<BildungspartnerKontaktAzubi>();
}
