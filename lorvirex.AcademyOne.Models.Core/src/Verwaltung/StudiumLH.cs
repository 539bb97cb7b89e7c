/*
 * Records one StudentKur's entry for a KursrichtlinieLH item, with dispatch dates, an online flag
 * and an optional delivery address. The composite key STUDID, KURSKEY, KRLHID allows at most one
 * row per student course and item.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

/// <summary>
/// The PrimaryKey attribute fixes the order of the key columns, which the Key attributes alone do
/// not give.
/// </summary>
[PrimaryKey("STUDID", "KURSKEY", "KRLHID")]
[Table("StudiumLH")]
[Index("Adresse", Name = "StudiumLH$AdresseStudiumLH")]
[Index("KRLHID", Name = "StudiumLH$KURSID")]
[Index("KURSKEY", Name = "StudiumLH$KURSKEY")]
[Index("KRLHID", Name = "StudiumLH$KursrichtlinieLHStudiumLH")]
[Index("STUDID", Name = "StudiumLH$STUDID")]
[Index("STUDID", "KURSKEY", Name = "StudiumLH$StudentKursStudiumLH")]
public class StudiumLH
{
    [Key]
    public int STUDID { get; set; }

    [Key]
    [StringLength(50)]
    public string KURSKEY { get; set; } = null!;

    [Key]
    public int KRLHID { get; set; }

    /// <summary>
    /// Precision 0 stores the time without fractional seconds.
    /// </summary>
    [Precision(0)]
    public DateTime? Versanddatum { get; set; }

    public bool? online { get; set; }

    [Precision(0)]
    public DateTime? verschicktDat { get; set; }

    public int? Adresse { get; set; }

    [ForeignKey("Adresse")]
    [InverseProperty("StudiumLHs")]
    public virtual Adresse? AdresseNavigation { get; set; }

    [ForeignKey("KRLHID")]
    [InverseProperty("StudiumLHs")]
    public virtual KursrichtlinieLH KRLH { get; set; } = null!;

    [ForeignKey("STUDID, KURSKEY")]
    [InverseProperty("StudiumLHs")]
    public virtual StudentKur StudentKur { get; set; } = null!;
}
