/*
 * Rebuilds a participant's module-related study data for one course. It loads the participant,
 * their study records and the course template in two parallel rounds, queues deletions on one
 * verwaltung context and saves them in one call. The first round must finish first, because the
 * second needs the participant's Studiengang key, variant and seminar unit ids. Seminar bookings,
 * non-recognised participant modules without credits, the matching document rows and every loaded
 * StudiumLhModule row are removed. The Abschlussdokumente synchronisation is then called, and the
 * save outcome or its exception is returned in the result.
 */
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels;
using lorvirex.AcademyOne.Models.Core.Verwaltung;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Teilnehmer
{
	public partial class TeilnehmerSynchronizer
	{

		/// <summary>
		/// A null modulIds puts no module filter on the document query or on the participant-module
		/// filter. Exceptions from the loads are not caught here; only a failed save ends up in
		/// result.Exception.
		/// </summary>
		public async Task<TeilnehmerSynchronizationResult> UpdateTeilnehmerModuleAsync(int studid, string kursKey, HashSet<Guid> modulIds, DateTime? stichtag, string sachbearbeiter)
		{
			// This one context collects every removal, so a single SaveChanges writes them
			// together; it is disposed when the method returns.
			using var a1VerwaltungContext = a1VerwaltungContextFactory.CreateDbContext();

			// These loads get only ids and keys, so they can start together. The teilnehmerModule
			// and studiumDokumente tasks are awaited only in the second WhenAll.
			var baseTeilnehmerTask = GetBaseTeilnehmerForSynchronizationAsync(studid, kursKey);

			var studiumLhTask = GetTeilnehmerStudiumLhModulAsync(modulIds, studid, kursKey);

			var studiumLzTask = GetTeilnehmerStudiumLzModuleAsync(modulIds, studid, kursKey);

			var studiumSeminareTask = GetTeilnehmerStudiumSeminareAsync(modulIds, studid, kursKey);

			var teilnehmerModuleTask = GetTeilnehmerTeilnehmerModuleAsync(modulIds, studid, kursKey);

			var studiumDokumenteTask = GetTeilnehmerStudiumDokumenteAsync(modulIds, studid, kursKey);

			await Task.WhenAll(baseTeilnehmerTask, studiumLhTask, studiumLzTask, studiumSeminareTask);

			// This query is started without await, so it runs on the shared context while the
			// second round loads. Rows without a ModulId are always included, and a null modulIds
			// includes every module.
			var studiumDokDel = a1VerwaltungContext.StudiumDokumentes.Where(s => s.STUDID == studid
			&& s.KURSKEY == kursKey
			&& s.ModulDokID.HasValue
			&& (modulIds == null || !s.ModulId.HasValue || modulIds.Contains(s.ModulId.Value))).ToListAsync();

			var teilnehmer = baseTeilnehmerTask.Result;


			teilnehmer.StudiumLhModule = studiumLhTask.Result;
			teilnehmer.StudiumLzModule = studiumLzTask.Result;
			teilnehmer.StudiumSeminare = studiumSeminareTask.Result;


			var result = new TeilnehmerSynchronizationResult()
			{
				Studid = teilnehmer.Studid,
				KursKey = teilnehmer.KursKey
			};



			// This round needs the participant's Studiengang key, variant and seminar unit ids,
			// which is why it starts only after the first WhenAll.
			var templateModulTask = GetTemplateStudiengangModuleViewModelAsync(modulIds, teilnehmer.StudiengangKey, teilnehmer.VariantenId, false);
			var referenzSeminareTask = LoadTeilnehmerReferenzSeminarIdsAsync(teilnehmer.SeminarEinheitIds);
			var studiengangTask = GetStudiengangAsync(teilnehmer.StudiengangKey);
			var kursrichtlinieLhTask = GetKursrichtlinieLhAsync(teilnehmer.KursKey);
			var kursrichtlinieSeminarTask = GetKursrichtlinieSeminarAsync(teilnehmer.KursKey);
			var KursdokumenteTask = GetKursDokumenteAsync(kursKey);
			var teilnehmerAdresseOnlineTask = GetCurrentVersandAdresseAndIsOnlineAsync(teilnehmer);

			await Task.WhenAll(templateModulTask, referenzSeminareTask, studiengangTask, teilnehmerAdresseOnlineTask, kursrichtlinieLhTask, kursrichtlinieSeminarTask, KursdokumenteTask
			, teilnehmerModuleTask, studiumDokumenteTask);




			teilnehmer.ReferenzSeminarEinheitIds = await referenzSeminareTask;
			var (versandAdresse, isOnline) = await teilnehmerAdresseOnlineTask;

			teilnehmer.AkuelleVersandAdresse = versandAdresse;
			teilnehmer.Online = isOnline;

			teilnehmer.StudiumDokumente = studiumDokumenteTask.Result;
			teilnehmer.TeilnehmerModule = teilnehmerModuleTask.Result;
			var studiengang = studiengangTask.Result;

			// The course-specific data is stored on the studiengang view model, so the later steps
			// read template modules, course documents and guidelines from one object.
			studiengang.KursKey = kursKey;

			studiengang.TemplatestudiengangModuleViewModels = templateModulTask.Result;
			studiengang.Kursdokumente = KursdokumenteTask.Result;
			studiengang.KursRichtLinieLh = kursrichtlinieLhTask.Result;
			studiengang.KursRichtLinieSeminar = kursrichtlinieSeminarTask.Result;

			// The document query must finish before the synchronous seminar queries further down,
			// because EF Core allows only one operation at a time on a context.
			await Task.WhenAll(studiumDokDel);

			var tnModule = teilnehmer.TeilnehmerModule.Where(f => modulIds == null || modulIds.Count() == 0 || modulIds.Contains(f.ModulId)).ToList();

			var tnModuleToDelete = new HashSet<Guid>();

			tnModule.ForEach(t => tnModuleToDelete.Add(t.ModulId));
			List<Guid> ignoreErsatzModul = new();
			studiengang.ErsatzModule.ForEach(e => ignoreErsatzModul.Add(e.oid));

			var vorhandeneModuleNichtSynchronisieren = stichtag.HasValue ? teilnehmer.TeilnehmerModule.Where(tm => tm.Anerkannt || tm.StornoDatum <= stichtag).Select(a => a.ModulId).ToList() : new List<Guid>();

			var nichtAngerechnet = teilnehmer.TeilnehmerModule.Where(tm => !tm.Anerkannt).ToList();
			var vorhandeneModuleIdsNichtAngerechnet = nichtAngerechnet.Select(u => u.ModulId).ToList();
			var vorhandeneModulIds = teilnehmer.TeilnehmerModule.Select(u => u.ModulId).ToList();

			var modulIdsToAdd = studiengang.TemplatestudiengangModuleViewModels.Where(tm => tm.Modulid != ModulMitDiplomKomponenteId).Select(tm => tm.ModulId).ToList().Except(vorhandeneModulIds).ToList();
			modulIdsToAdd = modulIdsToAdd.Except(ignoreErsatzModul).ToList();


			HashSet<Guid> modulIdsToAddTemp = new();

			foreach (var modulid in modulIdsToAdd)
			{
				var ersatzModule = studiengang.TemplatestudiengangModuleViewModels.SingleOrDefault(t => t.ModulId == modulid).ModulVersionenStammModul;
				if (ersatzModule.Any(v => !vorhandeneModulIds.Contains(v)))
				{
					modulIdsToAddTemp.Add(modulid);
				}
			}
			modulIdsToAdd = modulIdsToAdd.Except(modulIdsToAddTemp).ToList();

			var vorhandeneTemplateSeminarIds = nichtAngerechnet.SelectMany(m => m.ModulSeminarTemplateIds).ToList();
			vorhandeneTemplateSeminarIds.AddRange(teilnehmer.ReferenzSeminarEinheitIds);

			var vorhandeneneModulLehreinheitTemplateIds = nichtAngerechnet.SelectMany(l => l.ModulLehreinheitTemplateIds).ToList();
			#region StudiumLhModule
			var stdLhModulIds = teilnehmer.StudiumLhModulIds;

			var ct = teilnehmer.StudiumLhModule.Where(s => s.StudStatusId == 40 || s.StudStatusId == 20).ToList();
			var orphanedContentIds = stdLhModulIds.Except(vorhandeneneModulLehreinheitTemplateIds).ToList();

			var fehlt = teilnehmer.StudiumLhModule.Where(s => s.StudStatusId != 40 && s.StudStatusId != 20).ToList();

			ct.AddRange(fehlt);

			#endregion

			#region StudiumDokumente

			var stdDokumente = teilnehmer.StudiumDokumente.Where(s => !s.KursDokId.HasValue).ToList();

			var orphanedModulLehreinheitTemplateIDs = stdDokumente.Select(t => t.ModulLehreinheitTemplateId).ToList().Except(vorhandeneneModulLehreinheitTemplateIds).ToList();

			// With the non-40/20 rows appended below, stdDok holds every document without a
			// KursDokId. For example, rows with status 20, 10 and 40 all become delete candidates.
			var stdDok = stdDokumente.Where(s => s.StudStatusId == 40 || s.StudStatusId == 20).ToList();

			var stdDok2 = nichtAngerechnet.SelectMany(l => l.ModulDokIds).ToList();

			var stdDokDel = studiengang.TemplatestudiengangModuleViewModels.Where(tm => tm.Modulid != ModulMitDiplomKomponenteId || (tm.Modulid == ModulMitDiplomKomponenteId && tm.ECTSGesamt > 0)).SelectMany(d => d.ModulDokIds).ToList();
			var orphanedModulDokIDs = stdDokumente.Where(m => m.ModulDokId.HasValue).Select(t => t.ModulDokId.Value).Except(stdDokDel).ToList();

			var stdDok2Fehlt = stdDokumente.Where(s => s.StudStatusId != 40 && s.StudStatusId != 20).ToList();
			stdDok.AddRange(stdDok2Fehlt);

			#endregion

			#region StudiumLzModule

			var someStudLz = teilnehmer.StudiumLzModule.Where(s => s.lzEnde.HasValue).ToList();

			#endregion

			#region StudiumSeminare

			// Seminar bookings are removed on two levels: first the StudiumSem rows for the
			// participant's seminar ids, then the StudentSeminar rows they point to. A StudiumSem
			// row with a null StudentSeminarID has no second-level row.
			if (teilnehmer.StudiumSeminare.Any())
			{
				var studiumSemIds = teilnehmer.StudiumSeminare.Select(s => s.StudiumSeminarId).ToHashSet();
				var studiumSems = a1VerwaltungContext.StudiumSems.Where(s => studiumSemIds.Contains(s.ID)).ToList();

				var studentSeminarIds = studiumSems.Where(s => s.StudentSeminarID.HasValue)
					.Select(s => s.StudentSeminarID.Value)
					.ToHashSet();

				var studentSeminars = a1VerwaltungContext.StudentSeminars
					.Where(s => studentSeminarIds.Contains(s.ID))
					.ToList();

				a1VerwaltungContext.StudiumSems.RemoveRange(studiumSems);
				a1VerwaltungContext.StudentSeminars.RemoveRange(studentSeminars);


			}


			var basisDatum = studiengang.VariablerBeginn ? teilnehmer.VertragBeginn ??  DateTime.Today : teilnehmer.KursBeginn;

			#endregion

			var festeAbweichendeModulTermine = await GetFesteAbweichendeModulTermineStudiengangAsync(studid, kursKey, studiengang.StudiengangKey);

			// A null ECTS counts as 0. So a module with Anerkannt false and ECTS null or 0 is
			// removed, one with ECTS 5 is kept, and every recognised module is kept.
			teilnehmer.TeilnehmerModule.Where(u => !u.Anerkannt && u.ECTS.GetValueOrDefault(0) == 0).ToList().ForEach(r => a1VerwaltungContext.TeilnehmerModuls.Remove(r));

			var stdDok3 = await studiumDokDel;

			var deleteStudiumDokumente = new List<StudiumDokumente>();

			// Candidates are deleted only when their id appears in the earlier query result. A
			// candidate without a ModulDokID, or with a ModulId outside modulIds, is not in
			// stdDok3 and stays.
			if (stdDok.Any())
			{
				var dokIds = stdDok.Select(d => d.StudiumDokumentId).ToHashSet();

				var studiumdok = stdDok3.Where(d => dokIds.Contains(d.StudiumDokumentID)).ToList();
				deleteStudiumDokumente.AddRange(studiumdok);
			}

			studiengang.ModulLehreinheitenTemplates = await GetModulLehreinheitenTemplatesAsync(teilnehmer.StudiumLhModulIds);

			a1VerwaltungContext.AttachRange(stdDok3);

			// These removals are only queued on the context; nothing reaches the database until
			// SaveChangesAsync.
			teilnehmer.StudiumLhModule.ForEach(c => a1VerwaltungContext.StudiumLhModules.Remove(c));
			a1VerwaltungContext.RemoveRange(deleteStudiumDokumente);
			// This call cannot reach the local context, so any reads it makes happen before the
			// deletions above are saved.
			await SynchronizeTeilnehmerAbschlussdokumenteAsync(modulIds, studid, kursKey, true, false, sachbearbeiter);

			try
			{
				// With a protocol factory and a non-blank clerk name, the save uses the overload
				// that also takes a protocol context and a ProtokollTyp; otherwise the plain save
				// runs. In both branches Success is set only after the save returns.
				if (a1ProtokollContextFactory != null && !string.IsNullOrWhiteSpace(sachbearbeiter))
				{
					await a1VerwaltungContext.SaveChangesAsync(a1ProtokollContextFactory.CreateDbContext(), A1VerwaltungContext.ProtokollTyp.Studiumbearbeitung_F_G_V, sachbearbeiter);
					result.Success = true;
					return result;
				}

				await a1VerwaltungContext.SaveChangesAsync();
				result.Success = true;
				return result;


			}
			catch (Exception ex)
			{
				// Only save failures arrive here. The exception is returned in the result instead
				// of being rethrown, so callers must check Success.
				result.Success = false;
				result.Exception = ex;
				return result;
			}
		}
	}

}
