/*
 * Brings a participant's StudiumSeminar rows into line with the course guideline seminars,
 * matching both sides by TemplateSemDetailId. Guideline entries without a matching row become new
 * seminars. Rows whose template left the guideline are deleted, and rows still listed and marked
 * CanSynchronize get name, group and contract flag refreshed. All changes collect in one context
 * and are written by a single save whose outcome, including any exception, goes into the returned
 * result. Express participants skip the comparison, so only a save with no pending changes runs.
 */
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels;
using lorvirex.AcademyOne.Models.Core.Protokoll;
using lorvirex.AcademyOne.Models.Core.Verwaltung;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Teilnehmer;

public partial class TeilnehmerSynchronizer
{
	/// <summary>
	///     Gleicht die Studiengang-Seminare an die Kursrichtlinien ab.
	/// </summary>
	/// <returns>Ein TeilnehmerSynchronizationResult der den Erfolg der Synchronisierung widerspiegelt.</returns>
	public async Task<TeilnehmerSynchronizationResult> SynchronizeStudiumSeminareWithKursrichtlinieSemAsync(int studid, string kurskey, string sachbearbeiter)
	{
		using A1VerwaltungContext a1VerwaltungContext = a1VerwaltungContextFactory.CreateDbContext();
		// Loaded outside the try blocks, so a failure here reaches the caller instead of landing
		// in the result.
		TeilnehmerViewModel teilnehmer = await GetBaseTeilnehmerForSynchronizationAsync(studid, kurskey);

		TeilnehmerSynchronizationResult tnSyncResult = new TeilnehmerSynchronizationResult
			{Studid = teilnehmer.Studid, KursKey = teilnehmer.KursKey};

		if (!teilnehmer.IsExpress)
		{
			// The three lookups are all started before any is awaited and are then awaited
			// together with Task.WhenAll, so reading .Result afterwards does not block.
			Task<List<KursrichtlinieSeminarViewModel>> kursrichtlinieSeminarTask =
				GetKursrichtlinieSeminarAsync(teilnehmer.KursKey);

			Task<List<StudiumSeminarViewModel>> teilnehmerStudiumSeminarTask =
				GetTeilnehmerStudiumSeminarAsync(teilnehmer.Studid, teilnehmer.KursKey);

			Task<StudiengangViewModel> studiengangTask = GetStudiengangAsync(teilnehmer.StudiengangKey);

			await Task.WhenAll(kursrichtlinieSeminarTask, teilnehmerStudiumSeminarTask, studiengangTask);

			teilnehmer.StudiumSeminare = teilnehmerStudiumSeminarTask.Result;
			StudiengangViewModel studiengang = studiengangTask.Result;
			studiengang.KursKey = kurskey;
			studiengang.KursRichtLinieSeminar = kursrichtlinieSeminarTask.Result;

			// Only entries having both a TemplateSemDetailId and a SEMKEY take part on either
			// side, so entries lacking either are never added or deleted.
			List<int> seminarTemplateIds = studiengang.KursRichtLinieSeminar
													  .Where(krsem => krsem.TemplateSemDetailId.HasValue && krsem.SEMKEY is not null)
													  .Select(k => k.TemplateSemDetailId!.Value).ToList();

			List<int> studiumSemTemplateIds = teilnehmer.StudiumSeminare
														.Where(slz => slz.TemplateSemDetailId.HasValue && slz.SEMKEY is not null)
														.Select(t => t.TemplateSemDetailId!.Value).ToList();

			var seminarSynchronization = new SeminarSynchronization();

			#region NEW SEMINARS

			// Except works on distinct IDs, so a template listed twice in the guideline still
			// yields one new seminar, built from its first guideline entry.
			seminarTemplateIds.Except(studiumSemTemplateIds).ToList().ForEach(x =>
			{
				KursrichtlinieSeminarViewModel krsem =
					studiengang.KursRichtLinieSeminar.First(k => k.TemplateSemDetailId == x);

				var newStudiumSeminar = new StudiumSeminar
				{
					SEMKEY = krsem.SEMKEY,
					STUDID = teilnehmer.Studid,
					STUDIENGANGTEILNEHMERID = teilnehmer.TeilnehmerId,
					VON = krsem.Von,
					BIS = krsem.Bis,
					Kurskey = kurskey,
					Name = krsem.SemesterName,
					SemesterGruppe = krsem.SemesterGruppe,
					TemplateStudiumSemesterId = krsem.SemesterId,
					TemplateSemDetailId = krsem.TemplateSemDetailId,
					Note = 0,
					Kosten = 0,
					IsStudienVertrag = krsem.IsStudienVertrag,
					PruefungsdatumFallback = krsem.PruefungsdatumBis
				};

				// Without an exam deadline in the guideline, the fallback is course start plus
				// KursDauer months. A course starting on 15 January with KursDauer 18 gets 15 July
				// of the following year.
				if (newStudiumSeminar.PruefungsdatumFallback is null)
				{
					newStudiumSeminar.PruefungsdatumFallback = teilnehmer.KursBeginn.AddMonths(krsem.KursDauer);
				}

				newStudiumSeminar.CopyXYZ(krsem);

				a1VerwaltungContext.StudiumSeminare.Add(newStudiumSeminar);

				seminarSynchronization.NoOfSeminarsAdded++;
			});

			#endregion NEW SEMINARS

			#region SEMINARS TO BE DELETED

			List<int> studiumLzIdsToDelete = new List<int>();

			// Only the first row for each removed template is queued, so further rows sharing that
			// template stay.
			studiumSemTemplateIds.Except(seminarTemplateIds).ToList().ForEach(x =>
			{
				if (teilnehmer.StudiumSeminare.FirstOrDefault(s => s.TemplateSemDetailId == x) is StudiumSeminarViewModel studiumSeminar)
				{
					studiumLzIdsToDelete.Add(studiumSeminar.StudiumSeminarId);
				}
			});

			seminarSynchronization.NoOfSeminarsDeleted = studiumLzIdsToDelete.Count;

			if (studiumLzIdsToDelete.Any())
			{
				// The rows are reloaded tracked with their SEMKEY navigation, so their attendance
				// can be summed before removal.
				List<StudiumSeminar> studiumSeminarsToDelete =
					await a1VerwaltungContext.StudiumSeminare.Include(s => s.SEMKEYNavigation)
											 .Where(s => studiumLzIdsToDelete.Contains(s.ID)).ToListAsync();

				seminarSynchronization.DeletedSeminarsAttendance =
					studiumSeminarsToDelete.Sum(s => s.SEMKEYNavigation.Anwesenheit);

				a1VerwaltungContext.StudiumSeminare.RemoveRange(studiumSeminarsToDelete);
			}

			#endregion SEMINARS TO BE DELETED

			#region SYNCHRONIZABLE SEMINARS

			// Refresh targets rows whose template is still in the guideline and that report
			// CanSynchronize. They are reloaded tracked by ID so the changes reach the save.
			HashSet<int> studiumSemIdsToSynchronize =
				teilnehmer.StudiumSeminare.Where(s => s.TemplateSemDetailId.HasValue &&
													  seminarTemplateIds.Contains(s.TemplateSemDetailId.Value) &&
													  s.CanSynchronize).Select(s => s.StudiumSeminarId).ToHashSet();

			seminarSynchronization.NoOfSeminarsSynchronized = studiumSemIdsToSynchronize.Count;

			(await a1VerwaltungContext.StudiumSeminare.Where(s => studiumSemIdsToSynchronize.Contains(s.ID))
									  .ToListAsync()).ForEach(studiumSeminar =>
			{
				KursrichtlinieSeminarViewModel? kursrichtlinieSeminar =
					studiengang.KursRichtLinieSeminar.FirstOrDefault(k =>
																		 k.TemplateSemDetailId == studiumSeminar.TemplateSemDetailId);

				if (kursrichtlinieSeminar is not null)
				{
					studiumSeminar.Name = kursrichtlinieSeminar.SemesterName;
					studiumSeminar.SemesterGruppe = kursrichtlinieSeminar.SemesterGruppe;
					studiumSeminar.IsStudienVertrag = kursrichtlinieSeminar.IsStudienVertrag;
					studiumSeminar.CopyXYZ(kursrichtlinieSeminar);
				}
			});

			#endregion SYNCHRONIZABLE SEMINARS
		}

		// The protocol-writing save runs only when a protocol context factory exists and a
		// sachbearbeiter is given, and a plain save runs otherwise. Either way an exception is
		// stored in the result with Success false instead of being thrown.
		if (a1ProtokollContextFactory is not null && !string.IsNullOrWhiteSpace(sachbearbeiter))
		{
			try
			{
				using A1_ProtokollContext a1ProtokollContext = a1ProtokollContextFactory.CreateDbContext();

				await a1VerwaltungContext.SaveChangesAsync(a1ProtokollContext, A1VerwaltungContext.ProtokollTyp.NONE,
														   sachbearbeiter);

				tnSyncResult.Success = true;
			}
			catch (Exception e)
			{
				tnSyncResult.Exception = e;
				tnSyncResult.Success = false;
			}
		}
		else
		{
			try
		{
			await a1VerwaltungContext.SaveChangesAsync();
			tnSyncResult.Success = true;
		}
		catch (Exception e)
		{
			tnSyncResult.Exception = e;
			tnSyncResult.Success = false;
		}
		}

		return tnSyncResult;
	}
}
