/*
 * Maps StudentAktenBewerbung, an optional one-to-one extension of a StudentAkten row that shares
 * its id. It has an optional StudentAktenPraxisbetrieb and collections of StudentAktenBewerbungPLZ
 * and StudentAktenBewerbungUpload rows.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("StudentAktenBewerbung")]
public class StudentAktenBewerbung
{
    /// <summary>
    /// This is key and foreign key at once, so EF Core doesn't generate it. It must be the id of an
    /// existing StudentAkten row: StudentAkten 42 gets Bewerbung 42.
    /// </summary>
    [Key]
    public int StudentAkteId { get; set; }

    public bool? Deutschlandweit { get; set; }

    /// <summary>
    /// Nullable, so the Praxisbetrieb relationship is optional.
    /// </summary>
    public int? PraxisbetriebId { get; set; }

    public string Bildungsabschluss { get; set; }

    public string Berufserfahrung { get; set; }

    public string Bemerkung { get; set; }

    // navigation properties:

    [ForeignKey(nameof(PraxisbetriebId))]
    [InverseProperty(nameof(StudentAktenPraxisbetrieb.StudentAktenBewerbungs))]
    public virtual StudentAktenPraxisbetrieb Praxisbetrieb { get; set; }

    [ForeignKey(nameof(StudentAkteId))]
    [InverseProperty(nameof(StudentAkten.StudentAktenBewerbung))]
    public virtual StudentAkten StudentAkte { get; set; } = null!;

    [InverseProperty(nameof(StudentAktenBewerbungPLZ.StudentAktenBewerbung))]
    public virtual ICollection<StudentAktenBewerbungPLZ> StudentAktenBewerbungPLZs { get; set; } = new List<StudentAktenBewerbungPLZ>();

    [InverseProperty(nameof(StudentAktenBewerbungUpload.StudentAktenBewerbung))]
    public virtual ICollection<StudentAktenBewerbungUpload> StudentAktenBewerbungUploads { get; set; } = new List<StudentAktenBewerbungUpload>();
}
