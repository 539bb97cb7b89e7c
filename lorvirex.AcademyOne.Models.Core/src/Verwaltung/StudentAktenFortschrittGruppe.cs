/*
 * Maps StudentAktenFortschrittGruppe rows, each holding a nullable Fortschritt value for a
 * StudentAkten row and a VoraussetzungenGruppe.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("StudentAktenFortschrittGruppe")]
public class StudentAktenFortschrittGruppe
{
    [Key]
    public int StudentAktenFortschrittGruppeId { get; set; }

    /// <summary>
    /// Both ids are non-nullable, so both relationships are required and each row needs an existing
    /// StudentAkten and VoraussetzungenGruppe.
    /// </summary>
    public int StudentAktenId { get; set; }

    public int GruppeId { get; set; }

    public int? Fortschritt { get; set; }

    // navigation properties:

    [ForeignKey(nameof(GruppeId))]
    [InverseProperty(nameof(VoraussetzungenGruppe.StudentAktenFortschrittGruppes))]
    public virtual VoraussetzungenGruppe Gruppe { get; set; } = null!;

    [ForeignKey(nameof(StudentAktenId))]
    [InverseProperty(nameof(StudentAkten.StudentAktenFortschrittGruppes))]
    public virtual StudentAkten StudentAkten { get; set; } = null!;
}
