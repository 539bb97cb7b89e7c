/*
 * Carries one participant's web test result for a course: score, maximum, rating, pass state,
 * remarks and the list of questions with their answers. Most result fields are nullable, so unset
 * values stay null.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Webtest
{
    public class TeilnehmerWebtestViewModel
    {
        public int? STUDID { get; set; }
        public string? KURSKEY { get; set; }
        public int? StudiumLZId { get; set; }
        public int? ModulLZDetailId { get; set; }
        public string Titel { get; set; }
        public int? BewertungsSchema { get; set; }
        public int? Bewertung { get; set; }
        public bool? Bestanden { get; set; }
        public int? Punkte { get; set; }
        public int? MaxPunkte { get; set; }
        public int? VoterId { get; set; }
        public bool Lernblitz { get; set; }
        public string? LernblitzKey { get; set; }
        public string? LernblitzUrl { get; set; }
        public string? Bemerkung { get; set; }
        public bool IsAutoSave { get; set; }

        /// <summary>
        /// Has no initializer, so it stays null until assigned.
        /// </summary>
        public List<WebtestFrageViewModel> Fragen { get; set; }
    
}
}
