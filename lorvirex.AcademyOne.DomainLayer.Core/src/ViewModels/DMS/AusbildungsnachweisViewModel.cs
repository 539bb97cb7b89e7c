/*
 * Carries a training record id and an optional reason text.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.DMS;

public class AusbildungsnachweisViewModel
{
    public int NachweisID { get; set; }
    
    public string? Grund { get; set; }
}
