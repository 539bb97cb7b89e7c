/*
 * Carries a practice report's Guid id and an optional reason text.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.DMS;

public class PraxisberichtViewModel
{
    public Guid NachweisID { get; set; }
    
    public string? Grund { get; set; }
}
