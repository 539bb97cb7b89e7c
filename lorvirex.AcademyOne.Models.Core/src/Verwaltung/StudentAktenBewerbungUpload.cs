/*
 * Maps StudentAktenBewerbungUpload rows: file bytes with Dateiname, content type and upload date,
 * each belonging to one StudentAktenBewerbung.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("StudentAktenBewerbungUpload")]
public class StudentAktenBewerbungUpload
{
    [Key]
    public int StudentAktenBewerbungUploadId { get; set; }

    /// <summary>
    /// Like the PLZ rows, this carries the StudentAktenBewerbung key, which is the StudentAkten id.
    /// </summary>
    public int StudentAktenBewerbungId { get; set; }

    public string Dateiname { get; set; }

    public byte[] Upload { get; set; }

    public string ContentType { get; set; }

    public DateTime? UploadDatum { get; set; }

    /// <summary>
    /// StudentVoraussetzungId has no navigation or ForeignKey in this class, so nothing here links
    /// it to another entity.
    /// </summary>
    public int? StudentVoraussetzungId { get; set; }

    public bool? FreigabeMatching { get; set; }

    // navigation properties:

    [ForeignKey(nameof(StudentAktenBewerbungId))]
    [InverseProperty(nameof(StudentAktenBewerbung.StudentAktenBewerbungUploads))]
    public virtual StudentAktenBewerbung StudentAktenBewerbung { get; set; } = null!;
}
