namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Azubis;

public class AzubiAusbildungViewModel
{
    public int AusbildungId { get; set; }
    public string? Ausbildung { get; set; }
}
