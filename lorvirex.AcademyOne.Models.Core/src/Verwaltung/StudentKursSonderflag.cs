/*
 * Maps a row that holds only its own ID and the STUDID plus KURSKEY pair pointing at StudentKur.
 * The pair index is not unique, so one enrollment can have duplicate rows.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("StudentKursSonderflag")]
[Index("STUDID", Name = "StudentKursSonderflag$STUDID")]
[Index("STUDID", "KURSKEY", Name = "StudentKursSonderflag$StudentKursStudentKursSonderflag")]
[Index("ID", Name = "StudentKursSonderflag$ID")]
public partial class StudentKursSonderflag
{
    [Key]
    public int ID { get; set; }

    public int STUDID { get; set; }

    [Required]
    [StringLength(50)]
    public string KURSKEY { get; set; }

    [ForeignKey("STUDID, KURSKEY")]
    [InverseProperty("StudentKursSonderflags")]
    public virtual StudentKur StudentKur { get; set; }
}
