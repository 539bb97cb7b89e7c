/*
 * A country lookup row that adds region and continent data to the base id and name.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Hochschulstatistik;

public class HochschulstatistikListLandViewModel : HochschulstatistikListBaseViewModel
{
    public string? Gebiet { get; set; }
    public int KontinentID { get; set; }
    public string? KontinentName { get; set; }
}
