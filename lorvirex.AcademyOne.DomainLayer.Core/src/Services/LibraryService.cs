/*
 * Loads multiple-choice question catalogues with their questions and answers from the survey
 * database, and lists a participant's multiple-choice exams from the administration database. Each
 * query opens its own short-lived no-tracking context from a factory, so queries can run at the
 * same time without sharing a context. Library details are built in two steps: libraries with
 * their answered questions first, then all answers for those questions in one query, matched back
 * by question id. Exam lists merge study-programme and module exams, keep only those with at least
 * one catalogue, and sort them by title.
 */
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.NSurvey;
using lorvirex.AcademyOne.Models.Core.Verwaltung;
using lorvirex.AcademyOne.NSurvey.Model;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.DomainLayer.Core.Services
{
	public class LibraryService
	{
		private readonly IDbContextFactory<A1NSurveyContext> nsurveyContextFactory;
		private readonly IDbContextFactory<A1VerwaltungContext> verwaltungContextFactory;

		public LibraryService(IDbContextFactory<A1NSurveyContext> nsurveyContextFactory, IDbContextFactory<A1VerwaltungContext> verwaltungContextFactory)
		{
			this.nsurveyContextFactory = nsurveyContextFactory;
			this.verwaltungContextFactory = verwaltungContextFactory;
		}

		/// <summary>
		/// Returns null when no library has that id.
		/// </summary>
		public async Task<LibraryViewModel> GetLibraryDetails(int libraryId) {
			return (await GetLibrariesDetails(new HashSet<int>() { libraryId }))
				.SingleOrDefault();
		}

		public async Task<List<LibraryViewModel>> GetLibrariesDetails(HashSet<int> libraryIds)
		{
			using var nsurveyContext = this.nsurveyContextFactory.CreateDbContext();
			nsurveyContext.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;

			// AsSplitQuery loads the questions in a separate SQL statement. Only questions with at
			// least one answer are included, so a library without answered questions comes back
			// with an empty Fragen list.
			var libraries = await nsurveyContext.vts_tbLibrary
				.AsSplitQuery()
				.Where(l => libraryIds.Contains(l.LibraryId))
				.Select(l => new LibraryViewModel {
					LibraryId = l.LibraryId,
					Titel = l.LibraryName,
					Fragen = l.vts_tbQuestion
						.Where(a => a.vts_tbAnswer.Any())
						.Select(f => new FragenViewModel {
							LibraryId = f.LibraryId,
							FrageId = f.QuestionId,
							Frage = f.QuestionText
						}).ToList()
				})
				.ToListAsync();

			// Skips the answer query when no library has questions, for example when the id set is
			// empty or no id matches.
			if (libraries.SelectMany(l => l.Fragen).Any())
			{
				var questionIds = libraries.SelectMany(f => f.Fragen.Select(q => q.FrageId)).ToHashSet();
				var antworten = await GetAntworten(questionIds);

				libraries.SelectMany(l => l.Fragen).ToList().ForEach(frage =>
				{
					// Each question scans the whole answer list, so the cost grows with the number
					// of questions times the number of answers.
					frage.Antworten = antworten.Where(a => a.FrageId == frage.FrageId).ToList();
				});
			}

			return libraries;
		}

		private async Task<List<AntwortViewModel>> GetAntworten(HashSet<int> questionIds)
		{
			using var nsurveyContext = this.nsurveyContextFactory.CreateDbContext();
			nsurveyContext.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;

			// Richtig falls back to false when Selected is null.
			return await nsurveyContext.vts_tbAnswer
				.Where(a => questionIds.Contains(a.QuestionId))
				.Select(a => new AntwortViewModel {
					Antwort = a.AnswerText,
					AntwortId = a.AnswerId,
					FrageId = a.QuestionId,
					Richtig = a.Selected ?? false,
					Punkte = a.ScorePoint
				}).ToListAsync();
		}

		public async Task<List<PruefungViewModel>> GetTeilnehmerPruefungen(ViewModels.Teilnehmer.BaseTeilnehmer baseTeilnehmer)
		{
			// Both tasks start before either is awaited, and each creates its own context. This is
			// needed because a single DbContext does not support parallel operations.
			var pruefungStudgTask = GetTeilnehmerPruefungenStudiengang(baseTeilnehmer);
			var pruefungModulTask = GetTeilnehmerPruefungenModul(baseTeilnehmer);

			await Task.WhenAll(new[] { pruefungStudgTask, pruefungModulTask });

			// Result is read only after WhenAll has finished both tasks, so it does not block.
			var pruefungStudg = pruefungStudgTask.Result;
			var pruefungModul = pruefungModulTask.Result;

			var pruefungen = new List<PruefungViewModel>();
			if (pruefungStudg != null)
			{
				pruefungen.AddRange(pruefungStudg);
			}
			if (pruefungModul != null)
			{
				pruefungen.AddRange(pruefungModul);
			}

			// Study-programme and module exams are sorted together by title.
			return pruefungen
				.OrderBy(p => p.Titel)
				.ToList();
		}

		private async Task<List<PruefungViewModel>> GetTeilnehmerPruefungenStudiengang(ViewModels.Teilnehmer.BaseTeilnehmer baseTeilnehmer)
		{
			using var verwaltungContext = this.verwaltungContextFactory.CreateDbContext();
			verwaltungContext.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;

			// Keeps only multiple-choice templates (Typ 1) without an LzDetailId. The filter on
			// Libraries runs in memory after ToListAsync.
			return (await verwaltungContext.TemplateStudiengangPruefungs
				.Where(p => p.STUDGANGKEY == baseTeilnehmer.StudiengangKey && p.Typ == 1 && !p.LzDetailId.HasValue) // Typ == 1 => Multiple Choice
				.Select(l => new PruefungViewModel {
					BewertungsSchema = l.Bewertungsschema,
					PruefungsId = l.TemplateStudgangPruefungId,
					Titel = l.Name,
					Libraries = l.TemplateStudiengangPruefungKataloges
							.Select(k => new LibraryViewModel { LibraryId = k.KatalogId, Titel = k.KatalogName, CountFragen = k.AnzahlFragen })
							.ToList()
				}).ToListAsync())
				.Where(p => p.Libraries.Count > 0)
				.ToList();
		}

		private async Task<List<PruefungViewModel>> GetTeilnehmerPruefungenModul(ViewModels.Teilnehmer.BaseTeilnehmer baseTeilnehmer)
		{
			using var verwaltungContext = this.verwaltungContextFactory.CreateDbContext();
			verwaltungContext.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;

			// ToHashSet runs this query synchronously before the exam query starts. The resulting
			// set is then used in that query's Contains.
			var modulIds = verwaltungContext.TeilnehmerModules
				.Where(tn => tn.STUDID == baseTeilnehmer.Studid && tn.KURSKEY == baseTeilnehmer.KursKey)
				.Select(m => m.ModulID)
				.ToHashSet();

			// Keeps only active multiple-choice module exams whose ModulId is among the
			// participant's modules. IsModulpruefung sets them apart from study-programme exams in
			// the merged list.
			return (await verwaltungContext.ModulPruefungs
				.Where(mp => mp.Aktiv == true && mp.Typ == 1 && mp.ModulId != null && modulIds.Contains((Guid)mp.ModulId)) // Typ == 1 => Multiple Choice
				.Select(mp => new PruefungViewModel {
					PruefungsId = mp.ModulPruefungId,
					BewertungsSchema = mp.Bewertungsschema,
					IsModulpruefung = true,
					Titel = mp.Name,
					Libraries = mp.ModulPruefungKataloges.Select(p => new LibraryViewModel { Titel = p.KatalogName, LibraryId = p.KatalogId, CountFragen = p.AnzahlFragen }).ToList()
				}).ToListAsync())
				.Where(p => p.Libraries.Count > 0)
				.ToList();
		}
	}
}
