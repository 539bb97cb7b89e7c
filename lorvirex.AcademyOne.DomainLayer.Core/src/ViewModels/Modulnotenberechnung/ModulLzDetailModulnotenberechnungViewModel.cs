namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Modulnotenberechnung;

/// <summary>
///     ViewModel um ModulLzDetails auf für eine Modulnotenberechnung darzustellen.
/// </summary>
public class ModulLzDetailModulnotenberechnungViewModel
{
    /// <summary>
    ///     Die ModulLzDetail-ID des ModulLzDetails.
    /// </summary>
    public int ModulLzDetailId { get; set; }

    /// <summary>
    ///     Die Gewichtung des Lernziels.
    /// </summary>
    public int Gewichtung { get; set; }
}
