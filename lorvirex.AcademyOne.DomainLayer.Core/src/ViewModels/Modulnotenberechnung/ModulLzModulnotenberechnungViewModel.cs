namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Modulnotenberechnung;

/// <summary>
///     ViewModel um ModulLz's auf für eine Modulnotenberechnung darzustellen.
/// </summary>
public class ModulLzModulnotenberechnungViewModel
{
    /// <summary>
    ///     Bezeichnung des ModulLz.
    /// </summary>
    public string Bezeichnung { get; set; }

    /// <summary>
    ///     Die ModulLzId des ModulLz.
    /// </summary>
    public int ModulLzId { get; set; }

    /// <summary>
    ///     Gibt an, ob es sich um ein Endnoten-Lernziel handelt.
    /// </summary>
    public bool Endnote { get; set; }

    /// <summary>
    ///     Wieviel müssen bestanden werden, damit das Lernziel bestanden wird.
    /// </summary>
    public int Erforderlich { get; set; }

    /// <summary>
    ///     Die ModulLzDetails eines ModulLz.
    /// </summary>
    public List<ModulLzDetailModulnotenberechnungViewModel> ModulLzDetails { get; set; }
}
