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
	/// <summary>
	/// Books and removes extra modules for a participant and reports the booking limits. Every
	/// method opens its own context from the factory, so calls can run side by side.
	/// </summary>
	public partial class TeilnehmerModulBuchung
	{
		private readonly VerwaltungRepository verwaltungRepository;
		private readonly IDbContextFactory<A1VerwaltungContext> a1VerwaltungContextFactory;
		private readonly TeilnehmerService teilnehmerService;
		private readonly TeilnehmerLernziele teilnehmerLernziele;
		private readonly TeilnehmerSynchronizer teilnehmerSynchronizer;
		private readonly TeilnehmerNotification teilnehmerNotification;

        public TeilnehmerModulBuchung(
			VerwaltungRepository repository
			, IDbContextFactory<A1VerwaltungContext> contextFactoryVerwaltung
			, TeilnehmerService teilnehmerService
			, TeilnehmerLernziele teilnehmerLernziele
            , TeilnehmerNotification teilnehmerNotification
			, TeilnehmerSynchronizer teilnehmerSynchronizer)
		{
			a1VerwaltungContextFactory = contextFactoryVerwaltung;
			verwaltungRepository = repository;
			this.teilnehmerService = teilnehmerService;
			this.teilnehmerLernziele = teilnehmerLernziele;
            this.teilnehmerNotification = teilnehmerNotification;
            this.teilnehmerSynchronizer = teilnehmerSynchronizer;
		}

		/// <summary>
		/// Lists the modules the participant has not booked yet for the course and study programme.
		/// The course variant narrows both queries, and a missing course passes a null variant.
		/// </summary>
		public async Task<List<TemplateStudiengangModulViewModel>?> GetBuchbareModule(int studid, string kursKey, string studiengangKey, bool isVerwaltung = false)
		{
			KursBaseViewModel? kurs = await verwaltungRepository.GetKursByPrimaryKey(studid, kursKey);
			int? teilnehmerVariante = kurs?.VarianteId;

			HashSet<Guid> nochNichtGebuchteModulKeys = await verwaltungRepository.GetModulKeysGemaessStudienleistungFuerTeilnehmer(studid, kursKey, teilnehmerVariante, studiengangKey, isVerwaltung);

			// Returns null rather than an empty list when nothing is left, so callers must check
			// for null.
			if (!nochNichtGebuchteModulKeys.Any())
			{
				return null;
			}

			List<TemplateStudiengangModulViewModel> nichtGebuchteModule =
				await verwaltungRepository.GetGebuchteModuleInTemplateStudiengang(studiengangKey, teilnehmerVariante, nochNichtGebuchteModulKeys, isVerwaltung);

            // The administration gets every unbooked module unfiltered and without the extra
            // copies added below.
            if (isVerwaltung)
            {
				return nichtGebuchteModule;
            }

			nichtGebuchteModule = nichtGebuchteModule
				.Where(a => a.BuchbarAlsErgaenzungsModul)
				.ToList();

			string modultypBeschreibung = ModulTyp.Ergaenzungsmodul.GetDescription();
			// Iterates over a snapshot because the loop adds to the same list, and changing a list
			// while enumerating it throws. Each remaining module then appears twice: once as
			// loaded and once as a supplementary-module copy with this course key. Three bookable
			// modules give six entries.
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

		/// <summary>
		/// Books a supplementary module with its learning goals and an optional unpaid payment
		/// entry, then resynchronises the participant.
		/// </summary>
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
			// An inactive booking keeps AddDatum null. Only an active one gets the current local
			// time.
			if (teilnehmerModulbuchenViewModel.Active is true)
			{
				tnModul.AddDatum = DateTime.Now;
			}

			// The module row, its learning goals and the payment are saved together, so a failure
			// leaves none of them behind.
			await using (IDbContextTransaction transaction = await context.Database.BeginTransactionAsync())
			{
				await context.TeilnehmerModules.AddAsync(tnModul);

				// Runs after the module is added to the context so the learning goals can refer to
				// the tracked entity.
				List<int> teilnehmerLernzielIds = await teilnehmerLernziele.CreateTeilnehmerLernziele(context, tnModul, null);

				TeilnehmerZahlung? zahlung = null;
				if (teilnehmerModulbuchenViewModel.AddZahlung)
				{
					TemplateStudiengangModul? templateStudiengangModul = await context.TemplateStudiengangModuls.FindAsync(teilnehmerModulbuchenViewModel.StudiengangModulId);
					// When the template module is not found, the booking is still saved, just
					// without a payment entry.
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
				// The key exists only after SaveChangesAsync, so it is copied back to the caller's
				// view model after the commit.
				teilnehmerModulbuchenViewModel.TeilnehmerModulId = tnModul.TeilnehmerModulId;
			}

			// Runs after the commit so the notification check and the synchronisation read the
			// saved booking.
			KursBaseViewModel? kurs = await verwaltungRepository.GetKursByPrimaryKey(teilnehmerModulbuchenViewModel.StudId, teilnehmerModulbuchenViewModel.KursKey);
			// The && skips the notification lookup entirely when no mail was requested.
			bool notify = teilnehmerModulbuchenViewModel.SendMail && await teilnehmerNotification.ResendZuleitungGemaessModulbuchungMailMethod(kurs?.VarianteId, tnModul.ModulTypId);
			TeilnehmerSynchronizationResult result = await teilnehmerSynchronizer.SynchronizeTeilnehmer(teilnehmerModulbuchenViewModel.StudId, teilnehmerModulbuchenViewModel.KursKey, notify);
			return result;
		}

		[Obsolete("Wird in einer zukünftigen Version gelöscht. Bitte AddBuchbaresModul(TeilnehmerModulbuchenViewModel teilnehmerModulbuchenViewModel) verwenden.")]
		public async Task<TeilnehmerSynchronizationResult> AddBuchbaresModul(int studid, string kursKey, TemplateStudiengangModulViewModel templateStudiengangModul
			, DateTime? startDate = null, bool addZahlung = true, bool sendAutoMail = false)
		{
            await using A1VerwaltungContext context = await a1VerwaltungContextFactory.CreateDbContextAsync();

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

			// Module, learning goals and payment are committed as one unit, as in the newer
			// overload.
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

			// An unknown id removes nothing, but the save and the synchronisation still run.
			TeilnehmerModule? tnModul = await context.TeilnehmerModules.FindAsync(teilnehmerModul.TeilnehmerModulId);

			if (tnModul is not null)
			{
				context.Remove(tnModul);
			}

			await context.SaveChangesAsync();

			// Synchronisation always runs with notification on, so a module can be recreated
			// through that process.
			TeilnehmerSynchronizationResult result = await teilnehmerSynchronizer.SynchronizeTeilnehmer(studid, kursKey, true);
            return result;
        }

        public async Task<ModulbuchungSettingsViewModel> GetSettingsForBuchbareModule(int studid, string kursKey, string studiengangKey)
		{
			using A1VerwaltungContext context = a1VerwaltungContextFactory.CreateDbContext();

			// Read-only query, so entities are not tracked.
			context.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;

			// The helpers are started together. Each opens its own context because one DbContext
			// cannot run several operations at once.
			Task<ModulbuchungSettingsViewModel> studiengangTask = GetTemplateStudiengangSettingsForBuchbareModule(studiengangKey);
			Task<bool> teilnehmerMaxAufbauTask = MaxAufbauModulErreicht(studid, kursKey);
			Task<bool> teilnehmerMaxVertiefungTask = MaxAnzahlVertiefungsModulErreicht(studid, kursKey);
			Task<double?> teilnehmerAktuellePunkteTask = GetAktuellePunkteGebuchterModule(studid, kursKey, ModulTyp.Aufbaumodul);
			Task<int> teilnehmerAktuelleAnzahlAufbaumoduleTask = GetAktuelleAnzahlGebuchterModule(studid, kursKey, ModulTyp.Aufbaumodul);
			Task<int> teilnehmerAktuelleAnzahlPflichtmoduleTask = GetAktuelleAnzahlGebuchterModule(studid, kursKey, ModulTyp.Wahlpflichtmodul);
			
			Task<List<string>> buchungszeitraeumeTask = GetBuchungszeitraume(studiengangKey);

			await Task.WhenAll(studiengangTask, teilnehmerMaxAufbauTask, teilnehmerMaxVertiefungTask, teilnehmerAktuellePunkteTask, teilnehmerAktuelleAnzahlAufbaumoduleTask, teilnehmerAktuelleAnzahlPflichtmoduleTask);

			ModulbuchungSettingsViewModel settings = studiengangTask.Result;
			settings.MaxAufbaumodulErreicht = teilnehmerMaxAufbauTask.Result;
			settings.MaxVertiefungsmodulErreicht = teilnehmerMaxVertiefungTask.Result;
			settings.AktuellePunkteGebuchterAufbauModule = teilnehmerAktuellePunkteTask.Result;
			settings.AktuelleAnzahlGebuchterAufbauModule = teilnehmerAktuelleAnzahlAufbaumoduleTask.Result;
			settings.AktuelleAnzahlGebuchterPflichtModule = teilnehmerAktuelleAnzahlPflichtmoduleTask.Result;

			settings.Buchungszeitraeume = buchungszeitraeumeTask.Result;
			return settings;
		}

		private async Task<List<string>> GetBuchungszeitraume(string studgangkey)
        {
			using var context = a1VerwaltungContextFactory.CreateDbContext();

			context.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;

			// First throws when the programme key does not exist.
			var fuerHochschulstatistik = context.TemplateStudiengangs.Where(a=> a.STUDGANGKEY == studgangkey ).Select(a => a.FuerHochschulstatistik).First();

			// Periods are listed only for programmes marked for university statistics. All others
			// get an empty list.
			if (!fuerHochschulstatistik.GetValueOrDefault(false)) return new List<string>();

			// A period starting in April through September is labelled for the winter semester,
			// any other month for the summer semester. A period from 1 May is labelled WiSe, one
			// from 1 November SoSe. Month names follow the current culture.
			var ret = context.Buchungszeitraums.Select(s => s.Von.ToString("d. MMMM") + " - " + s.Bis.ToString("d. MMMM") + (s.Von.Month >= 4 && s.Von.Month <= 9 ? " für das WiSe" : " für das SoSe")).ToList();
			return ret;
        }

        private async Task<ModulbuchungSettingsViewModel> GetTemplateStudiengangSettingsForBuchbareModule(string studiengangKey)
        {
            using A1VerwaltungContext context = a1VerwaltungContextFactory.CreateDbContext();

			context.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;

			var ret = await context.TemplateStudiengangs
				.Where(ts => ts.STUDGANGKEY == studiengangKey)
				.Select(ts => new ModulbuchungSettingsViewModel
				{
					MaxPunkteAufbaumodul = ts.MaxPunkteAufbaumodul,
					BuchungszeitraumModulStartBezogen = ts.BuchungszeitraumModulStartBezogen ?? false,
					BuchungszeitraumUneingeschraenkt = ts.BuchungszeitraumUneingeschraenkt ?? false,
					DauerBuchungszeitraumInMonaten = ts.DauerBuchungszeitraumInMonaten,
					RelativerBeginnInMonaten = ts.RelativerBeginnInMonaten,
					UseAnzahlAufbaumodule = ts.UseAnzahlAufbaumodule ?? false,
					MaxAnzahlPflichtModule = ts.PflichtWahlModuleMax,
					WahlmodulVideoUrl = ts.WahlmodulVideoUrl
				})
				.SingleOrDefaultAsync();

			// In count mode the points limit column is read as the maximum number of modules. A
			// stored 3 therefore means three modules, not three points.
			if(ret.UseAnzahlAufbaumodule)
            {
				ret.MaxAnzahlAufbauModule = ret.MaxPunkteAufbaumodul;
            }
			return ret;
		}

        private async Task<double?> GetAktuellePunkteGebuchterModule(int studid, string kursKey, ModulTyp modulTyp)
		{
			using A1VerwaltungContext context = a1VerwaltungContextFactory.CreateDbContext();

			context.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;

			// Adds up the credit points of the linked modules across all bookings of this type for
			// the course.
			return await context.TeilnehmerModules
				.Where(tm => tm.STUDID == studid && tm.KURSKEY == kursKey && tm.ModulTypId == (int)modulTyp).SumAsync(s => s.Modul!.CreditPoints);
		}

		/// <summary>
		/// Counts all bookings of the given type for the course.
		/// </summary>
		private async Task<int> GetAktuelleAnzahlGebuchterModule(int studid, string kursKey, ModulTyp modulTyp)
		{
			using A1VerwaltungContext context = a1VerwaltungContextFactory.CreateDbContext();

			context.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;

			// angefangene Module zählen grundsätzlich zur Erreichung des MaxPunkteAufbaumodul-Wert (d.h. möglicher Punkteabzug oder mögl. Gebühr für weitere Module)  
			return await context.TeilnehmerModules.CountAsync(tm => tm.STUDID == studid && tm.KURSKEY == kursKey && tm.ModulTypId == (int)modulTyp);
		}

		/// <summary>
		/// True as soon as one supplementary module is booked for the course.
		/// </summary>
		public async Task<bool> MaxAufbauModulErreicht(int studid, string kursKey)
		{
			using A1VerwaltungContext context = a1VerwaltungContextFactory.CreateDbContext();

			context.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;

			var query = context.TeilnehmerModules.Where(tm => tm.STUDID == studid && tm.KURSKEY == kursKey && tm.ModulTypId == (byte)ModulTyp.Ergaenzungsmodul);
			return await query.AnyAsync();
		}

		/// <summary>
		/// True as soon as one elective compulsory module is booked for the course.
		/// </summary>
		public async Task<bool> MaxAnzahlVertiefungsModulErreicht(int studid, string kursKey)
		{
			using A1VerwaltungContext context = a1VerwaltungContextFactory.CreateDbContext();

			context.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;

			// angefangene Module zählen grundsätzlich zur Erreichung des MaxPunkteAufbaumodul-Wert (d.h. möglicher Punkteabzug oder mögl. Gebühr für weitere Module)  
			var query = context.TeilnehmerModules.Where(tm => tm.STUDID == studid && tm.KURSKEY == kursKey && tm.ModulTypId == (byte)ModulTyp.Wahlpflichtmodul);
			return await query.AnyAsync();
		}
	}
}
