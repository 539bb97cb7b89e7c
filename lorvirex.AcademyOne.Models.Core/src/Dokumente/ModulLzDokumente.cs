/*
 * Data record for a stored document tied to a ModulLzDetailId, Studid and Kurskey, like
 * Lzdokumente but without AusbilderBemerkung and with an optional Iddirectory link to an
 * UploadDirectory of files.
 */
namespace lorvirex.AcademyOne.Models.Core.Dokumente;

public partial class ModulLzDokumente
{
    public int ModulLzDetailId { get; set; }

    public int Studid { get; set; }

    public string Kurskey { get; set; } = null!;

    public byte[]? Dokument { get; set; }

    public DateTime Modified { get; set; }

    public DateTime Created { get; set; }

    public int? KorrektorId { get; set; }

    public bool Closed { get; set; }

    public bool? NeedsAusbilderRevision { get; set; }

    public int? Iddirectory { get; set; }

    public virtual UploadDirectory? IddirectoryNavigation { get; set; }
}
