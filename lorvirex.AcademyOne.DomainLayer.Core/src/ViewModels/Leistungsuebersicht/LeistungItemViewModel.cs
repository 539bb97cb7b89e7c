namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Leistungsuebersicht;

/// <summary>
///     ViewModel um eine einzelne Leistung für die Leistungsübersicht anzuzeigen.
/// </summary>
public class LeistungItemViewModel
{
    /// <summary>
    ///     Die ModulId des Moduls des Teilnehmersmoduls.
    /// </summary>
    public Guid ModulId { get; set; }

    /// <summary>
    ///     Die Art der Leistung.
    /// </summary>
    public string Art { get; set; }

    /// <summary>
    ///     Das Datum als String.
    /// </summary>
    public string Datum { get; set; }

    /// <summary>
    ///     Die erreichlte Bewertung als Int.
    /// </summary>
    public int? Bewertung { get; set; }

    /// <summary>
    ///     Die erreichte Note als String.
    /// </summary>
    public string Note { get; set; }

    /// <summary>
    ///     Die Nummer der Leistung.
    /// </summary>
    public string Nummer { get; set; }

    /// <summary>
    ///     Der Status der Leistung.
    /// </summary>
    public string Status { get; set; }

    /// <summary>
    ///     Der Titel der Leistung.
    /// </summary>
    public string Titel { get; set; }

    /// <summary>
    ///     Der Vermerk der Leistung.
    /// </summary>
    public string Vermerk { get; set; }

    /// <summary>
    ///     Der Versuch des Teilnehmers bei dieser Leistung.
    /// </summary>
    public int Versuch { get; set; }

    /// <summary>
    ///     Der Bonus.
    /// </summary>
    public double Bonus { get; set; }

    /// <summary>
    ///     Das Semester der Leistung.
    /// </summary>
    public string Semester { get; set; }

    /// <summary>
    ///     Die Modulgesamtnote falls angefordert.
    /// </summary>
    public string ModulGesamtNote { get; set; }
}
