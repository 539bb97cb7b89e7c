/*
 * Builds a TeilnehmerWebtestViewModel for one voter and study id from two databases. The result
 * record comes first from StudiumLZData and, only when no row matches there, from
 * StudiumLZModules; each path sets grade, pass flag, title and grading scheme. The voter's answers
 * are then loaded from NSurvey, mapped to questions through MapWebtestFrage, ordered by ranking
 * and scored. When neither table matches, the result fields keep their defaults.
 */
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Teilnehmer;

using System;
using System.Linq;
using System.Threading.Tasks;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Webtest;
using lorvirex.AcademyOne.Models.Core.Verwaltung;
using lorvirex.AcademyOne.NSurvey.Model;

public partial class TeilnehmerWebtest
{
	public async Task<TeilnehmerWebtestViewModel> GetWebtestDetails(int voterId, int studid)
	{
		var viewModel = new TeilnehmerWebtestViewModel();
		await using (var a1Context = this.a1VerwaltungContextFactory.CreateDbContext())
		{
			// The existence check runs first, so the later FirstOrDefaultAsync result is read only
			// when a matching row exists.
			if(a1Context.StudiumLZData.Any(s => s.VoterId == voterId && s.StudiumLZ.STUDID == studid))
			{
				var studiumLZ = await a1Context.StudiumLZData.Where(s => s.VoterId == voterId && s.StudiumLZ.STUDID == studid)
					.Select(s => new
					{
						s.StudiumLZ.Bestanden,
						s.StudiumLZ.Bewertung,
						s.StudiumLZ.STUDID,
						s.StudiumLZ.Kurskey,
						LZDetailId = s.StudiumLZ.KRLZ.LZDetail.templ_LZDetailID ?? 0,
						s.StudiumLZID,
						KurskeyLeistung = s.StudiumLZ.KRLZ.KURSKEY,
						SurveyId = s.StudiumLZ.KRLZ.LZDetail.templ_LZDetail.WebtestID,
						s.StudiumLZ.KRLZ.LZDetail.Bez
					}).FirstOrDefaultAsync();

				viewModel.Bestanden = studiumLZ.Bestanden;
				viewModel.Bewertung = studiumLZ.Bewertung;
				viewModel.STUDID = studiumLZ.STUDID;
				viewModel.KURSKEY = studiumLZ.Kurskey;
				viewModel.VoterId = voterId;
				viewModel.StudiumLZId = studiumLZ.StudiumLZID;

				// A linked survey means the detail's own Bez is the title and grading scheme 1
				// applies; otherwise the exam template supplies both.
				if(studiumLZ.SurveyId != null)
				{
					viewModel.Titel = studiumLZ.Bez;
					viewModel.BewertungsSchema = 1;
				}
				else
				{
					// Templates match by prefix: a KurskeyLeistung of "ABC123" matches STUDGANGKEY
					// "ABC". With no match, Titel and BewertungsSchema stay null.
					var templStudiengPrufung = await a1Context.TemplateStudiengangPruefungs.Where(s => s.LzDetailId == studiumLZ.LZDetailId && studiumLZ.KurskeyLeistung.StartsWith(s.STUDGANGKEY))
						.Select(s => new
						{
							s.Name,
							s.Bewertungsschema
						}).FirstOrDefaultAsync();

					viewModel.Titel = templStudiengPrufung?.Name;
					viewModel.BewertungsSchema = templStudiengPrufung?.Bewertungsschema;
				}
			}
			else if(a1Context.StudiumLZModules.Any(s => s.VoterID == voterId && s.STUDID == studid))
			{
				// The grade is the Note of the attempt with the highest Versuch, cast to int.
				// Without attempts, the module's own Bewertung is used.
				var studiumLZModule = await a1Context.StudiumLZModules.Include(a => a.StudiumLZModuleVersuches).Where(s => s.VoterID == voterId && s.STUDID == studid)
					.Select(s => new
					{
						s.Bestanden,
						Bewertung = s.StudiumLZModuleVersuches.Any() ? (int)s.StudiumLZModuleVersuches.OrderByDescending(s => s.Versuch).FirstOrDefault().Note : s.Bewertung,
						s.STUDID,
						s.KURSKEY,
						s.ModulLZDetailID,
						s.TeilnehmerModul.ModulID
					}).FirstOrDefaultAsync();

				viewModel.Bestanden = studiumLZModule.Bestanden;
				viewModel.Bewertung = studiumLZModule.Bewertung;
				viewModel.STUDID = studiumLZModule.STUDID;
				viewModel.KURSKEY = studiumLZModule.KURSKEY;
				viewModel.ModulLZDetailId = studiumLZModule.ModulLZDetailID;
				viewModel.VoterId = voterId;
				var modulPrufung = await a1Context.ModulPruefungs.Where(s => s.ModulLzDetailId == studiumLZModule.ModulLZDetailID && s.ModulId == studiumLZModule.ModulID)
					.Select(s => new
					{
						s.Name,
						s.Bewertungsschema
					}).FirstOrDefaultAsync();

				viewModel.Titel = modulPrufung?.Name;
				viewModel.BewertungsSchema = modulPrufung?.Bewertungsschema;
			}

			await using (var nsurveyContext = this.nSurveyContextFactory.CreateDbContext())
			{
				// AsSplitQuery loads the voter, its answers and their questions in separate SQL
				// queries instead of one join.
				var voter = await nsurveyContext.vts_tbVoter.Include(s => s.vts_tbVoterAnswers).ThenInclude(s => s.Answer).ThenInclude(s => s.Question)
					.Where(s => s.VoterID == voterId)
					.AsSplitQuery()
					.SingleOrDefaultAsync();

				if (voter != null)
				{
					// On platform 2, chosen answers are marked "1" and unchosen survey answers are
					// appended as "0". With answers 1, 2 and 3 and answer 2 chosen, answer 2
					// becomes "1" and answers 1 and 3 are added as "0".
					if (verwaltungRepository.Settings.ChangelogPlattformId == 2 && voter.SurveyID != null)
					{
						voter.vts_tbVoterAnswers.ToList()
							.ForEach(a =>
							{
								a.AnswerText = "1";
							});

						var answers = await nsurveyContext.vts_tbAnswer.Where(a => a.Question.SurveyId == voter.SurveyID)
							.ToListAsync();

						foreach (var answer in answers)
						{
							if (!voter.vts_tbVoterAnswers.Any(a => a.AnswerID == answer.AnswerId))
							{
								// The appended Answer and Question are new objects holding only
								// ids, score and selection (false when null).
								voter.vts_tbVoterAnswers.Add(new vts_tbVoterAnswers
								{
									AnswerID = answer.AnswerId,
									AnswerText = "0",
									Answer = new vts_tbAnswer()
									{
										QuestionId = answer.QuestionId,
										ScorePoint = answer.ScorePoint,
										AnswerId = answer.AnswerId,
										Selected = answer.Selected ?? false,
										Question = new vts_tbQuestion()
										{
											QuestionId = answer.QuestionId
										}
									}
								});
							}
						}
					}

					// Deduplication by QuestionId is needed because answers reach the same
					// question through separate objects.
					var Fragen = voter.vts_tbVoterAnswers.Select(s => s.Answer.Question).DistinctBy(s => s.QuestionId)
						.ToList();

					viewModel.Fragen = Fragen.Select(this.MapWebtestFrage)
						.ToList();

					foreach (var frage in viewModel.Fragen)
					{
						// Each question takes the ranking of its first mapped answer, which then
						// orders the list.
						frage.Ranking = frage.Antworten.FirstOrDefault().Ranking;
					}

					viewModel.Fragen = viewModel.Fragen.OrderBy(s => s.Ranking).ToList();

					// Points are computed only after Fragen is set, since both helpers read the
					// view model.
					viewModel.Punkte = await this.GetWebtestPunkte(viewModel);
					viewModel.MaxPunkte = this.GetWebtestMaxPunkte(viewModel);
				}
			}
		}
		return viewModel;
	}
}
