namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.NSurvey;

/// <summary>
///     ViewModel für die Darstellung von Fragen mit deren Antwortmöglichkeiten.
///     Verwendet für die Prüfungszusammenstellung und die Anzeige in Testsituationen.
/// </summary>
public class FragenViewModel
{
    /// <summary>
    ///     Die ID der Bibliothek, zu der diese Frage gehört.
    /// </summary>
    public int? LibraryId { get; set; }

    /// <summary>
    ///     Die eindeutige ID dieser Frage.
    /// </summary>
    public int FrageId { get; set; }

    /// <summary>
    ///     Der Text der Frage.
    /// </summary>
    public string? Frage { get; set; }

    /// <summary>
    ///     Liste der möglichen Antworten zu dieser Frage.
    /// </summary>
    public List<AntwortViewModel> Antworten { get; set; }
}
