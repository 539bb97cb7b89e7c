/*
 * Adds a required code number and an optional university number to the base row.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Hochschulstatistik;

public class HochschulstatistikListPruefungsamtViewModel : HochschulstatistikListBaseViewModel
{
    public int Kennziffer { get; set; }
    public int? Hochschulziffer { get; set; }
}
