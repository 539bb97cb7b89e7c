/*
 * Record for a study programme at a location, with optional start months, title and course starts.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Bildungspartner;

public record BildungspartnerAnmeldungStudiengang
{
    public string StudiengangKey { get; init; } = null!;

    public string? MonateBeginn { get; init; }

    public string Standort { get; init; } = null!;

    public string? Titel { get; set; }

    /// <summary>
    /// A null Titel becomes empty, so the result starts with " - " and then Standort.
    /// </summary>
    public string TitelStandort => Titel + " - " + Standort;

    public List<DateTime?>? Kursstarts { get; set; }
}
