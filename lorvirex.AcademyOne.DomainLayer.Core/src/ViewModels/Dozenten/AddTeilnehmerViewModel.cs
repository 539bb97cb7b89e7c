/*
 * Carries the ids needed to add a participant: student id, course key, seminar unit and seminar
 * template, all nullable so any may stay unset.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Dozenten;

/// <summary>
/// Ähnlich wie TeilNehmerViewModel verwenden.
/// </summary>
#pragma warning disable CS1591 // Keine XML-Kommentare für "Öffentlich" ist erforderlich
public class AddTeilnehmerViewModel
{
    public int? Studid { get; set; }

    public string? KursKey { get; set; }
    
    public int? SeminarEinheitId { get; set; }

    public int? SeminarTemplateId { get; set; }
}
#pragma warning restore CS1591 // Keine XML-Kommentare für "Öffentlich" ist erforderlich
