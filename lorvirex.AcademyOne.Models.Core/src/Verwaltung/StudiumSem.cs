/*
 * Assigns a student course to a seminar, linking a StudiumSem row to KursrichtlinieSem, a Seminar
 * template, a StudentSeminar and a TeilnehmerModule, with cancellation and confirmation flags. ID
 * is a surrogate key and every other column is nullable, so any of these links may be absent and
 * several rows may share a student course.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("StudiumSem")]
[Index("ID", Name = "StudiumSem$ID")]
[Index("KRSEMID", Name = "StudiumSem$KURSID")]
[Index("KRSEMID", Name = "StudiumSem$KursrichtlinieSemStudiumSem")]
[Index("STUDID", Name = "StudiumSem$STUDID")]
[Index("STUDID", "KURSKEY", Name = "StudiumSem$StudentKursStudiumSem")]
[Index("StudentSeminarID", Name = "StudiumSem$StudentSeminarID")]
[Index("StudentSeminarID", Name = "StudiumSem$StudentSeminarStudiumSem")]
public class StudiumSem
{
    [Key]
    public int ID { get; set; }

    /// <summary>
    /// STUDID and KURSKEY together form the foreign key to StudentKur; both are nullable, so the
    /// link is optional, unlike the required StudentKur links in StudiumLH, StudiumLHModul,
    /// StudiumDokumente and StudiumLZModule.
    /// </summary>
    public int? STUDID { get; set; }

    [StringLength(50)]
    public string? KURSKEY { get; set; }

    public int? KRSEMID { get; set; }

    public int? StudentSeminarID { get; set; }

    public bool? abgesagt { get; set; }

    public int? Alternative { get; set; }

    public bool? bestaetigt { get; set; }

    public int? SeminarTemplateID { get; set; }

    public Guid? TeilnehmerModulId { get; set; }

    [ForeignKey("KRSEMID")]
    [InverseProperty("StudiumSems")]
    public virtual KursrichtlinieSem? KRSEM { get; set; }

    [ForeignKey("SeminarTemplateID")]
    [InverseProperty("StudiumSems")]
    public virtual Seminar? SeminarTemplate { get; set; }

    [ForeignKey("STUDID, KURSKEY")]
    [InverseProperty("StudiumSems")]
    public virtual StudentKur? StudentKur { get; set; }

    [ForeignKey("StudentSeminarID")]
    [InverseProperty("StudiumSems")]
    public virtual StudentSeminar? StudentSeminar { get; set; }

    [ForeignKey("TeilnehmerModulId")]
    [InverseProperty("StudiumSems")]
    public virtual TeilnehmerModule? TeilnehmerModul { get; set; }
}
