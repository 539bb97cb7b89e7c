namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.News;

/// <summary>
///     Ein ViewModel um Neuigkeiten anzuzeigen.
/// </summary>
public class NewsItemViewModel
{
    /// <summary>
    ///     Id der Neuigkeit
    /// </summary>
    public int Id { get; set; } = -1;

    /// <summary>
    ///     Die Überschrift
    /// </summary>
    public string? Headline { get; set; }

    /// <summary>
    ///     Der Einleitungstext
    /// </summary>
    public string? TeaserText { get; set; }

    /// <summary>
    ///     Der Detailtext
    /// </summary>
    public string? DetailText { get; set; }

    /// <summary>
    ///     Gibt an ob die View im Detail oder in der Kurzansicht angezeigt wird.
    /// </summary>
    public bool Detail { get; set; } = true;

    /// <summary>
    ///     Der Dateipfad zum Bild der Neuigkeit, falls vorhanden
    /// </summary>
    public string? BildPfad { get; set; }
}
