/*
 * Maps a reservation for one SeminarEinheit, which is required. The link to a student enrollment
 * through STUDID plus KURSKEY is optional, because both columns are nullable. Alongside the
 * contact fields it records whether and when an e-mail was sent, an expiry date and a Guid key.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("StudentSeminarReservierung")]
public partial class StudentSeminarReservierung
{
    [Key]
    public int StudentSeminarReservierungId { get; set; }

    public int? STUDID { get; set; }

    [StringLength(50)]
    public string KURSKEY { get; set; }

    public int? Anrede { get; set; }

    public string Name { get; set; }

    public string EMail { get; set; }

    public DateTime? Datum { get; set; }

    public int SeminarEinheitId { get; set; }

    public bool EMailVersendet { get; set; }

    public DateTime? VersandDatum { get; set; }

    public DateTime? AblaufDatum { get; set; }

    /// <summary>
    /// A nullable Guid; nothing in this mapping makes it unique.
    /// </summary>
    public Guid? ReservierungsKey { get; set; }

    [ForeignKey("Anrede")]
    [InverseProperty("StudentSeminarReservierungs")]
    public virtual lst_Anrede AnredeNavigation { get; set; }

    [ForeignKey("SeminarEinheitId")]
    [InverseProperty("StudentSeminarReservierungs")]
    public virtual SeminarEinheit SeminarEinheit { get; set; }

    /// <summary>
    /// If either STUDID or KURSKEY is null, the composite foreign key is incomplete and the
    /// reservation has no StudentKur.
    /// </summary>
    [ForeignKey("STUDID, KURSKEY")]
    [InverseProperty("StudentSeminarReservierungs")]
    public virtual StudentKur StudentKur { get; set; }
}
