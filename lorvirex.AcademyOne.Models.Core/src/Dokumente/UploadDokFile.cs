/*
 * Data record for one uploaded file in an UploadDirectory, holding its bytes, name, size, MIME
 * type, optional type id and upload time, with a navigation back to its directory.
 */
namespace lorvirex.AcademyOne.Models.Core.Dokumente;

public partial class UploadDokFile
{
    public int Idfile { get; set; }

    public int Iddirectory { get; set; }

    public byte[] Data { get; set; }

    public string FileName { get; set; }

    public int FileSize { get; set; }

    public string MimeType { get; set; }

    public int? Idtype { get; set; }

    public DateTime? UploadDate { get; set; }

    public virtual UploadDirectory IddirectoryNavigation { get; set; }
}
