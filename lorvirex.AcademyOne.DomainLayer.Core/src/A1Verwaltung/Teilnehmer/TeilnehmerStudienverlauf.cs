/*
 * Builds one learner's study-progress view for one course by merging four database reads, then
 * writes back the address chosen for each plan row. Studienverlauf starts the header, course-unit,
 * module and seminar loads together, and each load creates its own context from the shared
 * factory. After all four finish, the course's UseModules flag picks one of two merges. With
 * modules on, module seminar entries are replaced by rows built from the seminar plan. With
 * modules off, seminar dates are copied onto the matching course units. Every load except the
 * header catches its own exceptions and returns an empty list.
 */
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Studienverlauf;
using lorvirex.AcademyOne.Models.Core.Enums;
using lorvirex.AcademyOne.Models.Core.Verwaltung;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Teilnehmer;

public class TeilnehmerStudienverlauf
{
    /// <summary>
    /// Each method creates and disposes its own context from this factory. That is why the four
    /// loads can run at the same time without sharing a DbContext instance.
    /// </summary>
    private readonly IDbContextFactory<A1VerwaltungContext> a1VerwaltungContextFactory;

    public TeilnehmerStudienverlauf(IDbContextFactory<A1VerwaltungContext> verwaltungContextFactory)
    {
        a1VerwaltungContextFactory = verwaltungContextFactory;
    }

    /// <summary>
    /// Throws if more than one course has this kurskey, or if the header load fails. If no course
    /// matches, useModule is false and the non-module merge runs.
    /// </summary>
    public async Task<StudienverlaufViewModel> Studienverlauf(int studid, string kurskey)
    {
        StudienverlaufViewModel studienverlauf;
        using var context = a1VerwaltungContextFactory.CreateDbContext();
        // The read only fills view models and nothing is saved, so change tracking is switched
        // off.
        context.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;
        var useModule = context.Kurs.Where(s => s.KURSKEY == kurskey).Select(s => s.UseModules).SingleOrDefault();

        // The four tasks are started before any await, so their queries overlap. Awaiting each one
        // in turn here would run them one after another.
        var reportTask = LoadReportParameter(studid, kurskey);
        var studienPlanTask = LoadStudiengangPlan(studid, kurskey);
        var modulPlanTask = LoadModulPlan(studid, kurskey);
        var seminarPlanTask = LoadSeminarPlan(studid, kurskey);

        // Only LoadReportParameter can fault here, because the three plan loads catch their own
        // errors. A header failure is rethrown to the caller by this await.
        await Task.WhenAll(reportTask, studienPlanTask, modulPlanTask, seminarPlanTask);

        // LoadReportParameter returns null when the learner is not enrolled in the course, and an
        // empty overview is used instead.
        studienverlauf = reportTask.Result ?? new StudienverlaufViewModel();
        // Reading Result is non-blocking at this point because WhenAll has already completed every
        // task.
        studienverlauf.Studiengangplan = studienPlanTask.Result;
        studienverlauf.Modulplan = modulPlanTask.Result;
        studienverlauf.Seminarplan = seminarPlanTask.Result;

        if (useModule)
        {
            // Seminar-type module entries are dropped from both plans. They are rebuilt below from
            // the seminar plan, which carries confirmed dates, seminar units and rankings.
            studienverlauf.Studiengangplan.RemoveAll(k => k.ModulItem && k.Lehrform == "Seminar");
            studienverlauf.Modulplan.RemoveAll(k => k.ModulItem && k.Lehrform == "Seminar");

            // Each seminar flagged ModulItem is appended to Studiengangplan only, not to
            // Modulplan. seminarDatumValue gets DatumVon only when the date is confirmed;
            // otherwise it is null. A missing birth date becomes DateTime.MinValue, as in the
            // other loads.
            studienverlauf.Seminarplan.Where(s => s.ModulItem).ToList().ForEach((seminar) =>
            {
                studienverlauf.Studiengangplan.Add(new StudienplanViewModel()
                {
                    STUDID = seminar.STUDID,
                    KURSKEY = seminar.KURSKEY,
                    online = false,
                    Lehrform = seminar.Seminarform,
                    LHBezeichnung = seminar.Titel,
                    Adr_Titel = string.Empty,
                    Student_GebDat = seminar.GebDat ?? DateTime.MinValue,
                    CalcDatumAbweichend = seminar.CalcDatum,
                    Datum = seminar.Beginn,
                    seminarDatum = seminar.CalcDatum,
                    seminarDatumValue = seminar.DatumBestaetigt ? seminar.DatumVon : null,
                    SeminarEinheitId = seminar.SemEinheitID,
                    SeminarTemplateId = seminar.SeminarTemplateId,
                    TeilnehmerModulId = seminar.TeilnehmerModulId,
                    Ranking = seminar.LfdNr
                });
            });
        }
        else
        {
            // Without modules, only seminars linked to a course unit through KRLHID are merged.
            // Seminars without that link stay only in Seminarplan.
            foreach (var seminar in studienverlauf.Seminarplan.Where(s => s.KRLHID.HasValue).ToList())
            {
                // Throws if two course-unit rows share this KRLHID. The exception is not caught
                // and leaves Studienverlauf.
                var lh = studienverlauf.Studiengangplan.SingleOrDefault(s => s.KRLHID == seminar.KRLHID.Value);

                if (lh is not null)
                {
                    lh.seminarDatum = seminar.CalcDatum;

                    // When the seminar supplies a non-blank date, the unit's street, postcode and
                    // town are blanked. The name, company and country fields are kept.
                    if (!string.IsNullOrWhiteSpace(lh.seminarDatum))
                    {
                        lh.Adr_Ort = string.Empty;
                        lh.Adr_Plz = string.Empty;
                        lh.Adr_Strasse = string.Empty;
                    }
                }
            }
        }



        return studienverlauf;
    }

    /// <summary>
    /// Returns the salutation, name and study-programme name for the enrollment, or null when the
    /// learner has no enrollment in the course. Throws if the enrollment is duplicated. There is no
    /// catch, so database errors reach Studienverlauf.
    /// </summary>
    private async Task<StudienverlaufViewModel> LoadReportParameter(int studid, string kurskey)
    {
        using var context = a1VerwaltungContextFactory.CreateDbContext();
        context.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;
        return await context
        .StudentKurs
        .Where(s => s.STUDID == studid && s.KURSKEY == kurskey)
        .Select(x => new StudienverlaufViewModel()
        {
            TeilnehmerAnrede = x.STUD.PIDNavigation.AnredeNavigation.Anrede,
            TeilnehmerVorname = x.STUD.PIDNavigation.Vorname,
            TeilnehmerNachname = x.STUD.PIDNavigation.Nachname,
            Studiengang = x.KURSKEYNavigation.Studgangbez,
        })
        .SingleOrDefaultAsync();
    }

    /// <summary>
    /// Lists the learner's course units whose unit is marked Aktuell; a null flag counts as false.
    /// Leistungsart and LZ_Name come from the first course-guideline performance record linked to
    /// the same unit. Ranking falls back to 1 when the template has no Tag. ModulItem is true when
    /// the unit has a module template.
    /// </summary>
    private async Task<List<StudienplanViewModel>> LoadStudiengangPlan(int studid, string kurskey)
    {
        try
        {
            using var context = a1VerwaltungContextFactory.CreateDbContext();
            context.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;

            var result = await context.StudiumLHs
            .Where(s => s.STUDID == studid && s.KURSKEY == kurskey && (s.KRLH.LH.Aktuell ?? false) == true)
            .Select(s => new StudienplanViewModel()
            {
                Adr_AID = s.Adresse,
                adr_Anrede = s.AdresseNavigation.PIDNavigation.AnredeNavigation.Anrede ?? string.Empty,
                Adr_Firma1 = s.AdresseNavigation.Firma1 ?? string.Empty,
                Adr_Firma2 = s.AdresseNavigation.Firma2 ?? string.Empty,
                Adr_Land = s.AdresseNavigation.Land ?? string.Empty,
                Adr_Nachname = s.AdresseNavigation.PIDNavigation.Nachname ?? string.Empty,
                Adr_Ort = s.AdresseNavigation.Ort ?? string.Empty,
                Adr_PID = s.AdresseNavigation.PID,
                Adr_Plz = s.AdresseNavigation.Plz ?? string.Empty,
                Adr_Postfach = s.AdresseNavigation.Postfach ?? string.Empty,
                Adr_Rolle = s.AdresseNavigation.Rolle,
                Adr_Strasse = s.AdresseNavigation.Strasse ?? string.Empty,
                Adr_Titel = s.AdresseNavigation.PIDNavigation.TitelNavigation.Titel ?? string.Empty,
                Adr_Vorname = s.AdresseNavigation.PIDNavigation.Vorname ?? string.Empty,
                Adr_Zusatz = s.AdresseNavigation.Zusatz ?? string.Empty,
                Datum = s.KRLH.regVersanddatum,
                KURSKEY = s.KURSKEY,
                KRLHID = s.KRLHID,
                Lehrform = s.KRLH.LH.Lehrform.Lehrform1,
                Leistungsart = s.StudentKur.KURSKEYNavigation.KursrichtlinieLZs.FirstOrDefault(k => k.KursrichtlinieLH == s.KRLH.KRLHID).LZDetail.LZ.Leistungsart ?? null,
                LHBezeichnung = s.KRLH.LH.Bez,
                LHBeschreibung = s.KRLH.LH.templ_LH.Beschreibung,
                LHID = s.KRLH.LHID,
                LZ_Name = s.StudentKur.KURSKEYNavigation.KursrichtlinieLZs.FirstOrDefault(k => k.KursrichtlinieLH == s.KRLH.KRLHID).LZDetail.LZ.LZFormNavigation.Name ?? string.Empty,
                online = s.online ?? false,
                PID = s.StudentKur.STUD.PID ?? 0,
                Student_GebDat = s.StudentKur.STUD.PIDNavigation.GebDat ?? DateTime.MinValue,
                Student_Titel = s.StudentKur.STUD.PIDNavigation.TitelNavigation.Titel ?? string.Empty,
                STUDID = s.STUDID,
                Versanddatum = s.Versanddatum,
                verschicktDat = s.verschicktDat,
                ModulItem = s.KRLH.LH.ModulLehreinheitTemplateID != null,
                Ranking = s.KRLH.LH.templ_LH.Tag ?? 1
            }).ToListAsync();

            return result;

        }
        catch (Exception ex)
        {
            // Any failure yields an empty list, so callers cannot tell a database error from a
            // learner with no course units.
            return new List<StudienplanViewModel>();
        }
    }

    public async Task<List<StudienplanViewModel>> LoadModulPlan(int studid, string kurskey)
    {
        try
        {
            using var context = a1VerwaltungContextFactory.CreateDbContext();
            context.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;
            // Collects the module IDs of the course's study programme, leaving out supplementary
            // modules. The set is loaded before the main query, and its Contains check is
            // translated into the query's filter.
            var templateStudiengangModule = context.Kurs.Where(s => s.KURSKEY == kurskey).SelectMany(s => s.STUDGANGKEYNavigation.TemplateStudiengangModules.Where(m => m.ModulTypId != (int)ModulTyp.Ergaenzungsmodul).Select(m => m.ModulID)).ToHashSet();            
            // All teaching forms are loaded once so their IDs can be turned into names in memory
            // after the query.
            var lehrformen = context.Lehrforms.ToList();

            // Lehrform first holds the template's LehrformID and is replaced by its name below.
            // Rows whose ModulID is null or outside the programme's modules are excluded.
            var result = await context.StudiumLHModuls
            .Where(s => s.STUDID == studid && s.KURSKEY == kurskey 
            && s.ModulID != null 
            && templateStudiengangModule.Contains(s.ModulID.Value))            
            .Select(s => new StudienplanViewModel()
            {
                Adr_AID = s.Adresse,
                adr_Anrede = s.AdresseNavigation.PIDNavigation.AnredeNavigation.Anrede ?? string.Empty,
                Adr_Firma1 = s.AdresseNavigation.Firma1 ?? string.Empty,
                Adr_Firma2 = s.AdresseNavigation.Firma2 ?? string.Empty,
                Adr_Land = s.AdresseNavigation.Land ?? string.Empty,
                Adr_Nachname = s.AdresseNavigation.PIDNavigation.Nachname ?? string.Empty,
                Adr_Ort = s.AdresseNavigation.Ort ?? string.Empty,
                Adr_PID = s.AdresseNavigation.PID,
                Adr_Plz = s.AdresseNavigation.Plz ?? string.Empty,
                Adr_Postfach = s.AdresseNavigation.Postfach ?? string.Empty,
                Adr_Rolle = s.AdresseNavigation.Rolle,
                Adr_Strasse = s.AdresseNavigation.Strasse ?? string.Empty,
                Adr_Titel = s.AdresseNavigation.PIDNavigation.TitelNavigation.Titel ?? string.Empty,
                Adr_Vorname = s.AdresseNavigation.PIDNavigation.Vorname ?? string.Empty,
                Adr_Zusatz = s.AdresseNavigation.Zusatz ?? string.Empty,
                KURSKEY = s.KURSKEY,
                Lehrform = s.ModulLehreinheitTemplate.LehrformID,
                ModulLehreinheitTemplateId = s.ModulLehreinheitTemplateID,
                LHBezeichnung = s.ModulLehreinheitTemplate.Bezeichnung,
                LHBeschreibung = s.ModulLehreinheitTemplate.Beschreibung,
                online = s.online,
                PID = s.StudentKur.STUD.PID ?? 0,
                Student_GebDat = s.StudentKur.STUD.PIDNavigation.GebDat ?? DateTime.MinValue,
                Student_Titel = s.StudentKur.STUD.PIDNavigation.TitelNavigation.Titel ?? string.Empty,
                STUDID = s.STUDID,
                Versanddatum = s.Versanddatum,
                verschicktDat = s.verschicktDat,
                ModulItem = true,
                Datum = s.Versanddatum,
                Ranking = s.ModulLehreinheitTemplate.Tag ?? 1
            }).ToListAsync();

            // Replaces each ID with its name. For example, an ID whose Lehrform row has Lehrform1
            // "Seminar" becomes "Seminar", which is what Studienverlauf filters on. An ID with no
            // matching row raises an exception, and the catch turns it into an empty plan.
            result.ForEach(x => x.Lehrform = lehrformen.FirstOrDefault(a => a.LehrformID == x.Lehrform).Lehrform1);

            return result;

        }
        catch (Exception ex)
        {
            return new List<StudienplanViewModel>();
        }
    }


    public async Task<List<SeminarplanViewModel>> LoadSeminarPlan(int studid, string kurskey)
    {
        try
        {
            using var context = a1VerwaltungContextFactory.CreateDbContext();
            context.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;
            // Gathers the template-seminar IDs of every module in the programme, supplementary
            // modules included. A seminar counts as a module item when its template ID is in this
            // set.
            var modulSeminarIds = context.Kurs.Where(s => s.KURSKEY == kurskey).SelectMany(x => x.STUDGANGKEYNavigation.TemplateStudiengangModules.SelectMany(m => m.Modul.ModulSeminares).Select(s => s.TemplateSeminarID)).ToHashSet();

            return await context.StudiumSems
            .Where(s => s.STUDID == studid && s.KURSKEY == kurskey && (s.abgesagt ?? false) == false)
            .OrderByDescending(s => s.StudentSeminarID)
            .Select(t => new SeminarplanViewModel()
            {
                Kursbeginn = t.StudentKur.KURSKEYNavigation.Beginn,
                KRLHID = t.KRSEM.KRLHID,
                DateiPfadWegbeschreibung = t.StudentSeminar.SeminarEinheitNavigation.Ort.DateiPfadWegbeschreibung,
                DatumBestaetigt = t.StudentSeminar.SeminarEinheitNavigation.DatumBestaetigt ?? false,
                DatumBis = t.StudentSeminar.SeminarEinheitNavigation.DatumBis,
                DatumVon = t.StudentSeminar.SeminarEinheitNavigation.DatumVon,
                GebDat = t.StudentKur.STUD.PIDNavigation.GebDat,
                KURSKEY = t.KURSKEY,
                Land = t.StudentSeminar.SeminarEinheitNavigation.Ort.LandNavigation.Land,
                LfdNr = t.KRSEM.LfdNr ?? 0,
                Name = t.StudentSeminar.SeminarEinheitNavigation.Ort.Name,
                NameExtern = t.StudentSeminar.SeminarEinheitNavigation.Ort.NameExtern,
                Ort = t.StudentSeminar.SeminarEinheitNavigation.Ort.Ort,
                OrtBetaetigt = t.StudentSeminar.SeminarEinheitNavigation.OrtBestaetigt ?? false,
                PLZ = t.StudentSeminar.SeminarEinheitNavigation.Ort.PLZ,
                SemEinheitID = t.StudentSeminar.SeminarEinheit,
                SeminarTemplateId = t.SeminarTemplateID,
                Strasse = t.StudentSeminar.SeminarEinheitNavigation.Ort.Strasse,
                STUDID = t.STUDID ?? 0,
                TeilnehmerModulId = t.TeilnehmerModulId,
                Titel = t.StudentSeminar.SeminarEinheitNavigation.SeminarTitel ?? t.SeminarTemplate.SeminarTitel,
                ModulItem = modulSeminarIds.Contains(t.SeminarTemplateID ?? 0),
                Seminarform = t.SeminarTemplate.Seminarform.Bezeichnung ?? string.Empty
            }).OrderBy(f => f.DatumVon).ToListAsync();

        }
        catch (Exception ex)
        {
            return new List<SeminarplanViewModel>();
        }
    }


    /// <summary>
    /// Only the Adresse of each matching stored row is updated. Module rows are found by STUDID,
    /// KURSKEY and ModulLehreinheitTemplateId, and other rows by KRLHID. Rows with neither key, or
    /// with no stored match, are skipped. Each row runs its own synchronous lookup on a tracking
    /// context.
    /// </summary>
    public async Task<bool> SaveStudienverlauf(List<StudienplanViewModel> verlauf)
    {
        try
        {
            using var context = a1VerwaltungContextFactory.CreateDbContext();
            verlauf.ForEach((x) =>
            {
                if (x.ModulItem && x.ModulLehreinheitTemplateId != null)
                {
                    var weiter = context.StudiumLHModuls.SingleOrDefault(s => s.STUDID == x.STUDID
                    && s.KURSKEY == x.KURSKEY
                    && s.ModulLehreinheitTemplateID == x.ModulLehreinheitTemplateId);
                    if (weiter != null)
                    {
                        weiter.Adresse = x.Adr_AID;
                    }
                    // Returning ends only this row's lambda. A module row therefore never falls
                    // through to the KRLHID lookup, even when no module record was found.
                    return;
                }
                if (x.KRLHID != null)
                {
                    var weiter = context.StudiumLHs.SingleOrDefault(s => s.STUDID == x.STUDID
                    && s.KURSKEY == x.KURSKEY
                    && s.KRLHID == x.KRLHID);
                    if (weiter != null)
                    {
                        weiter.Adresse = x.Adr_AID;
                    }
                }
            });
            // All address changes are written by this single call. Any exception in the lookups or
            // the save makes the method return false instead of throwing.
            await context.SaveChangesAsync();
            return true;
        }
        catch (Exception ex)
        {

        }
        return false;

    }


}
