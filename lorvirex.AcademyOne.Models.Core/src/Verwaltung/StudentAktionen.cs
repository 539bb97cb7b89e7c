/*
 * Maps the StudentAktionen table. Each row ties one Aktionen entry to one StudentKur row,
 * identified by the pair Studid and Kurskey. Each row can also carry optional dates, a text value
 * and flags or counts about sent email and push messages.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("StudentAktionen")]
public class StudentAktionen
{
    [Key]
    public int ID { get; set; }

    public int Studid { get; set; }

    [Required]
    [StringLength(50)]
    public string Kurskey { get; set; } = null!;

    public int Aktion { get; set; }

    /// <summary>
    /// Precision(0) stores this timestamp and Beginn and Ende without fractional seconds, so any
    /// milliseconds set in code are lost.
    /// </summary>
    [Precision(0)]
    public DateTime? EintragDatum { get; set; }

    [Precision(0)]
    public DateTime? Beginn { get; set; }

    [Precision(0)]
    public DateTime? Ende { get; set; }

    public bool aktiv { get; set; }

    /// <summary>
    /// Unicode(false) maps Value to a non-Unicode text column.
    /// </summary>
    [Unicode(false)]
    public string? Value { get; set; }

    public int? MessageId { get; set; }

    public bool? EmailSent { get; set; }

    public bool? PushSent { get; set; }

    public int? PushDevices { get; set; }

    [ForeignKey("Aktion")]
    [InverseProperty("StudentAktionens")]
    public virtual Aktionen AktionNavigation { get; set; } = null!;

    /// <summary>
    /// This composite foreign key lists its columns in the same order as StudentKur's key, STUDID
    /// and then KURSKEY. Kurskey's 50-character limit matches KURSKEY, so any value accepted here
    /// fits the principal key.
    /// </summary>
    [ForeignKey("Studid, Kurskey")]
    [InverseProperty("StudentAktionens")]
    public virtual StudentKur StudentKur { get; set; } = null!;
}
