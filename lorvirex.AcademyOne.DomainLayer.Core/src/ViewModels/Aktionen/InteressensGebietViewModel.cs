/*
 * Holds one area of interest: an integer id, an optional ranking, the required interest text and
 * an optional description.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Aktionen
{
    public class InteressensGebietViewModel
    {
        public int IdInt { get; set; }
        public int? Ranking { get; set; }
        public string Interesse {  get; set; } = null!;
        public string? Beschreibung { get; set; }
    }
}
