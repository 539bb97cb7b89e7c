/*
 * Represents one answer option of a question, holding the participant's choice and the model
 * answer.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Webtest
{
    public class WebtestAntwortViewModel
    {
        public int FrageId { get; set; }
        public int AntwortId { get; set; }
        public bool AntwortChecked { get; set; }
        public bool MusterAntwortChecked { get; set; }
        public string Antwort { get; set; } = "";
        public int? Ranking { get; set; }

        /// <summary>
        /// Is true whenever the choice matches the model, so leaving a wrong option unchecked also
        /// counts as correct.
        /// </summary>
        public bool AntwortIsRichtig => AntwortChecked == MusterAntwortChecked;
    }
}
