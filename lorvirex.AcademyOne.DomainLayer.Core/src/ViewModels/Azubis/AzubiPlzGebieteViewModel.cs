/*
 * Carries one postal-code area option as an id and name pair.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Azubis;

public class AzubiPlzGebieteViewModel
{
    public int PlzGebietId { get; set; }
    public string? PlzGebiet { get; set; }
}
