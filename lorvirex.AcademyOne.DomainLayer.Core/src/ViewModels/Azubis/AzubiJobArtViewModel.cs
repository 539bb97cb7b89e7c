/*
 * Carries one job type option as an id and display text pair.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Azubis;

public class AzubiJobArtViewModel
{
    public int JobartId { get; set; }
    public string? Jobart { get; set; }
}
