/*
 * Maps a reservation by first name, last name and birth date for a course key, with an entry date.
 * It has no foreign key or navigation, so the model does not tie KursKey to any course or
 * enrollment.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("StudentReservierung")]
[Index("ID", Name = "StudentReservierung$ID")]
public partial class StudentReservierung
{
    [Key]
    public int ID { get; set; }

    [StringLength(255)]
    public string Vorname { get; set; }

    [StringLength(255)]
    public string Nachname { get; set; }

    [Precision(0)]
    public DateTime? Geburtstag { get; set; }

    [StringLength(50)]
    public string KursKey { get; set; }

    [Precision(0)]
    public DateTime? EintragDatum { get; set; }
}
