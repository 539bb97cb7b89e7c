/*
 * Maps one uploaded file for a StudentVoraussetzungen entry: raw bytes with a file name and
 * content type, an optional status and a collection of signature boxes. With no Table attribute,
 * the table name follows Entity Framework Core conventions.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

public partial class StudentVoraussetzungenUpload
{
    [Key]
    public int StudentVoraussetzungenUploadId { get; set; }

    public int StudentVoraussetzungId { get; set; }

    /// <summary>
    /// Upload is neither required nor length-limited, so a row can be saved with null content.
    /// </summary>
    public byte[] Upload { get; set; }

    public string FileName { get; set; }

    public string ContentType { get; set; }

    public DateTime? UploadDatum { get; set; }

    public int? StatusId { get; set; }

    /// <summary>
    /// BildungspartnerId has no navigation property in this mapping.
    /// </summary>
    public int? BildungspartnerId { get; set; }

    public string Bemerkung { get; set; }

    [ForeignKey("StatusId")]
    [InverseProperty("StudentVoraussetzungenUploads")]
    public virtual StudentVoraussetzungenUploadStatus Status { get; set; }

    [ForeignKey("StudentVoraussetzungId")]
    [InverseProperty("StudentVoraussetzungenUploads")]
    public virtual StudentVoraussetzungen StudentVoraussetzung { get; set; }

    /// <summary>
    /// Starts as an empty list, so signature boxes can be added without a null check.
    /// </summary>
    [InverseProperty("StudentVoraussetzungenUpload")]
    public virtual ICollection<StudentVoraussetzungenUploadsUnterschriften> StudentVoraussetzungenUploadsUnterschriftens { get; set; } = new List<StudentVoraussetzungenUploadsUnterschriften>();
}
