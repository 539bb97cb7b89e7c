/*
 * Holds one uploaded file for a TeilnehmerDokumente: content type, file name and raw bytes, all
 * nullable, with the parent link required.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("TeilnehmerDokumenteUpload")]
public partial class TeilnehmerDokumenteUpload
{
    [Key]
    public int TeilnehmerDokumenteUploadId { get; set; }

    public int TeilnehmerDokumenteId { get; set; }

    public string? ContentType { get; set; }

    public string? FileName { get; set; }

    /// <summary>
    /// Loading this entity reads the whole byte array unless the query projects the column away.
    /// </summary>
    public byte[]? Upload { get; set; }

    [ForeignKey("TeilnehmerDokumenteId")]
    [InverseProperty("TeilnehmerDokumenteUploads")]
    public virtual TeilnehmerDokumente TeilnehmerDokumente { get; set; } = null!;
}
