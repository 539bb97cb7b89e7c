/*
 * Links an apprentice to a postal-code area, holding the area's id and name plus a postal code.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Azubis;

public class AzubiPlzGebieteDetailsViewModel
{
    public int? PlzGebietDetailId { get; set; }

    public int AzubiId { get; set; }

    public int? PlzGebietId { get; set; }

    public string? PlzGebiet { get; set; }

    public string? PLZ { get; set; }
}
