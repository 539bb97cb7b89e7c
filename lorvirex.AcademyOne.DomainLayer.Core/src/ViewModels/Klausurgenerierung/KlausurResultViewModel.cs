namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Klausurgenerierung;

/// <summary>
/// ViewModel für das Ergebnis der Klausurgenerierung.
/// </summary>
public class KlausurResultViewModel
{
    /// <summary>
    /// Gibt die Id's alle fehlerhafter Kataloge, welche nicht in eine Klausur generiert werden konnten, wieder.
    /// </summary>
    public List<int> FehlerhafteKatalogIds { get; set; } = [];
   
    /// <summary>
    /// Gibt die Fragen der generierten Klausur wieder.
    /// </summary>
    public List<KlausurFrageViewModel> KlausurFragen { get; set; } = [];
}
