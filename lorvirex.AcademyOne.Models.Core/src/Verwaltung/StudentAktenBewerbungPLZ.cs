/*
 * Maps StudentAktenBewerbungPLZ rows, each a required PLZ of at most 50 characters with an
 * optional Bemerkung and Umkreis, attached to one StudentAktenBewerbung.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("StudentAktenBewerbungPLZ")]
public class StudentAktenBewerbungPLZ
{
    [Key]
    public int StudentAktenBewerbungPLZId { get; set; }

    /// <summary>
    /// Holds the StudentAktenBewerbung key, which equals a StudentAkten id: rows for StudentAkten
    /// 42 carry 42 here.
    /// </summary>
    public int StudentAktenBewerbungId { get; set; }

    [Required]
    [StringLength(50)]
    public string PLZ { get; set; }

    public string Bemerkung { get; set; }

    public int? Umkreis { get; set; }

    // navigation properties:

    [ForeignKey(nameof(StudentAktenBewerbungId))]
    [InverseProperty(nameof(StudentAktenBewerbung.StudentAktenBewerbungPLZs))]
    public virtual StudentAktenBewerbung StudentAktenBewerbung { get; set; } = null!;
}
