/*
 * Carries one salutation option as an id and display text pair.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Azubis;

public class AnredeViewModel
{
    public int AnredeID { get; set; }
    public string? Anrede { get; set; }
}
