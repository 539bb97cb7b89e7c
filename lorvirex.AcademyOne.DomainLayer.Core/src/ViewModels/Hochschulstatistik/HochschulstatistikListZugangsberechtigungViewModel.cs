/*
 * Extends the base row with an explanation text and the id and name of an exam.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Hochschulstatistik;

public class HochschulstatistikListZugangsberechtigungViewModel : HochschulstatistikListBaseViewModel
{
    public string? Erlaeuterung { get; set; }
    public int PruefungID { get; set; }
    public string? PruefungName { get; set; }
}
