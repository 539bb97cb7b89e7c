/*
 * Extends the base id and name with a signature string.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Hochschulstatistik;

public class HochschulstatistikListStudienfachViewModel : HochschulstatistikListBaseViewModel
{
    public string? Signatur { get; set; }
}
