/*
 * Holds a participant's quiz questions with optional library and exam ids, an optional result, and
 * whether the quiz is a module exam.
 */
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.NSurvey;

namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Teilnehmer
{
    public class TeilnehmerQuizFragenViewModel
    {
        public int STUDID { get; set; }
        public string KURSKEY { get; set; }
        public int? LibraryId { get; set; }
        public int? PruefungId { get; set; }
        public int? QuizErgebnis { get; set; }
        public List<FragenViewModel>? Fragen { get; set; }
        public bool IsModulpruefung { get; set; }
    }
}
