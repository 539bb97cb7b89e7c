/*
 * Pairs a lecturer view model with the settings collection in one object. Both use null!
 * initialisers, so the creator must assign them before anything reads them.
 */
using lorvirex.AcademyOne.Models.Core.Settings;

namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Dozenten;

/// <summary>
/// Cascading Parameter für DozentenCampus-Bereich
/// </summary>
#pragma warning disable CS1591 // Keine XML-Kommentare für "Öffentlich" ist erforderlich
public class DozentenCampusCascadingParameter
{
    public DozentenViewModel Dozent { get; set; } = null!;

    public A1SettingsCollection A1Settings { get; set; } = null!;
}
#pragma warning restore CS1591 // Keine XML-Kommentare für "Öffentlich" ist erforderlich
