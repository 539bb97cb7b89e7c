namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Nachrichten;

/// <summary>
///     ViewModel um Benutzer für das Forum anzuzeigen.
/// </summary>
public class ForumUserViewModel
{
    /// <summary>
    ///     Laufende Nummer des Benutzers im Forum.
    /// </summary>
    public int? LfdNr { get; set; }

    /// <summary>
    ///     Die STUKDID des Benutzers
    /// </summary>
    public int? STUDID { get; set; }

    /// <summary>
    ///     Die KursKEY des Benutzers.
    /// </summary>
    public string KURSKEY { get; set; }

    /// <summary>
    ///     Der Vorname des Benutzers.
    /// </summary>
    public string Vorname { get; set; }

    /// <summary>
    ///     Der Nachname des Benutzers.
    /// </summary>
    public string Nachname { get; set; }

    /// <summary>
    ///     Der vollständige Name des Benutzers.
    /// </summary>
    public string Name => Vorname + " " + Nachname;

    /// <summary>
    ///     Gibt an, ob es sich um einen Alumnie handelt.
    /// </summary>
    public bool Alumni { get; set; }

    /// <summary>
    /// BetreuerID starts at -1 rather than null, so a freshly built user reads as "no supervisor"
    /// via -1 and null only appears when assigned explicitly.
    /// </summary>
    public ForumUserViewModel()
    {
        BetreuerID = -1;
    }

    /// <summary>
    ///     BetreuerID
    /// </summary>
    public int? BetreuerID { get; set; }
}
