/*
 * Identifies a contract file together with a participant id and a course key.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.DMS;

public class AusbildungsvertragViewModel
{
    public int AktenId { get; set; }
    public int STUDID { get; set; }
    public string? KURSKEY { get; set; }
    
}
