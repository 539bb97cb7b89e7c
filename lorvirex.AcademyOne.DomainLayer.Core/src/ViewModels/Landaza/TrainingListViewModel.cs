/*
 * Holds the description, area, topic, title and optional price shared by the module and seminar
 * list items.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Landaza
{
    public class TrainingListViewModel
    {
        public string Beschreibung { get; set; }
        public string Bereich { get; set; }
        public string Thema { get; set; }
        public string Titel { get; set; }
        public decimal? Preis { get; set; }
    }
}
