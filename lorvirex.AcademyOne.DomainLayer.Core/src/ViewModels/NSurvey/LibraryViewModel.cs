namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.NSurvey;

/// <summary>
///     ViewModel für die Darstellung einer Bibliothek mit Fragen und Antworten.
///     Verwendet für die Prüfungszusammenstellung und Fragekatalogeinsicht.
/// </summary>
public class LibraryViewModel
{
    /// <summary>
    ///     Die Anzahl der Fragen in dieser Bibliothek.
    /// </summary>
    public int? CountFragen { get; set; }

    /// <summary>
    ///     Die eindeutige ID dieser Bibliothek.
    /// </summary>
    public int LibraryId { get; set; }

    /// <summary>
    ///     Der Name/Titel der Bibliothek.
    /// </summary>
    public string? Titel { get; set; }

    /// <summary>
    ///     Der Bereichsname, dem diese Bibliothek zugeordnet ist.
    /// </summary>
    public string? IdBereich { get; set; }

    /// <summary>
    ///     Eine Beschreibung der Bibliothek.
    /// </summary>
    public string? Description { get; set; }

    /// <summary>
    ///     Liste der Fragen innerhalb dieser Bibliothek.
    /// </summary>
    public List<FragenViewModel> Fragen { get; set; } = [];
}
