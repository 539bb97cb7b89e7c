namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.NSurvey;

/// <summary>
///     ViewModel für die Anzeige von Antwortmöglichkeiten auf Fragen, einschließlich zusätzlicher Eigenschaften
///     wie Auswahlstatus und mögliche Punktzahl.
/// </summary>
public class AntwortViewModel
{
    /// <summary>
    ///     Die ID der Frage, die diese Antwort-ID zugänglich macht.
    /// </summary>
    public int? FrageId { get; set; }

    /// <summary>
    ///     Der Identifikator dieser Antwortmöglichkeit.
    /// </summary>
    public int AntwortId { get; set; }

    /// <summary>
    ///     Der Text der Antwort.
    /// </summary>
    public string? Antwort { get; set; }

    /// <summary>
    ///     Gibt an, ob die Antwort als richtig ("Wahr") oder falsch ("Falsch") markiert ist.
    /// </summary>
    public bool? Richtig { get; set; }

    /// <summary>
    ///     Punkte, die bei korrekter Auswahl der Antwort vergeben werden sollen.
    /// </summary>
    public int? Punkte { get; set; }

    /// <summary>
    ///     Gibt an, ob die Antwort vom Nutzer ausgewählt wurde.
    /// </summary>
    public bool IsChecked { get; set; }

    /// <summary>
    ///     Typ-ID der Antwort (Wahr/Falsch).
    /// </summary>
    public int? AntwortTypId { get; set; }

    /// <summary>
    ///     Binäre Darstellung eines mit der Antwort verknüpften Bildes, falls vorhanden.
    /// </summary>
    public byte[]? Bild { get; set; }
}
