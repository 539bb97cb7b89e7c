/*
 * One university lookup row whose id is held as a string, with name, location and type.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Hochschulstatistik;

public class HochschulstatistikListHochschuleViewModel
{

    public string? HochschulenID { get; set; }
    public string? Hochschulname { get; set; }
    public string? Hochschulort { get; set; }
    public string? Hochschulart { get; set; }
}
