/*
 * A date range sent as a request body, where either bound may be null.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels;
public class VonBisViewModel
{
    public DateTime? Von { get; set; }
    public DateTime? Bis { get; set; }
}
