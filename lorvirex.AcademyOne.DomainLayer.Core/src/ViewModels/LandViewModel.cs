/*
 * Pairs a country name with its numeric id.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels
{
    public class LandViewModel
    {
        public string Land { get; set; }
        public int LandId { get; set; }
    }
}
