using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Veranstaltung;
using lorvirex.AcademyOne.Models.Core.Enums;

namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Dozenten;

/// <summary>
/// Zeigt ein Seminareinheit an.
/// </summary>
public class DozentEvent
{
    /// <summary>
    /// Anzahl der angemeldeten Teilnehmer.
    /// </summary>
    public int AngemeldeteTN { get; set; }

    /// <summary>
    /// Maximale TN Anzahl
    /// </summary>
    public int MaxTN { get; set; }

    public DateTime? DatumVon { get; set; }

    public DateTime? DatumBis { get; set; }

    /// <summary>
    /// Same-day dates show once; a start hour of 0 is taken as all-day and leaves out times, e.g.
    /// 03.05.24 08:00 to 03.05.24 16:00 gives "03.05.24 08:00-16:00 Uhr". Hour only is checked, so
    /// 00:30 also counts as all-day. Only DatumBis set gives "".
    /// </summary>
    public string Datum =>
        DatumVon is not null && DatumBis is not null
            ? DatumVon.Value.Date == DatumBis.Value.Date
                ? DatumVon.Value.Hour <= 0
                    ? $"{DatumVon.Value:dd.MM.yy}"
                    : $"{DatumVon.Value:dd.MM.yy HH:mm}-{DatumBis.Value:HH:mm} Uhr"
                : DatumVon.Value.Hour <= 0
                    ? $"{DatumVon.Value:dd.MM} - {DatumBis.Value:dd.MM.yy}"
                    : $"{DatumVon.Value:dd.MM. HH:mm} Uhr - {DatumBis.Value:dd.MM.yy HH:mm} Uhr"
            : DatumVon is null
                ? ""
                : DatumVon.Value.Hour <= 0
                    ? $"{DatumVon.Value:dd.MM.yy}"
                    : $"{DatumVon.Value:dd.MM.yy HH:mm} Uhr";


    public string? Modul { get; set; }

    public string? Ort { get; set; }

    public int? OrtId { get; set; }

    /// <summary>
    /// Ort zugriffsrechte vorhanden?
    /// </summary>
    public bool OrtFreigabe { get; set; }

    /// <summary>
    /// Datum zugriffsrechte vorhanden?
    /// </summary>
    public bool DatumFreigabe { get; set; }

    /// <summary>
    /// Termin zugriffsrechte vorhanden?
    /// </summary>
    public bool TerminFreigabe { get; set; }

    public int SeminarEinheitId { get; set; }

    public int SeminarFormId { get; set; }

    public SeminarOrtViewModel? SeminarOrt { get; set; }

    public string? Studiengang { get; set; }

    public string? Titel { get; set; }

    public string? Typ { get; set; }

    public string? WebinarLink { get; set; }
    public string? ZoomUserId { get; set; }

    /// <summary>
    /// MaxTN of -1 is taken as 1000 places; e.g. 25 of 200 gives 12.5. MaxTN of 0 divides by zero
    /// and gives Infinity or NaN instead of throwing.
    /// </summary>
    public float? Auslastung => (float)Math.Round((float)AngemeldeteTN / (float)(MaxTN == -1 ? 1000 : MaxTN) * 100, 1);

    /// <summary>
    /// Liste der Seminarformen von Ort die Webinar- oder Veranstaltungs-URLs enthalten.
    /// </summary>
    public List<SeminarFormen> SeminarFormenMitWebUrls { get; set; } =
    [
        SeminarFormen.Online,
        SeminarFormen.OnlineSpezial,
        SeminarFormen.OnlineIntern,
        SeminarFormen.Hybrid
    ];

    /// <summary>
    /// Zu zeigende Urls
    /// </summary>
    public bool ShowUrls => SeminarFormenMitWebUrls.Contains((SeminarFormen)SeminarFormId) && !string.IsNullOrWhiteSpace(WebinarLink);
    
    /// <summary>
    /// Titel mit Auslastung als Anzeige
    /// </summary>
    public string TitelMitAuslastung => $"{Titel} - (Auslastung: {Auslastung}%)";
}
