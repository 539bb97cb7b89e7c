/*
 * Collects form input for a prospective student and maps it onto the interessent model in one
 * call. ConvertToInteressent copies each field and renames a few of them on the way. It also turns
 * the list of programme ids into one intDet entry per id.
 */
using lorvirex.AcademyOne.Interessent.Model;

namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Interessent;

#pragma warning disable CS1591
public class InteressentViewModel
{
    public string? Anrede { get; set; }
    public string? Nachname { get; set; }
    public string? Vorname { get; set; }
    public string? coAdresse { get; set; }
    public string? Firma { get; set; }
    public string? Strasse { get; set; }
    public string Land { get; set; } = "Deutschland";
    public string? Plz { get; set; }
    public string? Ort { get; set; }
    public string? Tel { get; set; }
    public string? Fax { get; set; }
    public string? Email { get; set; }
    public string? Mobil { get; set; }
    /// <summary>
    /// Set to the time the instance is constructed. ConvertToInteressent copies this single value
    /// into both EintDat and EintZeit.
    /// </summary>
    public DateTime? EintragsDatum { get; set; } = DateTime.Now;
    public int? Werbeart { get; set; }
    public string? Werbedetail { get; set; }
    public int? HerkunftID { get; set; } = 1;
    public string? Titel { get; set; }
    public int? WerbeartDetail { get; set; }
    public bool? Gesperrt { get; set; }
    public List<int>? StudiengangIds { get; set; }

    /// <summary>
    /// A null StudiengangIds yields a null intDet, and an empty list yields an empty one. Duplicate
    /// ids produce duplicate entries because nothing filters them. WerbeartDetail maps to
    /// Werbeart2.
    /// </summary>
    public interessent ConvertToInteressent() =>
        new()
        {
            Anrede = Anrede,
            Nachname = Nachname,
            Vorname = Vorname,
            coAdresse = coAdresse,
            Firma = Firma,
            Fax = Fax,
            Strasse = Strasse,
            Land = Land,
            Plz = Plz,
            Ort = Ort,
            Tel = Tel,
            Email = Email,
            Mobil = Mobil,
            EintDat = EintragsDatum,
            EintZeit = EintragsDatum,
            HerkunftID = HerkunftID,
            Werbeart = Werbeart,
            Werbedetail = Werbedetail,
            Titel = Titel,
            Werbeart2 = WerbeartDetail,
            Gesperrt = Gesperrt,
            intDet = StudiengangIds?.Select(a => new intDet
            {
                STUDGANGID = a,
            }).ToList()
        };
}
