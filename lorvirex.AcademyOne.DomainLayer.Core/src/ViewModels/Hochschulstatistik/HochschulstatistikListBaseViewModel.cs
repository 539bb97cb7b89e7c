/*
 * Shared numeric id and name for the list rows that derive from it.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Hochschulstatistik;

public class HochschulstatistikListBaseViewModel
{

    public HochschulstatistikListBaseViewModel()
    {
    }

    public int Id { get; set; }
    public string? Name { get; set; }
}
