/*
 * Describes a module for a lecturer and joins name, code and version into one display string with
 * pipe separators.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Dozenten;

public class DozentModuleViewModel
{
    public Guid ModulId { get; set; }
    public string? ModulName { get; set; }
    public string? ModulCode { get; set; }
    public decimal? ModulVersion { get; set; }
    public string ModulNameKomplett
    {
        get
        {
            var modul = $"{ModulName ?? ""}";
            if (!string.IsNullOrEmpty(ModulCode))
            {
                modul += $" | {ModulCode}";
            }

            if (ModulVersion is not null)
            {
                // The version is appended as an HTML span and formatted with N1, so version 2
                // shows as 2.0 or 2,0 depending on the current culture.
                modul += $""" | <span class='d-inline-block'>Version {ModulVersion.Value.ToString("N1")}</span>""";
            }

            return modul;
        }
    }
}
