/*
 * One evaluation question with its id, a numeric question type, its text and the given answer as
 * text.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels
{
    public class EvaluationViewModel
    {
        public string Antwort { get; set; }
        public int EvaluationFrageId { get; set; }
        public int FrageTyp { get; set; }
        public string Frage { get; set; }
    }
}
