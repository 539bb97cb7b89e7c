/*
 * One entry of a lecturer's career history: a typed description with an optional start and end
 * date.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Dozenten;

public class DozentWerdegangViewModel
{
    public int WerdegangID { get; set; }
    public DateTime? DatumVon { get; set; }
    public DateTime? DatumBis { get; set; }
    public string? Beschreibung { get; set; }
    public string? WerdegangTyp { get; set; }
}
