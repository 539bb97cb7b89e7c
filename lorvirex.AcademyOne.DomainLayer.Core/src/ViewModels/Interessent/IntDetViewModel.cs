/*
 * Carries a single study programme id for the Interessent area.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Interessent;

public class IntDetViewModel
{
    public int StudgangId { get; set; }
}
