/*
 * Pairs a numbered position with a qualification text.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Dozenten;

public class TeilnehmerQualiViewModel
{
    public int Nummer { get; set; }
    public string? Qualifikation { get; set; }
}
