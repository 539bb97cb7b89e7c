namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.NSurvey;

/// <summary>
///     Eine Ansicht, die die Anzahl der Bibliotheksfragen zusammenfasst.
/// </summary>
public class PruefungViewModel
{
    /// <summary>
    ///     Die ID der Prüfung.
    /// </summary>
    public int PruefungsId { get; set; }

    /// <summary>
    ///     Titel der Prüfung.
    /// </summary>
    public string? Titel { get; set; }

    /// <summary>
    ///     ID des verwendeten Bewertungsschemas.
    /// </summary>
    public int? BewertungsSchema { get; set; }

    /// <summary>
    ///     Anzahl der zugeordneten Bibliotheken.
    /// </summary>
    public int CountLibraries => Libraries.Count;

    /// <summary>
    ///     Gibt an, ob es sich um eine Modulprüfung handelt.
    /// </summary>
    public bool IsModulpruefung { get; set; }

    /// <summary>
    ///     Liste der in dieser Prüfung enthaltenen Bibliotheken.
    /// </summary>
    public List<LibraryViewModel> Libraries { get; set; } = [];
}
