/*
 * Builds the settings a participant sees when booking modules in a course. The study programme
 * template supplies limits and booking-window rules, and per-participant queries add what is
 * already booked. GetSettingsForBuchbareModule starts the template and participant queries
 * together, waits for them and copies their results onto the template view model. Each helper
 * opens its own context from the factory with tracking off, so the parallel reads share no state
 * and need no order. Booking periods are listed only for programmes flagged for university
 * statistics.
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
		private readonly VerwaltungRepository verwaltungRepository;
		/// <summary>
		/// Creates a fresh context per query, which lets the helpers below run at the same time
		/// without sharing one context.
		/// </summary>
		private readonly IDbContextFactory<A1VerwaltungContext> a1VerwaltungContextFactory;
		private readonly TeilnehmerService teilnehmerService;
		private readonly TeilnehmerLernziele teilnehmerLernziele;
		private readonly TeilnehmerSynchronizer teilnehmerSynchronizer;
		private readonly TeilnehmerNotification teilnehmerNotification;

        /// <summary>
        /// Stores the injected dependencies without checking them for null.
        /// </summary>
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
        /// Returns the template settings for the programme key, filled with the participant's
        /// state; studid and kursKey filter every per-participant query.
        /// </summary>
        public async Task<ModulbuchungSettingsViewModel> GetSettingsForBuchbareModule(int studid, string kursKey, string studiengangKey)
		{
			using A1VerwaltungContext context = a1VerwaltungContextFactory.CreateDbContext();

			context.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;

			// These tasks start here and overlap, which works only because each helper creates its
			// own context: one EF Core context must not run two queries at once.
			Task<ModulbuchungSettingsViewModel> studiengangTask = GetTemplateStudiengangSettingsForBuchbareModule(studiengangKey);
			Task<bool> teilnehmerMaxAufbauTask = MaxAufbauModulErreicht(studid, kursKey);
			Task<bool> teilnehmerMaxVertiefungTask = MaxAnzahlVertiefungsModulErreicht(studid, kursKey);
			Task<double?> teilnehmerAktuellePunkteTask = GetAktuellePunkteGebuchterModule(studid, kursKey, ModulTyp.Aufbaumodul);
			Task<int> teilnehmerAktuelleAnzahlAufbaumoduleTask = GetAktuelleAnzahlGebuchterModule(studid, kursKey, ModulTyp.Aufbaumodul);
			Task<int> teilnehmerAktuelleAnzahlPflichtmoduleTask = GetAktuelleAnzahlGebuchterModule(studid, kursKey, ModulTyp.Pflichtmodul);
			
			// This task is not part of the WhenAll below; reading its Result afterwards blocks
			// until the list is ready.
			Task<List<string>> buchungszeitraeumeTask = GetBuchungszeitraume(studiengangKey);

			await Task.WhenAll(studiengangTask, teilnehmerMaxAufbauTask, teilnehmerMaxVertiefungTask, teilnehmerAktuellePunkteTask, teilnehmerAktuelleAnzahlAufbaumoduleTask, teilnehmerAktuelleAnzahlPflichtmoduleTask);

			// The template object is filled in place with the participant values and then
			// returned.
			ModulbuchungSettingsViewModel settings = studiengangTask.Result;
			settings.MaxAufbaumodulErreicht = teilnehmerMaxAufbauTask.Result;
			settings.MaxVertiefungsmodulErreicht = teilnehmerMaxVertiefungTask.Result;
			settings.AktuellePunkteGebuchterAufbauModule = teilnehmerAktuellePunkteTask.Result;
			settings.AktuelleAnzahlGebuchterAufbauModule = teilnehmerAktuelleAnzahlAufbaumoduleTask.Result;
			settings.AktuelleAnzahlGebuchterPflichtModule = teilnehmerAktuelleAnzahlPflichtmoduleTask.Result;

			settings.Buchungszeitraeume = buchungszeitraeumeTask.Result;
			return settings;
		}

		/// <summary>
		/// Formats the booking periods as display strings, or returns an empty list when the
		/// programme's FuerHochschulstatistik flag is false or null.
		/// </summary>
		private async Task<List<string>> GetBuchungszeitraume(string studgangkey)
        {
			using var context = a1VerwaltungContextFactory.CreateDbContext();

			context.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;

			// First throws if no template row has this key.
			var fuerHochschulstatistik = context.TemplateStudiengangs.Where(a=> a.STUDGANGKEY == studgangkey ).Select(a => a.FuerHochschulstatistik).First();

			if (!fuerHochschulstatistik.GetValueOrDefault(false)) return new List<string>();

			// Each period is formatted with the current culture's month names and tagged by its
			// start month: April to September means winter semester, any other month means summer
			// semester. Example: Von 1 May and Bis 31 May give "1. Mai - 31. Mai für das WiSe"
			// under a German culture, while a start on 15 January ends in "für das SoSe".
			var ret = context.Buchungszeitraums.Select(s => s.Von.ToString("d. MMMM") + " - " + s.Bis.ToString("d. MMMM") + (s.Von.Month >= 4 && s.Von.Month <= 9 ? " für das WiSe" : " für das SoSe")).ToList();
			return ret;
        }

        /// <summary>
        /// Projects the programme template into a new view model, turning null flags into false and
        /// copying the limits as stored.
        /// </summary>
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

			// When the programme counts Aufbau modules instead of points, the stored
			// MaxPunkteAufbaumodul value becomes the module limit. For example, a stored 3 sets
			// MaxAnzahlAufbauModule to 3.
			if(ret.UseAnzahlAufbaumodule)
            {
				ret.MaxAnzahlAufbauModule = ret.MaxPunkteAufbaumodul;
            }
			return ret;
		}

        /// <summary>
        /// Adds up the CreditPoints of the linked Modul over the participant's bookings of the
        /// given type in the course. The sum is computed by the database.
        /// </summary>
        private async Task<double?> GetAktuellePunkteGebuchterModule(int studid, string kursKey, ModulTyp modulTyp)
		{
			using A1VerwaltungContext context = a1VerwaltungContextFactory.CreateDbContext();

			context.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;

			return await context.TeilnehmerModules
				.Where(tm => tm.STUDID == studid && tm.KURSKEY == kursKey && tm.ModulTypId == (int)modulTyp).SumAsync(s => s.Modul!.CreditPoints);
		}

		/// <summary>
		/// Counts the participant's bookings of one module type in one course; it is used for both
		/// the Aufbau and the Pflicht counts.
		/// </summary>
		private async Task<int> GetAktuelleAnzahlGebuchterModule(int studid, string kursKey, ModulTyp modulTyp)
		{
			using A1VerwaltungContext context = a1VerwaltungContextFactory.CreateDbContext();

			context.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;

			// angefangene Module zählen grundsätzlich zur Erreichung des MaxPunkteAufbaumodul-Wert (d.h. möglicher Punkteabzug oder mögl. Gebühr für weitere Module)  
			return await context.TeilnehmerModules.CountAsync(tm => tm.STUDID == studid && tm.KURSKEY == kursKey && tm.ModulTypId == (int)modulTyp);
		}

		/// <summary>
		/// Returns true as soon as the participant has at least one Ergaenzungsmodul booking in the
		/// course; the enum is compared as a byte value.
		/// </summary>
		public async Task<bool> MaxAufbauModulErreicht(int studid, string kursKey)
		{
			using A1VerwaltungContext context = a1VerwaltungContextFactory.CreateDbContext();

			context.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;

			var query = context.TeilnehmerModules.Where(tm => tm.STUDID == studid && tm.KURSKEY == kursKey && tm.ModulTypId == (byte)ModulTyp.Ergaenzungsmodul);
			return await query.AnyAsync();
		}

		/// <summary>
		/// Returns true as soon as at least one Pflichtmodul booking exists for the participant and
		/// course; no count is compared with a limit here.
		/// </summary>
		public async Task<bool> MaxAnzahlVertiefungsModulErreicht(int studid, string kursKey)
		{
			using A1VerwaltungContext context = a1VerwaltungContextFactory.CreateDbContext();

			context.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;

			// angefangene Module zählen grundsätzlich zur Erreichung des MaxPunkteAufbaumodul-Wert (d.h. möglicher Punkteabzug oder mögl. Gebühr für weitere Module)  
			var query = context.TeilnehmerModules.Where(tm => tm.STUDID == studid && tm.KURSKEY == kursKey && tm.ModulTypId == (byte)ModulTyp.Pflichtmodul);
			return await query.AnyAsync();
		}
	}
}
