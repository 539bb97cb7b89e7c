namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Klausurgenerierung;

/// <summary>
///     ViewModel für die Fragengruppen
/// </summary>
public class KlausurQuestionGroupViewModel
{
    /// <summary>
    ///     PK
    /// </summary>
    public int? ID { get; set; }

    /// <summary>
    ///     Die Id der Frage.
    /// </summary>
    public int? QuestionID { get; set; }

    /// <summary>
    ///     Die Id des Fragenkatalogs.
    /// </summary>
    public int? GroupID { get; set; }
    
    /// <summary>
    ///     Das Ranking der Frage.
    /// </summary>
    public int? Ranking { get; set; }

    /// <summary>
    ///     Die Punkte die bei Vermerk richtig vergeben werden.
    /// </summary>
    public decimal? Points { get; set; }

    /// <summary>
    ///     Der Schwierigkeitsgrad.
    /// </summary>
    public int? Difficulty { get; set; }
}
