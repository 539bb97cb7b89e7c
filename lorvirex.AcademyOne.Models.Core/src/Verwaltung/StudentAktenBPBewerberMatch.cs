/*
 * Maps StudentAktenBPBewerberMatch rows, each relating a StudentAkten row to a Bildungspartner,
 * with Versanddatum, StatusId, Sachbearbeiter and a search id.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("StudentAktenBPBewerberMatch")]
public class StudentAktenBPBewerberMatch
{
    [Key]
    public int StudentAktenBPBewerberMatchId { get; set; }

    public int? BPID { get; set; }

    public int? StudentAkteId { get; set; }

    /// <summary>
    /// Versanddatum and StatusId are non-nullable, so a new row saves DateTime.MinValue and 0
    /// unless they are set.
    /// </summary>
    public DateTime Versanddatum { get; set; }

    public int StatusId { get; set; }

    [StringLength(255)]
    public string Sachbearbeiter { get; set; }

    public int? BildungspartnerBewerberSucheId { get; set; }

    // navigation properties:

    [ForeignKey(nameof(BPID))]
    [InverseProperty(nameof(Bildungspartner.StudentAktenBPBewerberMatches))]
    public virtual Bildungspartner BP { get; set; }

    [ForeignKey(nameof(StudentAkteId))]
    [InverseProperty(nameof(StudentAkten.StudentAktenBPBewerberMatches))]
    public virtual StudentAkten StudentAkte { get; set; } = null!;
}
