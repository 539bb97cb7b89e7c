using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Webtest;
using lorvirex.AcademyOne.NSurvey.Model;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Teilnehmer;

public partial class TeilnehmerWebtest
{
	/// <summary>
	/// Maps a survey question with its answer options to the view model. An option counts as
	/// ticked when a voter answer with text "1" points to it; its ranking is the question rank
	/// that the save stores in that voter answer's SectionNumber.
	/// </summary>
	private WebtestFrageViewModel MapWebtestFrage(vts_tbQuestion frage)
	{
		return new WebtestFrageViewModel
		{
			Frage = frage.QuestionText,
			FrageId = frage.QuestionId,
			Punkte = frage.Points ?? 0,
			Antworten = frage.vts_tbAnswer.Select(a => new WebtestAntwortViewModel
			{
				Antwort = a.AnswerText,
				AntwortId = a.AnswerId,
				FrageId = frage.QuestionId,
				AntwortChecked = a.vts_tbVoterAnswers.Any(v => v.AnswerText == "1"),
				MusterAntwortChecked = a.Selected ?? false,
				Ranking = a.vts_tbVoterAnswers.Select(v => (int?)v.SectionNumber).FirstOrDefault()
			}).ToList()
		};
	}
}
