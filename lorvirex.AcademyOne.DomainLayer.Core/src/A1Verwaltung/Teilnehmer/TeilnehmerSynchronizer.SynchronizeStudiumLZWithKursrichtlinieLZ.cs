/*
 * Brings a participant's stored learning-goal checks and modules in line with the course guideline
 * and the study-programme template. The first method compares the participant's checks with the
 * guideline's checks by template detail id. It adds missing checks, deletes surplus ones that may
 * be synchronized along with their data rows, and updates matching ones. The second method adds
 * template modules the participant does not yet have. Each method creates its own context and
 * saves once at the end, so all staged changes are written in one `SaveChanges` call.
 */
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels;
using lorvirex.AcademyOne.Models.Core.Protokoll;
using lorvirex.AcademyOne.Models.Core.Verwaltung;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Teilnehmer;

public partial class TeilnehmerSynchronizer
{
	/// <summary>
	///     Gleicht die Studiengang-Lernzielkontrollen an die Kursrichtlinien ab.
	/// </summary>
	/// <returns>Ein TeilnehmerSynchronizationResult der den Erfolg der Synchronisierung widerspiegelt.</returns>
	public async Task<TeilnehmerSynchronizationResult> SynchronizeStudiumLZWithKursrichtlinieLZAsync(int studid, string kurskey, string sachbearbeiter)
	{
		using A1VerwaltungContext a1VerwaltungContext = a1VerwaltungContextFactory.CreateDbContext();
		TeilnehmerViewModel teilnehmer = await GetBaseTeilnehmerForSynchronizationAsync(studid, kurskey);

		// The result starts with the participant's ids; `Success` is set only by the save below.
		TeilnehmerSynchronizationResult tnSyncResult = new TeilnehmerSynchronizationResult
			{Studid = teilnehmer.Studid, KursKey = teilnehmer.KursKey};

		// Express participants skip every learning-goal change, but the save still runs and
		// reports success when there is nothing to write.
		if (!teilnehmer.IsExpress)
		{
			Task<List<KursrichtlinieLzViewModel>> kursrichtlinieLZTask = GetKursrichtlinieLzAsync(teilnehmer.KursKey);
			Task<List<StudiumLzViewModel>> studiumLzTask = GetTeilnehmerStudiumLzAsync(teilnehmer.Studid, teilnehmer.KursKey);
			Task<StudiengangViewModel> studiengangTask = GetStudiengangAsync(teilnehmer.StudiengangKey);

			// `.Result` is read only after `WhenAll`, so those reads do not block.
			await Task.WhenAll(kursrichtlinieLZTask, studiumLzTask, studiengangTask);

			teilnehmer.StudiumLz = studiumLzTask.Result;
			StudiengangViewModel studiengang = studiengangTask.Result;
			studiengang.KursKey = kurskey;
			studiengang.KursRichtLinieLz = kursrichtlinieLZTask.Result;

			// Entries without a template detail id are dropped from both lists, so they are never
			// added, deleted or updated by this synchronization.
			List<int> kursrichtlinieTemplateLzIds = studiengang.KursRichtLinieLz.Where(krlz => krlz.TemplateLzDetailId.HasValue)
															   .Select(k => k.TemplateLzDetailId!.Value).ToList();

			List<int> studiumLzTemplateLzIds = teilnehmer.StudiumLz.Where(slz => slz.TemplateLzDetailId.HasValue)
														 .Select(t => t.TemplateLzDetailId!.Value).ToList();

			// For example, guideline ids {5,7,9} against participant ids {5,9,11} yield only 7 to
			// add. With duplicate ids, the first guideline entry wins. The check date is the
			// course start plus the suggested month offset: a 1 March start with offset 2 gives 1
			// May.
			kursrichtlinieTemplateLzIds.Except(studiumLzTemplateLzIds).ToList().ForEach(x =>
			{
				KursrichtlinieLzViewModel krlz = studiengang.KursRichtLinieLz.First(k => k.TemplateLzDetailId == x);

				var newStudiumLz = new StudiumLZ
				{
					angemeldet = false,
					Endnote = krlz.EndnotenRelevant,
					KRLZID = krlz.KursrichtlinieLzId,
					LZDatum = teilnehmer.KursBeginn.AddMonths(krlz.VorschlagMonat),
					STUDID = teilnehmer.Studid,
					Kurskey = teilnehmer.KursKey,
					Bestanden = false
				};

				// Checks in form group 3 get a data row carrying the web test id. It is attached
				// through the navigation collection, so it is inserted together with its parent.
				if (krlz.LzFormGruppe == 3)
				{
					var newStudiumLzData = new StudiumLZDatum
					{
						SurveyId = krlz.WebTestId
					};

					newStudiumLz.StudiumLZData.Add(newStudiumLzData);
				}

				a1VerwaltungContext.StudiumLZs.Add(newStudiumLz);
			});

			HashSet<int> studiumLzIdsToDelete = new HashSet<int>();
			HashSet<int> studiumLzDatumIdsToDelete = new HashSet<int>();

			// The reverse difference gives the ids to remove, such as 11 in the example above.
			// Only the first participant entry with that id and `CanSynchronize` set is marked;
			// others stay.
			studiumLzTemplateLzIds.Except(kursrichtlinieTemplateLzIds).ToList().ForEach(x =>
			{
				StudiumLzViewModel? studiumLzToDelete =
					teilnehmer.StudiumLz.FirstOrDefault(s => s.TemplateLzDetailId == x && s.CanSynchronize);

				if (studiumLzToDelete is not null)
				{
					studiumLzIdsToDelete.Add(studiumLzToDelete.StudiumLzId);

					if (studiumLzToDelete.StudiumLzDatumId.HasValue)
						studiumLzDatumIdsToDelete.Add(studiumLzToDelete.StudiumLzDatumId.Value);
				}
			});

			// The rows are loaded by id and removed. Data rows are removed only when at least one
			// check is being deleted.
			if (studiumLzIdsToDelete.Any())
			{
				List<StudiumLZ> studiumLzToDelete =
					a1VerwaltungContext.StudiumLZs.Where(lz => studiumLzIdsToDelete.Contains(lz.ID)).ToList();

				a1VerwaltungContext.StudiumLZs.RemoveRange(studiumLzToDelete);

				if (studiumLzDatumIdsToDelete.Any())
				{
					List<StudiumLZDatum> studiumLzDatenToDelete = a1VerwaltungContext.StudiumLZData
																					  .Where(lzd =>
																								 studiumLzDatumIdsToDelete.Contains(
																									 lzd.ID)).ToList();

					a1VerwaltungContext.StudiumLZData.RemoveRange(studiumLzDatenToDelete);
				}
			}

			// Only existing entries that may be synchronized and whose template id is still in the
			// guideline are updated. Checks added above are not in this set.
			HashSet<int> studiumLzIdsToSynchronize =
				teilnehmer.StudiumLz.Where(slz => slz.CanSynchronize &&
												  slz.TemplateLzDetailId.HasValue &&
												  kursrichtlinieTemplateLzIds.Contains(slz.TemplateLzDetailId.Value))
						  .Select(l => l.StudiumLzId).ToHashSet();

			// Each loaded check is matched to the guideline by its `KRLZID`, not by template id.
			// Checks with no match are left unchanged. A data row is created only if the check has
			// none yet.
			a1VerwaltungContext.StudiumLZs.Include(s => s.StudiumLZData)
							   .Where(s => studiumLzIdsToSynchronize.Contains(s.ID)).ToList()
				.ForEach(studiumLz =>
				{
					KursrichtlinieLzViewModel? kursrichtlinieLz =
						studiengang.KursRichtLinieLz.FirstOrDefault(k => k.KursrichtlinieLzId == studiumLz.KRLZID);

					if (kursrichtlinieLz is not null)
					{
						studiumLz.Endnote = kursrichtlinieLz.EndnotenRelevant;

						if (kursrichtlinieLz.LzFormGruppe == 3 && !studiumLz.StudiumLZData.Any())
						{
							var newStudiumLzData = new StudiumLZDatum
							{
								SurveyId = kursrichtlinieLz.WebTestId
							};

							studiumLz.StudiumLZData.Add(newStudiumLzData);
						}
					}
				});
		}

		// The protocol-writing save is used only when a protocol factory exists and a clerk name
		// is given. In both branches, exceptions are stored in the result instead of being thrown.
		if (a1ProtokollContextFactory is not null && !string.IsNullOrWhiteSpace(sachbearbeiter))
			try
			{
				await a1VerwaltungContext.SaveChangesAsync(a1ProtokollContextFactory.CreateDbContext(),
														   A1VerwaltungContext.ProtokollTyp.None, sachbearbeiter);

				tnSyncResult.Success = true;
			}
			catch (Exception e)
			{
				tnSyncResult.Exception = e;
				tnSyncResult.Success = false;
			}
		else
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

		return tnSyncResult;
	}

	/// <summary>
	/// Adds the template modules the participant is missing, all with the given start date. Unlike
	/// the method above, save errors propagate to the caller.
	/// </summary>
	public async Task SynchronizeModuleWithTemplate(int studid, string kursKey, DateTime startDate)
	{
		using A1VerwaltungContext a1VerwaltungContext = a1VerwaltungContextFactory.CreateDbContext();

		TeilnehmerViewModel teilnehmer = await GetBaseTeilnehmerAsync(studid, kursKey);

		Task<List<TemplatestudiengangModuleViewModel>> studiengangModuleTask =
			GetTemplateStudiengangModuleViewModelAsync(null, teilnehmer.StudiengangKey, teilnehmer.VariantenId, true);

		// These includes are needed because the comparison further down reads
		// `Modul.ModulVersionVersionModul` on each participant module.
		Task<List<TeilnehmerModule>> teilnehmerModuleTask = a1VerwaltungContext
			.TeilnehmerModules.Include(m => m.Modul.ModulVersionVersionModul)
			.Include(m => m.Modul.ModulVersionStammModuls)
			.Where(tm => tm.STUDID == studid && tm.KURSKEY == kursKey).ToListAsync();

		await Task.WhenAll(studiengangModuleTask, teilnehmerModuleTask);

		List<TemplatestudiengangModuleViewModel> studiengangModule = studiengangModuleTask.Result;
		List<TeilnehmerModule> teilnehmerModule = teilnehmerModuleTask.Result;

		studiengangModule.ForEach(studiengangModul =>
		{
			// For a versioned template module, it is skipped if any participant module id appears
			// in its `ModulVersionenStammModul` list or equals its `ModulId`. Otherwise the new
			// entry uses `VersionModulId`.
			if (studiengangModul.VersionModulId.HasValue && studiengangModul.VersionModul is not null)
			{
				if (!teilnehmerModule.Any(a => studiengangModul.ModulVersionenStammModul.Contains(a.ModulID)) &&
					!teilnehmerModule.Any(a => a.ModulID == studiengangModul.ModulId))
				{
					TeilnehmerModule newTeilnehmerModule = new TeilnehmerModule
						{
							STUDID = studid,
							KURSKEY = kursKey,
							Anerkannt = false,
							BerechnungManuell = studiengangModul.BerechnungManuell,
							ModulID = studiengangModul.VersionModulId.Value,
							ModulTypId = studiengangModul.ModulTypId,
							StartDatum = startDate,
							HasPraxisbericht = studiengangModul.Praxisbericht
						};

					a1VerwaltungContext.TeilnehmerModules.Add(newTeilnehmerModule);
				}
			}
			else
			{
				// Otherwise, a participant module counts as present when its version's
				// `StammModulId` matches, or, if it has no version, when its own id matches.
				if (!teilnehmerModule.Any(a => a.Modul.ModulVersionVersionModul is not null
					? a.Modul.ModulVersionVersionModul.StammModulId == studiengangModul.ModulId
					: a.ModulID == studiengangModul.ModulId))
				{
					TeilnehmerModule newTeilnehmerModule = new TeilnehmerModule
						{
							STUDID = studid,
							KURSKEY = kursKey,
							Anerkannt = false,
							BerechnungManuell = studiengangModul.BerechnungManuell,
							ModulID = studiengangModul.ModulId,
							ModulTypId = studiengangModul.ModulTypId,
							StartDatum = startDate,
							HasPraxisbericht = studiengangModul.Praxisbericht
						};

					a1VerwaltungContext.TeilnehmerModules.Add(newTeilnehmerModule);
				}
			}
		});

		await a1VerwaltungContext.SaveChangesAsync();
	}
}
