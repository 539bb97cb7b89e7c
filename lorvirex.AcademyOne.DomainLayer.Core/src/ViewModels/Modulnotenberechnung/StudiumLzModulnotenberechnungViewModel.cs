using lorvirex.AcademyOne.Models.Core.Verwaltung;

namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Modulnotenberechnung;

/// <summary>
///     ViewModel um StudiumLzModul's für die Modulnotenberechnung anzuzeigen.
/// </summary>
public class StudiumLzModulnotenberechnungViewModel
{
    /// <summary>
    ///     Gibt an, ob die Lernzielnote bestanden wurde.
    /// </summary>
    public bool Bestanden { get; set; }

    /// <summary>
    ///     Die Note des Kursteilnehmers im Lernziel.
    /// </summary>
    public int? Bewertung { get; set; }

    /// <summary>
    ///     Die ModulLzId des Lernziels.
    /// </summary>
    public int ModulLzId { get; set; }

    /// <summary>
    ///     Die ModulLzDetailId des ModulLzDetails.
    /// </summary>
    public int ModulLzDetailId { get; set; }

    /// <summary>
    ///     Die Versuche des Lernziels vom Kursteilnehmer.
    /// </summary>
    public List<StudiumLZModuleVersuche> StudiumLzModuleVersuche { get; set; }
}
