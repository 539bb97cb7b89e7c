/*
 * Reads module details for the participant views from the administration database. These are the
 * teaching units of a module, the units a given student has received, the module's lecturers and
 * their documents, and the student's event dates for the module. Each method opens its own context
 * from the factory, turns tracking off because results are only projected into view models, awaits
 * the query and disposes the context on return. Lecturers and documents each have a count query
 * matching their list query, and a student's teaching units can be counted per teaching form. The
 * lecturer and event lists catch every exception and return an empty list instead.
 */
using lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Lernblitz;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Teilnehmer;
using lorvirex.AcademyOne.Models.Core.Repositories;
using lorvirex.AcademyOne.Models.Core.Verwaltung;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Module
{
    public class ModulService
    {
        /// <summary>
        /// Every query method creates and disposes its own context from this factory, so no context
        /// is shared between calls.
        /// </summary>
        private readonly IDbContextFactory<A1VerwaltungContext> a1VerwaltungContextFactory;
        /// <summary>
        /// Used in this class only for the download lead-time setting copied into each student
        /// teaching-unit view model.
        /// </summary>
        private readonly VerwaltungRepository a1Verwaltungsrepository;
        private readonly LernblitzManager lernblitzManager;

        public ModulService(IDbContextFactory<A1VerwaltungContext> a1VerwaltungContextFactory,
            VerwaltungRepository a1Verwaltungsrepository, LernblitzManager lernblitzManager)
        {
            this.a1VerwaltungContextFactory = a1VerwaltungContextFactory;
            this.a1Verwaltungsrepository = a1Verwaltungsrepository;
            this.lernblitzManager = lernblitzManager;
        }


        /// <summary>
        /// Lists the teaching-unit templates attached to a module, matched on modul.ModulId, with
        /// no student-specific dates; an unknown module yields an empty list.
        /// </summary>
        public async Task<List<StudiumLhModulViewModel>> GetModulLehreinheiten(ModulViewModel modul)
        {
            using A1VerwaltungContext a1VerwaltungContext = a1VerwaltungContextFactory.CreateDbContext();
            a1VerwaltungContext.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;
            // The query is awaited inside the using scope, so the context is disposed only after
            // the rows are materialised; returning the task unawaited would dispose it too early.
            return await a1VerwaltungContext.ModulLehreinheitens
                .Where(s => s.ModulID == modul.ModulId)
                .Select(s => s.ModulLehreinheitTemplate)
                .Select(sd => new StudiumLhModulViewModel
                {
                    Name = sd.Bezeichnung,
                    ModulLehreinheitTemplateID = sd.IDModulLehreinheit,
                    LehrformId = sd.LehrformID,
                    Druckvorstufe = sd.Druckvorstufe
                })
                .ToListAsync();

        }

        /// <summary>
        /// Lists the teaching units a student has in one module of one course, restricted to
        /// teaching form "l"; rows without a module ID are dropped by the HasValue check before the
        /// ID comparison.
        /// </summary>
        public async Task<List<StudiumLhModulViewModel>> GetTeilnehmerModulLehreinheiten(int studid, string kursKey,
            Guid modulId)
        {
            using A1VerwaltungContext a1VerwaltungContext = a1VerwaltungContextFactory.CreateDbContext();
            a1VerwaltungContext.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;
            // A missing Versanddatum becomes DateTime.MinValue so the view model never holds null,
            // while VerschicktDatum is passed through as stored; AusgabeTageVorher is the same
            // settings value on every row.
            return await a1VerwaltungContext.StudiumLHModuls
                .Where(sd => sd.STUDID == studid
                             && sd.KURSKEY == kursKey
                             && sd.ModulLehreinheitTemplate.LehrformID == "l"
                             && sd.ModulID.HasValue
                             && sd.ModulID.Value == modulId)
                .Select(sd => new StudiumLhModulViewModel
                {
                    Name = sd.ModulLehreinheitTemplate.Bezeichnung,
                    ModulLehreinheitTemplateID = sd.ModulLehreinheitTemplateID,
                    VersandDatum = sd.Versanddatum ?? DateTime.MinValue,
                    VerschicktDatum = sd.verschicktDat,
                    LehrformId = sd.ModulLehreinheitTemplate.LehrformID,
                    Druckvorstufe = sd.ModulLehreinheitTemplate.Druckvorstufe,
                    AusgabeTageVorher = a1Verwaltungsrepository.Settings.AnzahlTageDownloadVorVersandDatum
                })
                .ToListAsync();
        }

        /// <summary>
        /// Counts rows with the same student, course and module filter as
        /// GetTeilnehmerModulLehreinheiten but for any teaching form; called with "l", it gives the
        /// length of that list.
        /// </summary>
        public async Task<int> CountTeilnehmerModulLehreinheiten(TeilnehmerModulDetailsViewModel teilnehmerModul, string lehrformId)
        {
            using (A1VerwaltungContext a1VerwaltungContext = a1VerwaltungContextFactory.CreateDbContext())
            {
                a1VerwaltungContext.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;
                return await a1VerwaltungContext.StudiumLHModuls
                    .Where(sd => sd.STUDID == teilnehmerModul.Studid
                                 && sd.KURSKEY == teilnehmerModul.KursKey
                                 && sd.ModulLehreinheitTemplate.LehrformID == lehrformId
                                 && sd.ModulID.HasValue
                                 && sd.ModulID.Value == teilnehmerModul.ModulId)
                    .CountAsync();
            }
        }

        /// <summary>
        /// Returns the module's lecturers ordered by Rank, keeping only those whose Aktuell flag is
        /// true; a null Aktuell counts as not current, and a null ModulVerantwortlicher becomes
        /// false.
        /// </summary>
        public async Task<List<DozentenViewModel>> GetTeilnehmerModulDozentenAsync(TeilnehmerModulDetailsViewModel model)
        {
            using A1VerwaltungContext a1VerwaltungContext = a1VerwaltungContextFactory.CreateDbContext();
            
            a1VerwaltungContext.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;

            try
            {
                return await a1VerwaltungContext.ModulDozents
                .Where(se => se.ModulId == model.ModulId)
                .Where(s => (s.SemDoz.Aktuell ?? false) == true)
                .OrderBy(s => s.Rank)
                .Select(d => new DozentenViewModel
                {
                    AnredeId = d.SemDoz.PersAnr,
                    Beschreibung = d.SemDoz.Sonstiges,
                    Bild = d.SemDoz.Bild,
                    DozentenId = d.SemDozId,
                    Nachname = d.SemDoz.Nachname,
                    Titel = d.SemDoz.WeitereVornamen,
                    Vorname = d.SemDoz.Vorname,
                    Funktion = d.SemDoz.Funktion,
                    IsModulverantwortlicher = d.ModulVerantwortlicher ?? false
                })
                .ToListAsync();
            }
            catch (Exception)
            {
                // Any failure while querying gives an empty list, the same result the caller sees
                // for a module without lecturers.
                return new List<DozentenViewModel>();
            }
        }

        /// <summary>
        /// Comparing the nullable Aktuell to true drops nulls, like the ?? false filter in
        /// GetTeilnehmerModulDozentenAsync, so this count equals the length of that list.
        /// </summary>
        public async Task<int> CountTeilnehmerModulDozentenAsync(Guid modulId)
        {
            using A1VerwaltungContext a1VerwaltungContext = a1VerwaltungContextFactory.CreateDbContext();
            a1VerwaltungContext.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;
            return await a1VerwaltungContext.ModulDozents
               .Where(d => d.ModulId == modulId && d.SemDoz.Aktuell == true)
               .CountAsync();
        }

        /// <summary>
        /// Lists the documents stored for the module, each linked to its lecturer through
        /// SeminarDozId.
        /// </summary>
        public async Task<List<ModulDozentDokumenteViewModel>> GetModulDozentDokumente(Guid modulId)
        {
            using A1VerwaltungContext a1VerwaltungContext = a1VerwaltungContextFactory.CreateDbContext();
            a1VerwaltungContext.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;
            return await a1VerwaltungContext.SeminarDozModulDokumentes
                .Where(sdmd => sdmd.ModulId == modulId)
                .Select(sdmd => new ModulDozentDokumenteViewModel
                {
                    SeminarDozModulDokumentId = sdmd.SeminarDozModulDokumentId,
                    Dateiname = sdmd.FileName,
                    Titel = sdmd.Titel,
                    ModuLId = sdmd.ModulId,
                    SeminarDozId = sdmd.SeminarDozId
                })
                .ToListAsync();
        }

        /// <summary>
        /// Counts the same rows that GetModulDozentDokumente returns.
        /// </summary>
        public async Task<int> CountModulDozentDokumente(Guid modulId)
        {
            using A1VerwaltungContext a1VerwaltungContext = a1VerwaltungContextFactory.CreateDbContext();
            a1VerwaltungContext.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;
            return await a1VerwaltungContext.SeminarDozModulDokumentes
                .Where(sdmd => sdmd.ModulId == modulId)
                .CountAsync();

        }

        /// <summary>
        /// Builds one event entry for each seminar booking of the student whose seminar template
        /// belongs to the module.
        /// </summary>
        public async Task<List<TeilnehmerEvent>> GetModulTeilnehmerTermineAsync(TeilnehmerModulDetailsViewModel model)
        {
            using A1VerwaltungContext verwaltungsContext = a1VerwaltungContextFactory.CreateDbContext();

            verwaltungsContext.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;

            try
            {
                // Loads the module's seminar template IDs in a separate, synchronous query first;
                // the set then feeds the Contains filter of the main query, and an empty set
                // yields no events.
                HashSet<int> templates = verwaltungsContext.ModulSeminares.Where(s => s.ModulID == model.ModulId).Select(a => a.TemplateSeminarID).ToHashSet();


                // Rows are matched by student ID and template set alone, with KursKey read from
                // each row rather than filtered on. Missing unit dates fall back to
                // model.ModulStartDatum, and place and title fall back from the booked seminar
                // unit to the template.
                return await verwaltungsContext.StudiumSems
                    .Where(k => k.STUDID.HasValue && k.STUDID == model.Studid)
                    .Where(k => k.SeminarTemplateID.HasValue && templates.Contains(k.SeminarTemplateID.Value))
                    .Select(k => new TeilnehmerEvent
                    {
                        Abgesagt = k.abgesagt ?? false,
                        DatumFreigabe = k.StudentSeminar.SeminarEinheitNavigation.DatumBestaetigt ?? false,
                        DatumBis = k.StudentSeminar.SeminarEinheitNavigation.DatumBis ?? model.ModulStartDatum,
                        DatumVon = k.StudentSeminar.SeminarEinheitNavigation.DatumVon ?? model.ModulStartDatum,
                        KursKey = k.KURSKEY,
                        OrtFreigabe = k.StudentSeminar.SeminarEinheitNavigation.OrtBestaetigt ?? false,
                        Ort = k.StudentSeminar.SeminarEinheitNavigation.Ort.Ort ?? k.SeminarTemplate.Ort.Ort,
                        SeminarEinheitId = k.StudentSeminar.SeminarEinheit ?? 0,
                        Studid = k.STUDID ?? 0,
                        Studiengang = k.StudentKur.KURSKEYNavigation.Studgangbez ?? string.Empty,
                        Teilgenommen = k.StudentSeminar.teilgenommen ?? false,
                        Titel = k.StudentSeminar.SeminarEinheitNavigation.SeminarTitel ?? k.SeminarTemplate.SeminarTitel,
                        Typ = "Veranstaltungsteilnahme",
                        Nachname = k.StudentKur.STUD.PIDNavigation.Nachname ?? string.Empty,
                        Vorname = k.StudentKur.STUD.PIDNavigation.Vorname ?? string.Empty
                    })
                    .ToListAsync();
            }
            catch (Exception)
            {
                // Any failure, including one in the template-ID lookup, yields an empty list
                // instead of an exception.
                return new List<TeilnehmerEvent>();
            }
        }
    }
}
