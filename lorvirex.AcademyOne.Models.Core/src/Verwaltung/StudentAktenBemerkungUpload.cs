/*
 * Maps StudentAktenBemerkungUpload: file bytes, name and content type attached one-to-one to a
 * StudentAktenBemerkung.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("StudentAktenBemerkungUpload")]
public class StudentAktenBemerkungUpload
{
    /// <summary>
    /// Because the key is also the foreign key, EF Core does not generate it. It takes the id of
    /// the StudentAktenBemerkung, set directly or through the navigation.
    /// </summary>
    [Key]
    public int StudentAktenBemerkungId { get; set; }

    public byte[] Upload { get; set; }

    public string FileName { get; set; }

    public string ContentType { get; set; }

    // navigation properties:

    [ForeignKey(nameof(StudentAktenBemerkungId))]
    [InverseProperty(nameof(StudentAktenBemerkung.StudentAktenBemerkungUpload))]
    public virtual StudentAktenBemerkung StudentAktenBemerkung { get; set; } = null!;
}
