/*
 * Lists supplementary modules a participant can still book, and books or removes such modules.
 * GetBuchbareModule reads the course variant, the module keys not yet booked and the matching
 * template modules. AddBuchbaresModul writes a TeilnehmerModule, its learning goals and an
 * optional unpaid payment row inside one transaction, and DeleteBuchbaresModul removes a booked
 * row. Booking and removal both save first, then call SynchronizeTeilnehmer and return its result.
 */
using lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Aktionen;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Teilnehmer;
using lorvirex.AcademyOne.Models.Core.Enums;
using lorvirex.AcademyOne.Models.Core.Repositories;
using lorvirex.AcademyOne.Models.Core.Verwaltung;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Storage;
using System.Threading.Tasks;


namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Teilnehmer
{
	public partial class TeilnehmerModulBuchung
	{
		public async Task<List<TemplateStudiengangModulViewModel>?> GetBuchbareModule(int studid, string kursKey, string studiengangKey, bool isVerwaltung = false)
		{
			KursBaseViewModel? kurs = await verwaltungRepository.GetKursByPrimaryKey(studid, kursKey);
			// The variant is null when no course is found and is then passed on as null to both
			// repository queries.
			int? teilnehmerVariante = kurs?.VarianteId;

			HashSet<Guid> nochNichtGebuchteModulKeys = await verwaltungRepository.GetModulKeysGemaessStudienleistungFuerTeilnehmer(studid, kursKey, teilnehmerVariante, studiengangKey, isVerwaltung);

			// Returns null rather than an empty list when nothing is left to book.
			if (!nochNichtGebuchteModulKeys.Any())
			{
				return null;
			}

			List<TemplateStudiengangModulViewModel> nichtGebuchteModule =
				await verwaltungRepository.GetGebuchteModuleInTemplateStudiengang(studiengangKey, teilnehmerVariante, nochNichtGebuchteModulKeys, isVerwaltung);

            // Administration gets every matching module, without the BuchbarAlsErgaenzungsModul
            // filter and without the copies added below.
            if (isVerwaltung)
            {
				return nichtGebuchteModule;
            }

			nichtGebuchteModule = nichtGebuchteModule
				.Where(a => a.BuchbarAlsErgaenzungsModul)
				.ToList();

			string modultypBeschreibung = ModulTyp.Ergaenzungsmodul.GetDescription();
			// The loop runs over a snapshot because adding to nichtGebuchteModule while
			// enumerating it directly would throw. Each kept module then appears twice: once as it
			// came from the template and once as a copy typed Ergaenzungsmodul with KursKey set,
			// so three kept modules yield six entries. Properties not set in the copy keep their
			// defaults.
			foreach (TemplateStudiengangModulViewModel t in nichtGebuchteModule.ToList())
			{
				nichtGebuchteModule.Add(new TemplateStudiengangModulViewModel()
				{
					BerechnungManuell = t.BerechnungManuell,
					BuchbarAlsErgaenzungsModul = t.BuchbarAlsErgaenzungsModul,
					ECTS = t.ECTS,
					KursKey = kursKey,
					MindestEcts = t.MindestEcts,
					ModulDauerInMonaten = t.ModulDauerInMonaten,
					ModulId = t.ModulId,
					ModulTitel = t.ModulTitel,
					ModulTypId = (int)ModulTyp.Ergaenzungsmodul,
					ModulTyp = modultypBeschreibung,
					ModulPreis = t.ModulPreis,
					Praxisbericht = t.Praxisbericht,
					Ranking = t.Ranking,
					StudiengangModulId = t.StudiengangModulId,
					HinweisBuchung = t.HinweisBuchung,
					Beschreibung = t.Beschreibung
				});
			}

			return nichtGebuchteModule;
		}


		public async Task<TeilnehmerSynchronizationResult> AddBuchbaresModul(TeilnehmerModulbuchenViewModel teilnehmerModulbuchenViewModel)
		{
			await using A1VerwaltungContext context = await a1VerwaltungContextFactory.CreateDbContextAsync();

			TeilnehmerModule tnModul = new()
			{
				ModulTypId = (int)ModulTyp.Ergaenzungsmodul,
				STUDID = teilnehmerModulbuchenViewModel.StudId,
				KURSKEY = teilnehmerModulbuchenViewModel.KursKey,
				StudiengangModulId = teilnehmerModulbuchenViewModel.StudiengangModulId,
				PublishingDate = teilnehmerModulbuchenViewModel.PublishingDate,
				InBuchungszeitraum = teilnehmerModulbuchenViewModel.InBuchungszeitraum,
			};
			// AddDatum is set to the current time only for active bookings; otherwise it stays
			// unset.
			if (teilnehmerModulbuchenViewModel.Active is true)
			{
				tnModul.AddDatum = DateTime.Now;
			}

			// Module, learning goals and payment row are saved together. If anything throws before
			// CommitAsync, disposing the uncommitted transaction rolls it back.
			await using (IDbContextTransaction transaction = await context.Database.BeginTransactionAsync())
			{
				await context.TeilnehmerModules.AddAsync(tnModul);

				// Runs on the same context, so whatever it adds belongs to the same save and
				// transaction.
				List<int> teilnehmerLernzielIds = await teilnehmerLernziele.CreateTeilnehmerLernziele(context, tnModul, null);

				TeilnehmerZahlung? zahlung = null;
				if (teilnehmerModulbuchenViewModel.AddZahlung)
				{
					TemplateStudiengangModul? templateStudiengangModul = await context.TemplateStudiengangModuls.FindAsync(teilnehmerModulbuchenViewModel.StudiengangModulId);
					// When the template module is not found, no payment row is created and the
					// booking still goes through.
					if (templateStudiengangModul != null)
					{
						zahlung = new()
						{
							STUDID = teilnehmerModulbuchenViewModel.StudId,
							KursKey = teilnehmerModulbuchenViewModel.KursKey,
							ORDERID = $"Wahlmodul {templateStudiengangModul.MODULKEY}",
							PROD_ID = "Wahlmodul",
							PROD_TEXT = "Wahlmodul",
							QTY = 1,
							PAY_DATE = teilnehmerModulbuchenViewModel.PublishingDate,
							PAID = false
						};
						await context.TeilnehmerZahlungs.AddAsync(zahlung);
					}
				}

                await context.SaveChangesAsync();
				await transaction.CommitAsync();
				// The key is copied to the view model after the save, so the caller can see which
				// row was created.
				teilnehmerModulbuchenViewModel.TeilnehmerModulId = tnModul.TeilnehmerModulId;
			}

			KursBaseViewModel? kurs = await verwaltungRepository.GetKursByPrimaryKey(teilnehmerModulbuchenViewModel.StudId, teilnehmerModulbuchenViewModel.KursKey);
			// The mail-method check is only awaited when SendMail is set, and its result decides
			// whether synchronization notifies.
			bool notify = teilnehmerModulbuchenViewModel.SendMail && await teilnehmerNotification.ResendZuleitungGemaessModulbuchungMailMethod(kurs?.VarianteId, tnModul.ModulTypId);
			TeilnehmerSynchronizationResult result = await teilnehmerSynchronizer.SynchronizeTeilnehmer(teilnehmerModulbuchenViewModel.StudId, teilnehmerModulbuchenViewModel.KursKey, notify);
			return result;
		}

		[Obsolete("Wird in einer zukünftigen Version gelöscht. Bitte AddBuchbaresModul(TeilnehmerModulbuchenViewModel teilnehmerModulbuchenViewModel) verwenden.")]
		public async Task<TeilnehmerSynchronizationResult> AddBuchbaresModul(int studid, string kursKey, TemplateStudiengangModulViewModel templateStudiengangModul
			, DateTime? startDate = null, bool addZahlung = true, bool sendAutoMail = false)
		{
            await using A1VerwaltungContext context = await a1VerwaltungContextFactory.CreateDbContextAsync();

            // Here AddDatum uses startDate when given. Otherwise it uses the template's
            // PublishingDate only when sendAutoMail is set, and null in all other cases. PAY_DATE
            // below follows the same rule with the entity's PublishingDate.
            TeilnehmerModule tnModul = new TeilnehmerModule()
			{
				ModulTypId = (int)ModulTyp.Ergaenzungsmodul,
				STUDID = studid,
				KURSKEY = kursKey,
				StudiengangModulId = templateStudiengangModul.StudiengangModulId,
				AddDatum = startDate ?? (sendAutoMail ? templateStudiengangModul.PublishingDate : null),
				PublishingDate = templateStudiengangModul.PublishingDate,
				InBuchungszeitraum = templateStudiengangModul.InBuchungszeitraum,
			};

			await using (var transaction = await context.Database.BeginTransactionAsync())
			{
				context.TeilnehmerModules.Add(tnModul);

				await teilnehmerLernziele.CreateTeilnehmerLernziele(context, tnModul);

				TeilnehmerZahlung? zahlung = null;
				if (addZahlung)
				{
					TemplateStudiengangModul? templateStudiengangModulEntity = await context.TemplateStudiengangModuls.FindAsync(templateStudiengangModul.StudiengangModulId);
					if (templateStudiengangModulEntity != null)
					{
						zahlung = new TeilnehmerZahlung()
						{
							STUDID = studid,
							KursKey = kursKey,
							ORDERID = "Wahlmodul " + templateStudiengangModulEntity.MODULKEY!,
							PROD_ID = "Wahlmodul",
							PROD_TEXT = "Wahlmodul",
							QTY = 1,
							PAY_DATE = startDate ?? (sendAutoMail ? templateStudiengangModulEntity.PublishingDate : null),
							PAID = false
						};
						context.TeilnehmerZahlungs.Add(zahlung);
					}
				}

                await context.SaveChangesAsync();
				await transaction.CommitAsync();
			}

            KursBaseViewModel? kurs = await verwaltungRepository.GetKursByPrimaryKey(studid, kursKey);
            bool notify = sendAutoMail && await teilnehmerNotification.ResendZuleitungGemaessModulbuchungMailMethod(kurs?.VarianteId, tnModul.ModulTypId);
            TeilnehmerSynchronizationResult result = await teilnehmerSynchronizer.SynchronizeTeilnehmer(studid, kursKey, notify);
            return result;
		}


		/// <summary>
		/// Da ein deaktiviertes Modul die Nicht-Freischaltung bzw. das Sperren von Lernzielen
		/// (von falsch eingegebenen Modulen) zur Folge hat, wird es als sinnvoll angesehen,
		/// dass ein neues BuchbaresModul, direkt als neues Modul angelegt wird, das über den Prozess
		/// der Synchronisierung angelegt wird.
		/// </summary>
		[Obsolete("Muss noch getestet werden")]
		public async Task<TeilnehmerSynchronizationResult> DeleteBuchbaresModul(int studid, string kursKey, TeilnehmerModulBaseViewModel teilnehmerModul)
		{
			await using A1VerwaltungContext context = await a1VerwaltungContextFactory.CreateDbContextAsync();

			// FindAsync returns null for an unknown id. Then nothing is removed and the save
			// writes nothing, but synchronization with notification still runs.
			TeilnehmerModule? tnModul = await context.TeilnehmerModules.FindAsync(teilnehmerModul.TeilnehmerModulId);

			if (tnModul is not null)
			{
				context.Remove(tnModul);
			}

			await context.SaveChangesAsync();

			TeilnehmerSynchronizationResult result = await teilnehmerSynchronizer.SynchronizeTeilnehmer(studid, kursKey, true);
            return result;
        }

    }
}
