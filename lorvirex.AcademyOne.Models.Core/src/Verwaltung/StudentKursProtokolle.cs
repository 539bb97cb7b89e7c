/*
 * Maps one log entry for a student course enrollment, linked to StudentKur by the required STUDID
 * and KURSKEY pair. Each entry holds a before and after value, a Sachbearbeiter string, an entry
 * date, a nullable kind and free text. Its identity is the separate StudentKursProtokollId, so one
 * enrollment can collect any number of entries.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

#nullable disable

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("StudentKursProtokolle")]
public partial class StudentKursProtokolle
{
    [Key]
    public int StudentKursProtokollId { get; set; }

    public int STUDID { get; set; }

    [Required]
    [StringLength(50)]
    public string KURSKEY { get; set; }

    public string Sachbearbeiter { get; set; }

    public DateTime? EintragDatum { get; set; }

    /// <summary>
    /// The before and after values are strings with no length limit.
    /// </summary>
    public string WertVorher { get; set; }

    public string WertNachher { get; set; }

    public int? ProtokollArt { get; set; }

    public string Sonstiges { get; set; }

    [ForeignKey("STUDID, KURSKEY")]
    [InverseProperty("StudentKursProtokolles")]
    public virtual StudentKur StudentKur { get; set; }
}
