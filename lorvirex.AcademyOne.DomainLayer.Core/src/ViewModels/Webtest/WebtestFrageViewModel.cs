/*
 * Represents one test question with its text, order, point value and answer options; Antworten
 * starts as null.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Webtest
{
    public class WebtestFrageViewModel
    {
        public int FrageId { get; set; }
        public int? Ranking { get; set; }
        public string Frage { get; set; } = "";
        public decimal Punkte { get; set; }
        public List<WebtestAntwortViewModel> Antworten { get; set; }
}
}
