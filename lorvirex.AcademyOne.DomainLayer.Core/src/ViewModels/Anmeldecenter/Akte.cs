/*
 * Models a file of requirements and sorts them into three groups by progress: unchecked without
 * uploads, unchecked with uploads, and checked. Because IsCheck is a plain bool, every requirement
 * lands in exactly one group. Each group is rebuilt as a new list on every read and ordered by
 * Ranking, where a null Ranking sorts before any number.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Anmeldecenter;

public class Akte
{
    public int AktenId { get; set; }
    public string Ueberschrift { get; set; }
    public List<AktenVoraussetzung> AktenVoraussetzungen { get; set; } = new();
    public List<AktenVoraussetzung> OffeneVoraussetzungen
    {
        get
        {
            return AktenVoraussetzungen
               .Where(a => a.IsCheck == false && !a.Uploads.Any())
               .OrderBy(a => a.Ranking)
               .ToList();
        }
    }
    public List<AktenVoraussetzung> BearbeiteteVoraussetzungen
    {
        get
        {
            return AktenVoraussetzungen
               .Where(a => a.IsCheck == false && a.Uploads.Any())
               .OrderBy(a => a.Ranking)
               .ToList();
        }
    }
    public List<AktenVoraussetzung> AbeschlosseneVoraussetzungen
    {
        get
        {
            return AktenVoraussetzungen
               .Where(a => a.IsCheck == true)
               .OrderBy(a => a.Ranking)
               .ToList();
        }
    }
}

public class AktenVoraussetzung
{
    public int VoraussetzungId { get; set; }
    public string Name { get; set; }
    public string Beschreibung { get; set; }
    public bool IsCheck { get; set; }
    public int? Ranking { get; set; }
    public string AllowedExtensions { get; set; }

    /// <summary>
    /// Turns a pipe-separated pattern string into bare extensions by stripping every asterisk, e.g.
    /// "*.pdf|*.jpg" gives ".pdf" and ".jpg"; a null string yields an empty list, while an empty
    /// string yields one empty entry.
    /// </summary>
    public List<string> Extensions
    {
        get
        {
            List<string> ext = new List<string>();
            if (AllowedExtensions is null) return ext;
            AllowedExtensions.Split('|').ToList().ForEach(x =>
            {
                ext.Add(x.Replace("*", string.Empty));
            });
            return ext;
        }
    }
    /// <summary>
    /// Initialized empty because the grouping properties call Any on each requirement's Uploads,
    /// and a null list would make them throw.
    /// </summary>
    public List<AktenVoraussetzungUpload> Uploads { get; set; } = new();
}

public class AktenVoraussetzungUpload
{
    public int UploadId { get; set; }
    public string FileName { get; set; }
    public DateTime? UploadDatum { get; set; }
}
