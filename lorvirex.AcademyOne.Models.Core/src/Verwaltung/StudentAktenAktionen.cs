/*
 * Maps StudentAktenAktionen rows, each linking an optional StudentAkten and an optional Aktionen
 * entry with an Eintragsdatum, a free-text Value and an EMailSent flag.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("StudentAktenAktionen")]
public class StudentAktenAktionen
{
    [Key]
    public int ID { get; set; }

    /// <summary>
    /// Both foreign keys are nullable, so a row can be saved with no StudentAkten or no Aktionen;
    /// the matching navigation is then null.
    /// </summary>
    public int? StudentAkteId { get; set; }

    public int? AktionId { get; set; }

    public DateTime? Eintragsdatum { get; set; }

    public string Value { get; set; }

    public bool? EMailSent { get; set; }

    // navigation properties:

    [ForeignKey(nameof(AktionId))]
    [InverseProperty(nameof(Aktionen.StudentAktenAktionens))]
    public virtual Aktionen? Aktion { get; set; }

    [ForeignKey(nameof(StudentAkteId))]
    [InverseProperty(nameof(StudentAkten.StudentAktenAktionens))]
    public virtual StudentAkten? StudentAkte { get; set; }
}
