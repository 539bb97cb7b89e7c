/*
 * Maps StudentAktenBPKontaktBewerberMatch rows. They are laid out like
 * StudentAktenBPBewerberMatch, but point through BPKontaktId to a BildungspartnerKontakte entry
 * instead of a Bildungspartner.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("StudentAktenBPKontaktBewerberMatch")]
public class StudentAktenBPKontaktBewerberMatch
{
    [Key]
    public int StudentAktenBPKontaktBewerberMatchId { get; set; }

    public int? BPKontaktId { get; set; }

    public int? StudentAkteId { get; set; }

    public DateTime Versanddatum { get; set; }

    public int StatusId { get; set; }

    [StringLength(255)]
    public string Sachbearbeiter { get; set; }

    /// <summary>
    /// BildungspartnerKontaktBewerberSucheId has no navigation or ForeignKey in this class, so
    /// nothing here ties it to another entity.
    /// </summary>
    public int? BildungspartnerKontaktBewerberSucheId { get; set; }

    // navigation properties:

    [ForeignKey(nameof(BPKontaktId))]
    [InverseProperty(nameof(BildungspartnerKontakte.StudentAktenBPKontaktBewerberMatches))]
    public virtual BildungspartnerKontakte BPKontakt { get; set; }

    [ForeignKey(nameof(StudentAkteId))]
    [InverseProperty(nameof(StudentAkten.StudentAktenBPKontaktBewerberMatches))]
    public virtual StudentAkten StudentAkte { get; set; } = null!;
}
