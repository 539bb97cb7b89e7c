/*
 * Carries the id of a training record to reject, together with the reason.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.DMS;

public class AusbildungsnachweisAblehnenViewModel
{
    public int NachweisID { get; set; }
    public string? Grund { get; set; }
}
