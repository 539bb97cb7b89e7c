/*
 * Titled directory that groups uploads and holds the ModulLzDokumente, ModulLzDokumenteVersuche
 * and UploadDokFile records pointing at it; each collection starts as an empty HashSet rather than
 * null.
 */
namespace lorvirex.AcademyOne.Models.Core.Dokumente;

public partial class UploadDirectory
{
    public int Iddirectory { get; set; }

    public string Title { get; set; }

    public virtual ICollection<ModulLzDokumenteVersuche> ModulLzDokumenteVersuches { get; set; } = new HashSet<ModulLzDokumenteVersuche>();

    public virtual ICollection<ModulLzDokumente> ModulLzDokumentes { get; set; } = new HashSet<ModulLzDokumente>();

    public virtual ICollection<UploadDokFile> UploadDokFiles { get; set; } = new HashSet<UploadDokFile>();
}
