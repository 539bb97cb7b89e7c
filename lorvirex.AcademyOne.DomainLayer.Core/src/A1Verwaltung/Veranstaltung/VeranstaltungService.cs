/*
 * Provides read-only queries for seminar units: unit details with lecturers and venues, venues
 * with their documents, lecturers, scripts, participant qualifications, participant ratings,
 * participant lists and counts, people who can still be added, evaluation questions, and exam
 * dates that are open for registration. Its only shared state is the context factory and the
 * repository, and the repository is used only to read settings. Each query maps database rows
 * straight into view models inside the query. Some methods then call others and join the results
 * in memory. GetSeminarEinheitDetailsAsync adds venues from GetSeminarOrteAsync, and
 * GetPruefungsSeminare runs the venue query and the private detail query at the same time,
 * combines them and filters the result.
 */
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Dozenten;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Teilnehmer;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Veranstaltung;
using lorvirex.AcademyOne.Models.Core.Enums;
using lorvirex.AcademyOne.Models.Core.Repositories;
using lorvirex.AcademyOne.Models.Core.Verwaltung;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Veranstaltung
{
    /// <summary>
    /// None of the methods write data. Because every call opens and disposes its own context, an
    /// instance holds no per-request database state, and its methods can run in parallel.
    /// </summary>
    public class VeranstaltungService
    {
        /// <summary>
        /// Used only for its Settings, which set registration periods in GetPruefungsSeminare and
        /// the documents-only filter in GetSeminarEinheitQualifikationenAsync.
        /// </summary>
        private readonly VerwaltungRepository verwaltungRepository;
        /// <summary>
        /// Each method creates and disposes its own context through this factory. That is what lets
        /// GetPruefungsSeminare await two queries at once.
        /// </summary>
        private readonly IDbContextFactory<A1VerwaltungContext> a1VerwaltungContextFactory;

        public VeranstaltungService(VerwaltungRepository verwaltungRepository, IDbContextFactory<A1VerwaltungContext> a1VerwaltungContextFactory)
        {
            this.verwaltungRepository = verwaltungRepository;
            this.a1VerwaltungContextFactory = a1VerwaltungContextFactory;
        }

        /// <summary>
        /// Returns the detail rows of the given units, ordered by start time. Rows with a null SEID
        /// are skipped. An empty id set gives an empty list, although the venue lookup still runs
        /// with an empty set.
        /// </summary>
        public async Task<List<SeminarEinheitDetailViewModel>> GetSeminarEinheitDetailsAsync(HashSet<int> seminarEinheitIds)
        {
            using A1VerwaltungContext verwaltungsContext = a1VerwaltungContextFactory.CreateDbContext();
            // Each method builds its own short-lived context from the factory and disables
            // tracking, since results are only projected into view models.
            verwaltungsContext.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;
            // DatumBestaetigt is read from the parent unit through SE, and a null counts as false.
            // The nested lecturer list keeps only links that have a DozentID and point to a
            // lecturer whose Aktuell is true, so inactive lecturers are left out.
            List<SeminarEinheitDetailViewModel>? seminarEinheitDetails = await verwaltungsContext.SeminarEinheitDetails
                .Where(s => s.SEID.HasValue && seminarEinheitIds.Contains(s.SEID.Value))
                .Select(s => new SeminarEinheitDetailViewModel
                {
                    SeminarEinheitId = s.SEID.Value,
                    SeminarEinheitDetailId = s.SEDID,
                    Bis = s.Bis,
                    OrtId = s.OrtID,
                    Von = s.Von,
                    Titel = s.Titel,
                    Url = s.Url,
                    Aufzeichnung = s.AufzeichnungUrl,
                    DatumBestaetigt = s.SE.DatumBestaetigt ?? false,
                    Dozenten = s.SeminarEinheitDetailDozents
                    .Where(s => s.DozentID.HasValue && s.Dozent.Aktuell == true)
                    .Select(d => new DozentenViewModel
                    {
                        AnredeId = d.Dozent.PersAnr,
                        DozentenId = d.DozentID.Value,
                        Nachname = d.Dozent.Nachname,
                        Titel = d.Dozent.WeitereVornamen,
                        Vorname = d.Dozent.Vorname
                    }).ToList()
                })
                .OrderBy(d => d.Von)
                .ToListAsync();

            // Only non-null OrtIds are collected, and the HashSet makes each venue load once even
            // when several details share it.
            HashSet<int> ortIds = seminarEinheitDetails.Where(s => s.OrtId.HasValue).Select(s => s.OrtId!.Value).ToHashSet();
            // This venue query opens its own context, so it is a second round trip. The projection
            // it uses fills Ortid, and the matching on the next lines relies on that.
            List<SeminarOrtViewModel> orte = await GetSeminarOrteAsync(ortIds);
            // Attaches each venue by id. A detail with no OrtId, or with a venue that was not
            // found, gets a null SeminarOrt.
            seminarEinheitDetails.ForEach(sd => sd.SeminarOrt = orte.FirstOrDefault(o => o.Ortid == sd.OrtId));
            return seminarEinheitDetails;
        }

        /// <summary>
        /// Loads one venue with its documents, or null if no venue has this id.
        /// SingleOrDefaultAsync throws if more than one row matches. This projection does not set
        /// Ortid, unlike GetSeminarOrteAsync.
        /// </summary>
        public async Task<SeminarOrtViewModel?> GetSeminarOrtAsync(int ortId)
        {
            using A1VerwaltungContext verwaltungsContext = a1VerwaltungContextFactory.CreateDbContext();
            verwaltungsContext.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;
            // The documents are sorted by the type name taken from DokTypNavigation, not by the
            // numeric DokTyp, so documents with the same type name end up next to each other.
            return await verwaltungsContext.SeminarOrts.Where(o => o.SemOrtID == ortId)
                .Select(so => new SeminarOrtViewModel
                {
                    Name = so.Name,
                    NameExtern = so.NameExtern,
                    Ort = so.Ort,
                    PLZ = so.PLZ,
                    Strasse = so.Strasse,
                    Dokumente = so.SeminarOrtDokumentes.Select(sod => new SeminarOrtDokumenteViewModel
                    {
                        Beschreibung = sod.Beschreibung,
                        Datei = sod.Dateiname,
                        DokTyp = sod.DokTyp,
                        Typ = sod.DokTypNavigation.DokTyp,
                        Id = sod.ID
                    }).OrderBy(d => d.Typ).ToList(),
                })
                .SingleOrDefaultAsync();
        }

        /// <summary>
        /// Batch lookup of venues without their documents. Ids with no matching venue are left out,
        /// and no order is applied. Ortid is filled so callers can match each venue back to its
        /// detail or unit.
        /// </summary>
        public async Task<List<SeminarOrtViewModel>> GetSeminarOrteAsync(HashSet<int> ortIds)
        {
            using A1VerwaltungContext verwaltungsContext = a1VerwaltungContextFactory.CreateDbContext();
            verwaltungsContext.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;
            return await verwaltungsContext.SeminarOrts.Where(o => ortIds.Contains(o.SemOrtID))
                .Select(so => new SeminarOrtViewModel
                {
                    Name = so.Name,
                    NameExtern = so.NameExtern,
                    Ort = so.Ort,
                    Ortid = so.SemOrtID,
                    PLZ = so.PLZ,
                    Strasse = so.Strasse
                })
                .ToListAsync();
        }

        /// <summary>
        /// Returns only lecturers whose Aktuell is true, sorted by surname. Ids that are unknown or
        /// inactive are dropped without notice, so the result can be shorter than the id set.
        /// </summary>
        public async Task<List<DozentenViewModel>> GetSeminarDozentenDetailsAsync(HashSet<int> dozentenIds)
        {
            using A1VerwaltungContext verwaltungsContext = a1VerwaltungContextFactory.CreateDbContext();
            verwaltungsContext.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;
            return await verwaltungsContext.SeminarDozs.Where(s => s.Aktuell == true && dozentenIds.Contains(s.SemDozID))
                .Select(d => new DozentenViewModel
                {
                    AnredeId = d.PersAnr,
                    Beschreibung = d.Sonstiges,
                    Bild = d.Bild,
                    DozentenId = d.SemDozID,
                    Nachname = d.Nachname,
                    Titel = d.WeitereVornamen,
                    Vorname = d.Vorname,
                })
                .OrderBy(d => d.Nachname)
                .ToListAsync();
        }

        /// <summary>
        /// The unit's scripts in database order. A null AusgabeVorher becomes false, while
        /// TageVorher and Bereitstellung are passed through unchanged.
        /// </summary>
        public async Task<List<SeminarSkripteViewModel>> GetSeminarSkripteAsync(int seminarEinheitId)
        {
            using A1VerwaltungContext verwaltungsContext = a1VerwaltungContextFactory.CreateDbContext();
            verwaltungsContext.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;
            return await verwaltungsContext.SeminarEinheitSkripts
                .Where(s => s.SemEinheitID == seminarEinheitId)
                .Select(d => new SeminarSkripteViewModel
                {
                    AusgabeVorher = d.AusgabeVorher ?? false,
                    SkriptId = d.SkriptID,
                    Skript = d.Skript,
                    Titel = d.Titel,
                    TageVorher = d.TageVorher,
                    Bereitstellung = d.Bereitstellung
                })
                .ToListAsync();
        }

        /// <summary>
        /// Uses the same filter as GetSeminarSkripteAsync, so the count equals the length of the
        /// list that method returns for the same unit.
        /// </summary>
        public async Task<int> CountSeminarSkripteAsync(int seminarEinheitId)
        {
            using A1VerwaltungContext verwaltungsContext = a1VerwaltungContextFactory.CreateDbContext();
            verwaltungsContext.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;
            return await verwaltungsContext.SeminarEinheitSkripts
                .CountAsync(s => s.SemEinheitID == seminarEinheitId);
        }

        /// <summary>
        /// Collects one qualification per confirmed registration of the unit. Repeats are not
        /// removed, so two participants with the same qualification give two entries.
        /// </summary>
        public async Task<List<TeilnehmerQualiViewModel>> GetSeminarEinheitQualifikationenAsync(int seminarEinheitId)
        {
            using A1VerwaltungContext verwaltungsContext = a1VerwaltungContextFactory.CreateDbContext();
            verwaltungsContext.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;
            // EF evaluates the settings flag as a parameter. When UseAnmeldungNurUnterlagen is
            // true, documents-only registrations are excluded, with a null flag counting as false.
            // When it is false, every registration passes. Qualifications that are null, empty or
            // exactly "." are skipped.
            List<TeilnehmerQualiViewModel>? qualifikationen = await verwaltungsContext.StudentSeminars
                .Where(s => verwaltungRepository.Settings.UseAnmeldungNurUnterlagen ? (s.NurUnterlagen ?? false) == false : true)
                .Where(s => s.SeminarEinheit == seminarEinheitId && s.bestaetigt == true)
                .Where(s => s.StudentKur.STUD.Qualifikation != null && s.StudentKur.STUD.Qualifikation != string.Empty && s.StudentKur.STUD.Qualifikation != ".")
                .Select(q => new TeilnehmerQualiViewModel { Qualifikation = q.StudentKur.STUD.Qualifikation })
                .ToListAsync();

            // Numbers are assigned after loading and start at 1, in the order the database returns
            // rows, because the query has no OrderBy.
            int nr = 1;
            // Nummer is a display index and not an id. For example, three qualifications get the
            // numbers 1, 2 and 3.
            qualifikationen.ForEach(qualifikation => qualifikation.Nummer = nr++);
            return qualifikationen;
        }

        /// <summary>
        /// Returns the feedback entries of a unit, oldest first, each with its question and answer
        /// pairs. Entries with a null EvaluationsTyp are kept along with the TeilnehmerFeedback
        /// type.
        /// </summary>
        public async Task<List<TeilnehmerRatingViewModel>> GetTeilnehmerRatingViewModels(int seminarEinheitId)
        {
            using A1VerwaltungContext verwaltungsContext = a1VerwaltungContextFactory.CreateDbContext();
            verwaltungsContext.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;
            // ForeignKey is a string column, so the unit id is compared as text. For example, id
            // 42 matches only the value "42".
            return await verwaltungsContext.StudentKursEvaluations
                .Where(f => f.ForeignKey == seminarEinheitId.ToString())
                .Where(e => e.EvaluationsTyp.HasValue == false || e.EvaluationsTyp == (int)TeilnehmerEvaluationTyp.TeilnehmerFeedback)
                .OrderBy(d => d.Datum)
                .Select(te => new TeilnehmerRatingViewModel
                {
                    ForeignKey = te.ForeignKey,
                    BezugsDatum = te.BezugsDatum,
                    Datum = te.Datum,
                    Id = te.StudentKursEvaluationId,
                    Titel = te.Titel,
                    Ratings = te.EvaluationAntwortens.Select(a => new TeilnehmerRatingAntwortViewModel
                    {
                        Id = a.EvaluationAntwortenId,
                        Frage = a.EvaluationFrage.Frage,
                        Antwort = a.Antwort
                    }).ToList(),
                })
                .ToListAsync();
        }

        /// <summary>
        /// Lists the registrations of a unit, sorted by surname. Documents-only registrations are
        /// always excluded here, whatever the settings flag says.
        /// </summary>
        public async Task<List<TeilnehmerListeViewModel>> GetTeilnehmerListeViewModel(int seminarEinheit, SeminarFormen seminarForm)
        {
            using A1VerwaltungContext verwaltungsContext = a1VerwaltungContextFactory.CreateDbContext();
            verwaltungsContext.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;
            List<TeilnehmerListeViewModel> teilnehmerListe;
            // Only online units load exam data; every other form gets names, remarks and
            // attendance only.
            if (seminarForm == SeminarFormen.Online)
            {
                // In the online branch, most exam fields come from the first linked
                // StudiumLZModule. BewertungValue is set only when that module is passed and is
                // null otherwise. With no module, Endnote is false, Pruefung is empty, the
                // attempts list is empty and TeilnehmerModulId is Guid.Empty. The attempts are
                // flattened across all modules. A missing grading key defaults to 1, both for the
                // list's Notenschluessel and for each attempt. PruefungsDatum is the start of the
                // first linked workshop.
                teilnehmerListe = await verwaltungsContext.StudentSeminars
                    .Where(ss => ss.SeminarEinheit == seminarEinheit).Where(ss => (ss.NurUnterlagen ?? false) == false)
                    .Select(t => new TeilnehmerListeViewModel
                    {
                        Id = t.ID,
                        Bemerkung = t.Bemerkungen,
                        Bestanden = t.StudiumLZModules.FirstOrDefault().Bestanden,
                        BewertungValue = t.StudiumLZModules.FirstOrDefault().Bestanden ? t.StudiumLZModules.FirstOrDefault().Bewertung : null,
                        Endnote = t.StudiumLZModules.Count() > 0 ? t.StudiumLZModules.FirstOrDefault().ModulLZDetail.ModulLZ.Endnote : false,
                        Nachname = t.StudentKur.STUD.PIDNavigation.Nachname,
                        Notenschluessel = (Notenschluessel)(t.StudentKur.KURSKEYNavigation.STUDGANGKEYNavigation.Notenschluessel ?? 1),
                        Pruefung = t.StudiumLZModules.Count() > 0 ? t.StudiumLZModules.FirstOrDefault().ModulLZDetail.Bezeichnung : string.Empty,
                        StudiumLZModuleVersuche = t.StudiumLZModules.Count() > 0 ? t.StudiumLZModules.SelectMany(a => a.StudiumLZModuleVersuches)
                        .Select(s => new TeilnehmerVersuch
                        {
                            Eintragsdatum = s.DatumEintrag,
                            IdVersuch = s.IDVersuch,
                            Bewertung = s.Note,
                            NotenschluesselId = t.StudentKur.KURSKEYNavigation.STUDGANGKEYNavigation.Notenschluessel ?? 1,
                            StudentSeminarId = s.StudentSeminarId,
                            Versuch = s.Versuch
                        }).ToList() : new List<TeilnehmerVersuch>(),
                        TeilnehmerModulId = t.StudiumLZModules.Count(s => s.TeilnehmerModulId.HasValue) > 0 ? t.StudiumLZModules.FirstOrDefault().TeilnehmerModulId!.Value : Guid.Empty,
                        Versuche = t.StudiumLZModules.FirstOrDefault().Versuch,
                        Vorname = t.StudentKur.STUD.PIDNavigation.Vorname,
                        Studid = t.STUDID,
                        Teilgenommen = t.teilgenommen ?? false,
                        HasStudiumLZModule = t.StudiumLZModules.Count() > 0,
                        PruefungsDatum = t.TeilnehmerWorkshops.FirstOrDefault().Workshop.Von
                    })
                    .OrderBy(o => o.Nachname)
                    .ToListAsync();
            }
            else
            {
                // Fills only identity, remark and attendance. The exam-related properties keep the
                // view model's default values.
                teilnehmerListe = await verwaltungsContext.StudentSeminars
                    .Where(ss => ss.SeminarEinheit == seminarEinheit).Where(ss => (ss.NurUnterlagen ?? false) == false)
                    .Select(t => new TeilnehmerListeViewModel
                    {
                        Id = t.ID,
                        Bemerkung = t.Bemerkungen,

                        Nachname = t.StudentKur.STUD.PIDNavigation.Nachname,
                        Vorname = t.StudentKur.STUD.PIDNavigation.Vorname,
                        Studid = t.STUDID,
                        Teilgenommen = t.teilgenommen ?? false,
                    })
                    .OrderBy(o => o.Nachname)
                    .ToListAsync();
            }

            // Numbering follows the surname order, starting at 1.
            int nr = 1;
            // Nummer starts at 1 and runs in display order, so the first surname alphabetically
            // gets 1.
            teilnehmerListe.ForEach(t => t.Nummer = nr++);
            return teilnehmerListe;
        }

        /// <summary>
        /// The count does not check bestaetigt, so unconfirmed registrations are counted as well.
        /// </summary>
        public async Task<int> CountTeilnehmer(int seminarEinheit, SeminarFormen seminarForm)
        {
            using A1VerwaltungContext verwaltungsContext = a1VerwaltungContextFactory.CreateDbContext();
            verwaltungsContext.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;
            // Both branches run the same count, so the form does not change the result; it matches
            // the rows that GetTeilnehmerListeViewModel returns.
            return seminarForm == SeminarFormen.Online
                ? await verwaltungsContext.StudentSeminars.CountAsync(ss => ss.SeminarEinheit == seminarEinheit && (ss.NurUnterlagen ?? false) == false)
                : await verwaltungsContext.StudentSeminars.CountAsync(ss => ss.SeminarEinheit == seminarEinheit && (ss.NurUnterlagen ?? false) == false);
        }

        /// <summary>
        /// Lists candidates for a seminar template, sorted by surname. KursKey is returned so that
        /// a caller can create the missing registration.
        /// </summary>
        public async Task<List<BaseTeilnehmer>> GetSeminarTeilnehmerToAddAsync(int seminarTemplateId)
        {
            using A1VerwaltungContext verwaltungsContext = a1VerwaltungContextFactory.CreateDbContext();
            verwaltungsContext.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;
            // These are people registered for the template who are not cancelled, have a STUDID,
            // and are not yet linked to a seminar registration.
            return await verwaltungsContext.StudiumSems.Where(s => s.STUDID.HasValue == true && s.abgesagt != true && s.StudentSeminarID.HasValue == false && s.SeminarTemplateID == seminarTemplateId)
                .Select(s => new BaseTeilnehmer
                {
                    KursKey = s.KURSKEY,
                    Nachname = s.StudentKur.STUD.PIDNavigation.Nachname,
                    Studid = s.STUDID!.Value,
                    Vorname = s.StudentKur.STUD.PIDNavigation.Vorname
                })
                .OrderBy(d => d.Nachname)
                .ToListAsync();
        }

        /// <summary>
        /// Returns only questions whose Aktiv is true, in database order. A null question type
        /// becomes 0.
        /// </summary>
        public async Task<List<EvaluationViewModel>> GetEvaluationsFragen(LoginType loginType)
        {
            using A1VerwaltungContext verwaltungsContext = a1VerwaltungContextFactory.CreateDbContext();
            verwaltungsContext.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;
            // Any other login type maps to 0, and only questions stored with type 0 would match.
            int evaluationstyp = loginType switch
            {
                LoginType.Teilnehmer => (int)TeilnehmerEvaluationTyp.TeilnehmerFeedback,
                LoginType.Dozent => (int)TeilnehmerEvaluationTyp.DozentenFeedback,
                _ => 0
            };

            // evaluationstyp is captured as a query parameter, so the switch runs once in memory
            // and not in SQL.
            return await verwaltungsContext.EvaluationsFragens
                .Where(s => s.EvaluationsTyp == evaluationstyp && s.Aktiv == true)
                .Select(s => new EvaluationViewModel
                {
                    EvaluationFrageId = s.EvaluationFrageId,
                    FrageTyp = s.Typ ?? 0,
                    Frage = s.Frage,
                })
                .ToListAsync();
        }

        /// <summary>
        /// Finds exam dates still open for registration and fills in each date's venue and detail
        /// rows. The optional template id narrows the result to one template, and null means all
        /// templates.
        /// </summary>
        public async Task<List<TeilnehmerSeminarEinheitViewModel>> GetPruefungsSeminare(SeminarFormen seminarForm, int? seminarTemplateId = null)
        {
            // Every date must satisfy both zielDatum and dateMin. For SeminarFormen.Prüfung the
            // effective lower bound is the later of the two minimum periods; for other forms both
            // bounds are the same Klausur value.
            DateTime zielDatum = DateTime.Today.AddDays(verwaltungRepository.Settings.MinFristAnmeldungKlausur);
            DateTime dateMin = seminarForm == SeminarFormen.Prüfung ? DateTime.Today.AddDays(verwaltungRepository.Settings.MinFristAnmeldungPruefung) : DateTime.Today.AddDays(verwaltungRepository.Settings.MinFristAnmeldungKlausur);
            // The Max settings are multiplied by 7, so they are counted in weeks, while the Min
            // settings are added directly as days. For example, MaxFristAnmeldungPruefung 8 means
            // up to 56 days ahead.
            DateTime dateMax = seminarForm == SeminarFormen.Prüfung ? DateTime.Today.AddDays(verwaltungRepository.Settings.MaxFristAnmeldungPruefung * 7) : DateTime.Today.AddDays(verwaltungRepository.Settings.MaxFristAnmeldungKlausur * 7);
            using A1VerwaltungContext verwaltungsContext = a1VerwaltungContextFactory.CreateDbContext();
            verwaltungsContext.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;
            // Filters: the unit needs a venue whose Aktuell is true, a confirmed appointment, a
            // start date inside the window, the requested form, and for Prüfung a venue marked as
            // an exam venue. For example, with MinFristAnmeldungKlausur 7,
            // MinFristAnmeldungPruefung 14 and MaxFristAnmeldungPruefung 8, a Prüfung date
            // qualifies if it is from 14 to 56 days after today. AnzahlAngemeldet counts the
            // confirmed registrations of the whole unit. The HasValue filter guarantees that
            // DatumVon.Value has a value.
            List<TeilnehmerSeminarEinheitViewModel> pruefungen = await verwaltungsContext.SeminarEinheits
                .Where(s => s.OrtID.HasValue && s.Ort.Aktuell == true && s.TerminBestaetigt == true && s.DatumVon.HasValue)
                .Where(s => s.DatumVon >= zielDatum && s.DatumVon >= dateMin && s.DatumVon <= dateMax)
                .Where(s => s.SeminarFormID == (int)seminarForm)
                .Where(s => seminarTemplateId.HasValue == false || s.IDSeminarTemplate == seminarTemplateId)
                .Where(s => (int)seminarForm != (int)SeminarFormen.Prüfung || s.Ort.PruefungsOrt == true)
                .Select(s => new TeilnehmerSeminarEinheitViewModel
                {
                    AnzahlAngemeldet = s.StudentSeminars.Count(a => a.bestaetigt == true),
                    Bis = s.DatumBis,
                    Freigabe = s.DatumBestaetigt ?? false,
                    OrtFreigabe = s.OrtBestaetigt ?? false,
                    OrtId = s.OrtID,
                    PruefungsEinheit = s.Pruefungseinheit ?? false,
                    PruefungVoll = s.PruefungVoll ?? false,
                    MaxTeilnehmer = s.MaxTeilnehmer,
                    SeminarEinheitId = s.SemEinheitID,
                    TerminFreigabe = s.TerminBestaetigt ?? false,
                    Titel = s.SeminarTitel,
                    Von = s.DatumVon!.Value
                })
                .OrderBy(d => d.Von)
                .ToListAsync();

            // Collecting the ids into sets turns the enrichment into two batch queries, whatever
            // the number of dates.
            HashSet<int> ortIds = pruefungen.Where(s => s.OrtId.HasValue).Select(s => s.OrtId!.Value).ToHashSet();
            HashSet<int> seminarEinheitIds = pruefungen.Select(s => s.SeminarEinheitId).ToHashSet();
            // Both lookups start before either is awaited. This works only because each method
            // creates its own context from the factory; a shared DbContext would throw on
            // concurrent queries.
            Task<List<SeminarOrtViewModel>> orteTask = GetSeminarOrteAsync(ortIds);
            // Runs at the same time as the venue query and returns the capacity data that the
            // final filter depends on.
            Task<List<SeminarEinheitDetailViewModel>> seminarDetailsTask = GetSeminarEinheitDetailForPruefungsSeminare(seminarEinheitIds);
            await Task.WhenAll(orteTask, seminarDetailsTask);
            // Result does not block here because WhenAll has already completed both tasks.
            List<SeminarOrtViewModel> orte = orteTask.Result;
            List<SeminarEinheitDetailViewModel> seminarDetails = seminarDetailsTask.Result;

            // The Klausur minimum is used for the days-left figure for both forms, including
            // Prüfung.
            int minFristAnmeldung = verwaltungRepository.Settings.MinFristAnmeldungKlausur;
            pruefungen.ForEach(sd =>
            {
                // Find returns null when no loaded venue has the unit's OrtId, and the date keeps
                // a null SeminarOrt.
                sd.SeminarOrt = orte.Find(o => o.Ortid == sd.OrtId);
                // This scans the whole detail list once for each date. A unit's details keep the
                // order the database returned them in.
                sd.SeminarDetails = seminarDetails.Where(sedid => sedid.SeminarEinheitId == sd.SeminarEinheitId).ToList();
                // Days truncates toward zero, so an exam 10.5 days away counts as 10; with
                // MinFristAnmeldungKlausur 7 this gives 10 + 1 - 7 = 4 days left to register.
                // DateTime.Now is used here while the query filters used DateTime.Today, so the
                // time of day affects the truncation.
                sd.AnzahlTageBisAnmeldefristVorbei = (sd.Von - DateTime.Now).Days + 1 - minFristAnmeldung;
            });
            // Keeps only dates where at least one detail is not full. A date with no detail rows
            // has nothing for Any to match, so it is always dropped. The final order is by venue
            // name, then start, which replaces the database ordering by Von.
            List<TeilnehmerSeminarEinheitViewModel> termine = pruefungen.Where(w => w.SeminarDetails.Any(ws => ws.IsVoll == false)).OrderBy(s => s.OrtsName).ThenBy(s => s.Von).ToList();
            return termine!;
        }

        /// <summary>
        /// Loads capacity data for the given units. MaxTeilnehmer comes from the parent unit, so
        /// every detail of a unit shares one limit.
        /// </summary>
        private async Task<List<SeminarEinheitDetailViewModel>> GetSeminarEinheitDetailForPruefungsSeminare(HashSet<int> semeinheitIds)
        {
            using A1VerwaltungContext verwaltungsContext = a1VerwaltungContextFactory.CreateDbContext();
            verwaltungsContext.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;
            // Split query runs the workshop count and the module list as separate SQL statements
            // instead of one joined result that repeats each detail row.
            return await verwaltungsContext.SeminarEinheitDetails.AsSplitQuery()
                .Where(sd => sd.SEID.HasValue && semeinheitIds.Contains(sd.SEID.Value))
                .Select(w => new SeminarEinheitDetailViewModel
                {
                    Angemeldet = w.TeilnehmerWorkshops.Count(t => t.StudentSeminar.bestaetigt == true && t.StudentSeminar.StudentKur.StatusID != "w" && t.StudentSeminar.StudentKur.StatusID != "k"),
                    Bis = w.Bis,
                    ExcludeModulIds = w.SeminarEinheitDetailModuls.Select(d => d.ModulID).ToList(),
                    MaxTeilnehmer = w.SE.MaxTeilnehmer,
                    SeminarEinheitId = w.SEID!.Value,
                    SeminarEinheitDetailId = w.SEDID,
                    Von = w.Von
                })
                .ToListAsync();
        }
    }
}
