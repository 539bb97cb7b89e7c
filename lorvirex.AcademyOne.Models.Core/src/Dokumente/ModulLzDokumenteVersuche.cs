/*
 * Data record for a document tied to a StudiumLzmoduleVersucheId, Studid and Kurskey, with an
 * optional Created time and KorrektorId, further correctors held as one string, a Closed flag and
 * an optional UploadDirectory link.
 */
namespace lorvirex.AcademyOne.Models.Core.Dokumente;

public partial class ModulLzDokumenteVersuche
{
    public int StudiumLzmoduleVersucheId { get; set; }

    public int Studid { get; set; }

    public string Kurskey { get; set; } = null!;

    public byte[]? Dokument { get; set; }

    public DateTime? Created { get; set; }

    public int? KorrektorId { get; set; }

    public bool Closed { get; set; }

    public int? Iddirectory { get; set; }

    public string? WeitereKorrektoren { get; set; }

    public virtual UploadDirectory? IddirectoryNavigation { get; set; }
}
