/*
 * Summarizes a student's file and splits Infos into mandatory items with UploadIntern false,
 * mandatory items with UploadIntern true, and non-mandatory items, each ordered by Checked and
 * then Eingereicht. A null Infos gives empty lists instead of throwing.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Anmeldecenter;

public class AktenInfo
{
    public int StudentAkteId { get; set; }
    public int? ZulassungswegId { get; set; }
    public string Zulassungsweg { get; set; }
    public bool? ImmatrikulationAndereHS { get; set; }
    public string Name { get; set; }
    /// <summary>
    /// A stored count set by the caller; it is not derived from Infos or the grouped lists below.
    /// </summary>
    public int OffeneVoraussetzungen { get; set; }
    public List<VoraussetzungInfo> Infos { get; set; }
    public int? OpenTabId { get; set; }
    public List<VoraussetzungInfo> AllgemeinePflichtInfos
    {
        get
        {
            return Infos?.Where(i => i.Pflicht && !i.UploadIntern).OrderBy(i => i.Checked).ThenBy(e => e.Eingereicht).ToList() ?? new();
        }
    }

    public List<VoraussetzungInfo> InternePflichtInfos
    {
        get
        {
            return Infos?.Where(i => i.Pflicht && i.UploadIntern).OrderBy(i => i.Checked).ThenBy(e => e.Eingereicht).ToList() ?? new();
        }
    }

    public List<VoraussetzungInfo> OptionaleDokumente
    {
        get
        {
            return Infos?.Where(i => i.Pflicht == false).OrderBy(i => i.Checked).ThenBy(e => e.Eingereicht).ToList() ?? new();
        }
    }
    public bool Collapsed { get; set; } = true;
}
