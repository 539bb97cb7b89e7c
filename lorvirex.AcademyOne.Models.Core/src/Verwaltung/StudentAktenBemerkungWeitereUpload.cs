/*
 * Maps StudentAktenBemerkungWeitereUpload rows, any number of file attachments per
 * StudentAktenBemerkung.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

/// <summary>
/// There is no Table attribute, so the table name follows EF Core convention: the DbSet property
/// name if the context exposes one, otherwise the class name.
/// </summary>
public class StudentAktenBemerkungWeitereUpload
{
    [Key]
    public int StudentAktenBemerkungWeitereUploadId { get; set; }

    public int StudentAktenBemerkungId { get; set; }

    public string FileName { get; set; }

    public byte[] Upload { get; set; }

    // navigation properties:

    [ForeignKey(nameof(StudentAktenBemerkungId))]
    [InverseProperty(nameof(StudentAktenBemerkung.StudentAktenBemerkungWeitereUploads))]
    public virtual StudentAktenBemerkung StudentAktenBemerkung { get; set; } = null!;
}
