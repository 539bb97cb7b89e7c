/*
 * Builds new course participant records with default values and reads the study material a
 * participant may download for one course. Both material methods look at lesson units from two
 * sources, course lesson units and module lesson unit templates. Each source is filtered the same
 * way: the unit is current, belongs to this participant and course, has a shipping date no later
 * than today plus a configured number of days, and its lesson form ID is neither "s" nor "e". The
 * list method then loads extra documents for both sources at the same time, attaches them and
 * merges the two sets. Settings from verwaltungRepository supply the defaults, the date window and
 * the file path format.
 */
#pragma warning disable CS8604, CS8625, CS1998 // Possible null reference argument., Cannot convert null literal to non-nullable reference type., Async method lacks 'await' operators and will run synchronously

using lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Aktionen;
using lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Module;
using lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Veranstaltung;
using lorvirex.AcademyOne.DomainLayer.Core.Common;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Teilnehmer;
using lorvirex.AcademyOne.Models.Core.Helper;
using lorvirex.AcademyOne.Models.Core.Protokoll;
using lorvirex.AcademyOne.Models.Core.Repositories;
using lorvirex.AcademyOne.Models.Core.Verwaltung;
using lorvirex.AcademyOne.NSurvey.Model;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Teilnehmer
{
    public partial class TeilnehmerService
    {
        /// <summary>
        /// verwaltungRepository.Settings supplies default values and switches. Each call gets its
        /// own context from the three context factories, so the two extra-material lookups can run
        /// at the same time without sharing a context.
        /// </summary>
        private readonly VerwaltungRepository verwaltungRepository;
        private readonly IDbContextFactory<A1VerwaltungContext> a1VerwaltungContextFactory;
        private readonly IDbContextFactory<A1_ProtokollContext> a1ProtokollContextFactory;
        private readonly VeranstaltungService veranstaltungsService;
        private readonly ModulService modulService;
        private readonly TeilnehmerLernziele teilnehmerLernziele;
        private readonly TeilnehmerNotification teilnehmerNotification;
        private readonly EncryptionService encryptionService;
        private readonly IDbContextFactory<A1NSurveyContext> nSurveyContextFactory;

        /// <summary>
        /// Stores the injected services as given. No argument is checked here.
        /// </summary>
        public TeilnehmerService(VerwaltungRepository verwaltungRepository,
            IDbContextFactory<A1VerwaltungContext> a1VerwaltungContextFactory,
            IDbContextFactory<A1_ProtokollContext> a1ProtokollContextFactory,
            VeranstaltungService vService,
                        ModulService mService,
                        TeilnehmerLernziele teilnehmerLernziele,
                        TeilnehmerNotification teilnehmerNotification,
                        EncryptionService encryptionService,
                        IDbContextFactory<A1NSurveyContext> nSurveyContextFactory)
        {
            this.verwaltungRepository = verwaltungRepository;
            this.a1VerwaltungContextFactory = a1VerwaltungContextFactory;
            this.a1ProtokollContextFactory = a1ProtokollContextFactory;
            this.veranstaltungsService = vService;
            this.modulService = mService;
            this.teilnehmerLernziele = teilnehmerLernziele;
            this.teilnehmerNotification = teilnehmerNotification;
            this.encryptionService = encryptionService;
            this.nSurveyContextFactory = nSurveyContextFactory;
        }

        /// <summary>
        /// Returns a new StudentKur with its nested Student. Nothing is saved to the database.
        /// Lerngruppe, Online, StatusID, RechnungPerPost and MeisterBafoeg come from settings, and
        /// the remaining flags and amounts are fixed values.
        /// </summary>
        public StudentKur GetDefaultTeilnehmer()
        {
            // AnmDat takes DateTime.Today, so it holds no time of day. Passwort and
            // PasswortInitial each come from a separate GetMnemonic(8) call, so the two values
            // need not match.
            var neuerTeilnehmer = new StudentKur()
            {
                AnmDat = DateTime.Today,
                Lerngruppe = verwaltungRepository.Settings.DefaultCommunityFunktionenValue,
                Online = verwaltungRepository.Settings.DefaultOnlineFunktionenValue,
                Passwort = PasswordGenerator.GetMnemonic(8),
                StatusID = verwaltungRepository.Settings.TeilnehmerStatusAfterCreation,
                AZVW = false,
                Archiv = false,
                EAFristNotified = false,
                Abschlussbescheinigung = false,
                WunschErmaessigung = false,
                VBGPflicht = false,
                NeueZahlung = true,
                gemahnt = false,
                Mahnsonderfall = false,
                nachweiserm = false,
                KuendigungArt = 0,
                Doppelanmeldung = false,
                IsInternerTeilnehmer = true,
                Kursgebuehr = 0,
                RabattEinmalzahler = 0,
                SozialID = 1,
                ProbeStudium = false,
                BerufserfahrungNachgewiesen = false,
                RechnungPerPost = verwaltungRepository.Settings.RechnungPerPost,
                MeisterBafoeg = verwaltungRepository.Settings.DefaultMeisterBafoegValue,
                STUD = new Student
                {
                    BereitsStudent = false,
                    PublishAdresse = false,
                    PublishEmail = false,
                    PublishTelefon = false,
                    Gesperrt = false,
                    OnlineAnmeldung = false,
                    TShirt = false,
                    PasswortInitial = PasswordGenerator.GetMnemonic(8)
                }
            };

            return neuerTeilnehmer;
        }

        /// <summary>
        /// Returns the course's lesson units for the participant, plus module units not already
        /// covered by a course unit. Each entry carries its extra documents. The list is sorted by
        /// shipping date, then by lesson form name.
        /// </summary>
        public async Task<List<TeilnehmerStudienmaterialViewModel>> GetTeilnehmerStudienmaterial(int studid, string kursKey)
        {
            // This context serves only the two main queries. GetZusatzMaterialKurs creates and
            // disposes its own context, and the finally block disposes this one.
            var verwaltungsContext = await a1VerwaltungContextFactory.CreateDbContextAsync();

            try
            {
                // The queries here only read data, so change tracking is switched off.
                verwaltungsContext.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;

                // The window reaches into the future. If AnzahlTageDownloadVorVersandDatum is 3,
                // units shipping up to today plus 3 days are listed, so material appears three
                // days before shipping. A value of 0 lists only units already shipped or shipping
                // today.
                var referenzDate = DateTime.Today.AddDays(verwaltungRepository.Settings.AnzahlTageDownloadVorVersandDatum);

                // The Versanddatum.HasValue condition guarantees that the Versanddatum.Value in
                // the projection is set.
                var studiumLh = (from lh in verwaltungsContext.StudiumLHs
                                 where lh.KRLH.LH.Aktuell == true &&
                                       lh.STUDID == studid &&
                                       lh.KURSKEY == kursKey &&
                                       lh.Versanddatum.HasValue &&
                                       lh.Versanddatum <= referenzDate
                                 where lh.KRLH.LH.LehrformID != "s" &&
                                       lh.KRLH.LH.LehrformID != "e"
                                 select new TeilnehmerStudienmaterialViewModel
                                 {
                                     // With UseDruckVorstufePfad set, path and file name are
                                     // joined with no separator added. For example, "dir/" +
                                     // "a.pdf" gives "dir/a.pdf", so the stored path must carry
                                     // its own trailing separator. Ranking falls back to 1 when
                                     // the template's Tag is null.
                                     Dateiname = verwaltungRepository.Settings.UseDruckVorstufePfad ? lh.KRLH.LH.Druckvorstufe_Pfad + lh.KRLH.LH.Druckvorstufe : lh.KRLH.LH.Druckvorstufe,
                                     KursKey = lh.KURSKEY,
                                     LHID = lh.KRLH.LHID,
                                     Lehrform = lh.KRLH.LH.Lehrform.Lehrform1,
                                     LehrformId = lh.KRLH.LH.LehrformID,
                                     Lernblitz = lh.KRLH.LH.Lernblitz ?? false,
                                     LernblitzKey = lh.KRLH.LH.Druckvorstufe,
                                     ModulLehreinheitTemplateId = lh.KRLH.LH.ModulLehreinheitTemplateID,
                                     Ranking = lh.KRLH.LH.templ_LH.Tag ?? 1,
                                     Studid = lh.STUDID,
                                     Titel = lh.KRLH.LH.Bez,
                                     VersandDatum = lh.Versanddatum.Value
                                 }).ToList();


                // Module units use the same filters, but their rows set no LHID or Lernblitz
                // values.
                var studiumModulLh = (from lh in verwaltungsContext.StudiumLHModuls
                                      where lh.ModulLehreinheitTemplate.Aktuell == true &&
                                            lh.STUDID == studid &&
                                            lh.KURSKEY == kursKey &&
                                            lh.Versanddatum.HasValue &&
                                            lh.Versanddatum <= referenzDate
                                      where lh.ModulLehreinheitTemplate.LehrformID != "s" &&
                                            lh.ModulLehreinheitTemplate.LehrformID != "e"
                                      select new TeilnehmerStudienmaterialViewModel
                                      {
                                          // The same path rule as above applies, using the
                                          // template's DruckvorstufePfad and Druckvorstufe.
                                          Dateiname = verwaltungRepository.Settings.UseDruckVorstufePfad ? lh.ModulLehreinheitTemplate.DruckvorstufePfad + lh.ModulLehreinheitTemplate.Druckvorstufe : lh.ModulLehreinheitTemplate.Druckvorstufe,
                                          KursKey = lh.KURSKEY,
                                          Lehrform = lh.ModulLehreinheitTemplate.Lehrform.Lehrform1,
                                          LehrformId = lh.ModulLehreinheitTemplate.LehrformID,
                                          ModulLehreinheitTemplateId = lh.ModulLehreinheitTemplateID,
                                          Ranking = lh.ModulLehreinheitTemplate.Tag ?? 1,
                                          Studid = lh.STUDID,
                                          Titel = lh.ModulLehreinheitTemplate.Bezeichnung,
                                          VersandDatum = lh.Versanddatum.Value
                                      }).ToList();

                // Course units without an LHID are left out of this set, so the document lookup
                // never receives them.
                var lhOriginalOrOkaversionIds = studiumLh.Where(l => l.LHID.HasValue).Select(l => l.LHID.Value).ToHashSet();
                // The task starts here without being awaited, so it runs while the module IDs are
                // gathered and the second lookup starts.
                var taskKursmaterial = GetZusatzMaterialKurs(studid, kursKey, lhOriginalOrOkaversionIds);

                // Distinct template IDs of the module units limit the module document lookup.
                var modulLehreinheinTempalteTemplateIds = studiumModulLh.Where(l => l.ModulLehreinheitTemplateId.HasValue).Select(l => l.ModulLehreinheitTemplateId.Value).ToHashSet();
                var taskModulMaterial = GetZusatzMaterialModul(studid, kursKey, modulLehreinheinTempalteTemplateIds);

                // Waits for both lookups. If either one throws, the exception leaves the method
                // and the finally block still disposes the context.
                await Task.WhenAll(new Task[] { taskKursmaterial, taskModulMaterial });

                // Both tasks have finished at this point, so reading Result does not block.
                var kursMaterial = taskKursmaterial.Result;
                var modulMaterial = taskModulMaterial.Result;

                // Each course unit gets the documents with its LHID. Units that share an LHID get
                // equal lists.
                studiumLh.ForEach(item =>
                {
                    item.ZusatzMaterial = kursMaterial.Where(k => k.LHID == item.LHID).ToList();
                });

                // A module unit is appended only when no course unit has the same template ID, so
                // a unit delivered both ways appears once, with its course documents. For example,
                // a course unit and a module unit with template 42 yield one entry. Because null
                // equals null for int?, a module unit without a template ID is also skipped if any
                // course unit lacks one.
                studiumModulLh.ForEach(item =>
                {
                    if (!studiumLh.Any(l => l.ModulLehreinheitTemplateId == item.ModulLehreinheitTemplateId))
                    {
                        // Only module units that are appended receive module documents.
                        item.ZusatzMaterial = modulMaterial.Where(k => k.ModulLehreinheitTemplateId == item.ModulLehreinheitTemplateId).ToList();
                        studiumLh.Add(item);
                    }
                });

                // OrderBy is stable, so entries with equal date and lesson form keep their merged
                // order, with course units ahead of appended module units.
                return studiumLh.OrderBy(s => s.VersandDatum).ThenBy(s => s.Lehrform).ToList();
            }
            finally
            {
                // Runs even when a query or a lookup task fails.
                if (verwaltungsContext != null)
                    verwaltungsContext.Dispose();
            }
        }
        /// <summary>
        /// Counts rows from both sources with the same filters as the list. It does not drop module
        /// units whose template ID matches a course unit, and it does not count extra documents.
        /// The result can therefore be larger than the list's length.
        /// </summary>
        public async Task<int> CountTeilnehmerStudienmaterial(int studid, string kursKey)
        {
            var verwaltungsContext = await a1VerwaltungContextFactory.CreateDbContextAsync();

            try
            {
                verwaltungsContext.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;

                var referenzDate = DateTime.Today.AddDays(verwaltungRepository.Settings.AnzahlTageDownloadVorVersandDatum);

                // Count runs as a database count. The selected STUDID column does not affect the
                // number.
                var lehrheiten = (from lh in verwaltungsContext.StudiumLHs
                              where lh.KRLH.LH.Aktuell == true &&
                                    lh.STUDID == studid &&
                                    lh.KURSKEY == kursKey &&
                                    lh.Versanddatum.HasValue &&
                                    lh.Versanddatum <= referenzDate
                              where lh.KRLH.LH.LehrformID != "s" &&
                                    lh.KRLH.LH.LehrformID != "e"
                              select lh.STUDID).Count();

                var modulLehreinheiten = (from lh in verwaltungsContext.StudiumLHModuls
                                      where lh.ModulLehreinheitTemplate.Aktuell == true &&
                                            lh.STUDID == studid &&
                                            lh.KURSKEY == kursKey &&
                                            lh.Versanddatum.HasValue &&
                                            lh.Versanddatum <= referenzDate
                                      where lh.ModulLehreinheitTemplate.LehrformID != "s" &&
                                            lh.ModulLehreinheitTemplate.LehrformID != "e"
                                            select lh.STUDID).Count();

                // Sum of both sources. For example, 4 course rows and 2 module rows give 6.
                return lehrheiten + modulLehreinheiten;
            }
            finally
            {
                if (verwaltungsContext != null)
                    verwaltungsContext.Dispose();
            }
        }


        /// <summary>
        /// Returns the participant's visible documents for this course whose LHID is in krlhIds,
        /// sorted by DatumVon, then by Titel. An empty set matches no document and returns an empty
        /// list.
        /// </summary>
        private async Task<List<TeilnehmerStudienmaterialViewModel>> GetZusatzMaterialKurs(int studid, string kursKey, HashSet<int> krlhIds)
        {
            // Creates a separate context, because this lookup runs at the same time as the module
            // lookup.
            var verwaltungsContext = a1VerwaltungContextFactory.CreateDbContext();
            try
            {
                verwaltungsContext.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;
                // krlhIds.Contains becomes an IN condition in the query. The "?? -1" fallback for
                // LHID is never reached, because the filter requires LHID to have a value.
                return await verwaltungsContext.StudiumDokumentes.Where(d => d.STUDID == studid && d.KURSKEY == kursKey
                                              && d.OCVisible == true
                                              && d.LHID.HasValue
                                              && krlhIds.Contains(d.LHID.Value))
                                        .Select(d => new TeilnehmerStudienmaterialViewModel
                                        {
                                            Dateiname = d.Datei,
                                            DatumVon = d.DatumVon,
                                            DatumBis = d.DatumBis,
                                            DokumentenTyp = d.DokumentenTyp,
                                            DokumentPosition = d.DokumentPosition,
                                            KursKey = d.KURSKEY,
                                            Lernblitz = d.Lernblitz ?? false,
                                            LernblitzKey = d.LernblitzKey,
                                            LHID = d.LHID ?? -1,
                                            Studid = studid,
                                            StudiumDokumentId = d.StudiumDokumentID,
                                            Titel = d.Titel
                                        })
                                        .OrderBy(d => d.DatumVon)
                                        .ThenBy(d => d.Titel)
                                        .ToListAsync();
            }
            finally
            {
                // The await sits inside the try block, so the context is disposed only after the
                // list has been fully read.
                if (verwaltungsContext != null)
                    verwaltungsContext.Dispose();
            }

        }
    }

}
