/*
 * A city lookup row that adds country, district and city ids to the base, plus their display names
 * and the city type.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Hochschulstatistik;

public class HochschulstatistikListStadtViewModel : HochschulstatistikListBaseViewModel
{
    public int LandID { get; set; }
    public int BezirkID { get; set; }
    public int StadtID { get; set; }
    public string? Bezirkname { get; set; }
    public string? Stadtart { get; set; }
    public string? LandName { get; set; }
}
