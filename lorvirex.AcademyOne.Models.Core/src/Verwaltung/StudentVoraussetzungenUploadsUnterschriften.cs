/*
 * Maps one signature box on an uploaded file, linked by the required
 * StudentVoraussetzungenUploadId, with a flag that records whether signing is complete.
 */
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("StudentVoraussetzungenUploadsUnterschriften")]
public partial class StudentVoraussetzungenUploadsUnterschriften
{
    [Key]
    public int StudentVoraussetzungenUploadsUnterschriftenId { get; set; }

    public int StudentVoraussetzungenUploadId { get; set; }

    /// <summary>
    /// SignatureBox is required and limited to 255 characters. The model does not make it unique
    /// per upload.
    /// </summary>
    [Required]
    [StringLength(255)]
    public string SignatureBox { get; set; }

    /// <summary>
    /// This is a non-null bool, so a new row starts as false.
    /// </summary>
    public bool IsSignComplete { get; set; }

    [ForeignKey("StudentVoraussetzungenUploadId")]
    [InverseProperty("StudentVoraussetzungenUploadsUnterschriftens")]
    public virtual StudentVoraussetzungenUpload StudentVoraussetzungenUpload { get; set; }
}
