/*
 * These methods load one participant's data for one course, identified by studid and course key,
 * through separate read-only Entity Framework Core queries that project rows straight into view
 * models. Each loader opens and disposes its own context from the factory, which is what lets
 * SynchronizationZyklischesModulAsync start several loaders at once and await them together.
 * Several loaders take an optional set of module ids: null loads every row for the participant,
 * and a set keeps only rows whose module, reached by a different path per table, is in it.
 * Single-row loaders return null when nothing matches and throw on duplicates, while list loaders
 * return an empty list. Many nullable flags become false and missing dates become
 * DateTime.MinValue during projection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using lorvirex.AcademyOne.Models.Core.Verwaltung;
using Microsoft.EntityFrameworkCore;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels;
using Microsoft.EntityFrameworkCore.ChangeTracking;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Teilnehmer;

public partial class TeilnehmerSynchronizer
{
    /// <summary>
    /// Obsolete makes the compiler warn at every call site. The method starts four loads for one
    /// fixed participant id and course key, waits for all of them, and returns a new
    /// TeilnehmerSynchronizationResult.
    /// </summary>
    [Obsolete("Testphase")]
    public async Task<TeilnehmerSynchronizationResult> SynchronizationZyklischesModulAsync(Guid teilnehmerModulId, string sachbearbeiter)
    {
        // Each load is started without awaiting so the queries run at the same time. This works
        // only because each loader creates its own DbContext, and a single context cannot run two
        // queries at once.
        var baseTeilnehmerQuerytask = GetBaseTeilnehmerForSynchronizationAsync(111504, "22KPAW/120");
        // The collection expression builds the HashSet<int> that
        // LoadTeilnehmerReferenzSeminarIdsAsync expects, so the two seminar unit ids are matched
        // with Contains in the query.
        var kursrichtlinieModulIdsQueryTask = LoadTeilnehmerReferenzSeminarIdsAsync([18961, 18960]);
        // Passing null as the module set turns off the module filter, so every participant module
        // of the course is loaded.
        var teilnehmerModuleQueryTask = GetTeilnehmerTeilnehmerModuleAsync(null, 111504, "22KPAW/120");
        // This task's result may be null when the participant has no grade row for the course.
        var teilnehmerNoteQueryTask = GetTeilnehmerNoteAsync(111504, "22KPAW/120");


        // All four loads are awaited together, so the .Result reads below never block. If any load
        // fails, this await throws before those reads run.
        await Task.WhenAll(baseTeilnehmerQuerytask, kursrichtlinieModulIdsQueryTask, teilnehmerModuleQueryTask,
            teilnehmerNoteQueryTask
        );

        // The tuple deconstruction only copies the finished results into locals. After
        // Task.WhenAll has completed, each .Result returns immediately.
        var (baseTeilnehmer, kursrichtlinieModulIds, teilnehmerModule, teilnehmerNote) =
            (baseTeilnehmerQuerytask.Result, kursrichtlinieModulIdsQueryTask.Result,
                teilnehmerModuleQueryTask.Result, teilnehmerNoteQueryTask.Result);

        return new TeilnehmerSynchronizationResult();
    }


    /// <summary>
    /// This is the lighter of the two base loaders. It reads only identity, variant, study
    /// programme key and course start, and it does not fill the extra fields that
    /// GetBaseTeilnehmerForSynchronizationAsync sets.
    /// </summary>
    private async Task<TeilnehmerViewModel?> GetBaseTeilnehmerAsync(int studid, string kursKey)
    {
        // Every loader creates and disposes its own context, so concurrent loaders never share
        // one. NoTracking keeps read-only results out of the change tracker.
        await using var context = a1VerwaltungContextFactory.CreateDbContext();
        context.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;

        // This returns null when the participant has no row for this course and throws when more
        // than one row matches studid and kursKey.
        return await context.StudentKurs
            .Where(sk => sk.STUDID == studid && sk.KURSKEY == kursKey)
            .Select(sk => new TeilnehmerViewModel
            {
                Studid = sk.STUDID,
                KursKey = sk.KURSKEY,
                VariantenId = sk.StudiengangVariante,
                StudiengangKey = sk.KURSKEYNavigation.STUDGANGKEY,
                KursBeginn = sk.KURSKEYNavigation.Beginn ?? DateTime.MinValue,
            })
            .SingleOrDefaultAsync();
    }

    /// <summary>
    /// This projects everything the synchronization needs about the participant in one query. A
    /// missing person id becomes 0, and null flags become false. SeminarEinheitIds holds the
    /// distinct seminar units of the participant's seminars: nulls are filtered before ?? 0, so 0
    /// never comes from a missing unit. The default care period comes from the course's study
    /// programme.
    /// </summary>
    private async Task<TeilnehmerViewModel?> GetBaseTeilnehmerForSynchronizationAsync(int studid, string kursKey)
    {
        await using var context = a1VerwaltungContextFactory.CreateDbContext();
        context.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;

        // This uses the same single-row rule as GetBaseTeilnehmerAsync: null if no row is found,
        // an exception if there are duplicates.
        return await context.StudentKurs
            .Where(sk => sk.STUDID == studid && sk.KURSKEY == kursKey)
            .Select(sk => new TeilnehmerViewModel
            {
                Studid = sk.STUDID,
                KursKey = sk.KURSKEY,
                BetreuungszeitEnde = sk.BetreuungEnde,
                HatIndividuellenLehrplan = sk.HatIndividuellenLehrplan ?? false,
                IsExpress = sk.Expressverlauf ?? false,
                KuendigungsDatum = sk.KuendDat,
                KursBeginn = sk.KURSKEYNavigation.Beginn ?? DateTime.MinValue,
                PersonId = sk.STUD.PID ?? 0,
                SeminarEinheitIds = sk.StudentSeminars.Where(s => s.SeminarEinheit != null)
                    .Select(s => s.SeminarEinheit ?? 0).ToHashSet(),
                StandardBetreuungsZeitrumInMonaten =
                    sk.KURSKEYNavigation.STUDGANGKEYNavigation.DefaultBetreuungszeitraum,
                StudiengangKey = sk.KURSKEYNavigation.STUDGANGKEY,
                VariantenId = sk.StudiengangVariante,
                VertragBeginn = sk.Vertragbeginn,
            })
            .SingleOrDefaultAsync();
    }

    /// <summary>
    /// This returns the reference ids of the given seminar units, not the unit ids themselves. For
    /// example, two requested units that both point to reference 7 give the set {7}, and a
    /// requested unit without a reference adds nothing.
    /// </summary>
    private async Task<HashSet<int>> LoadTeilnehmerReferenzSeminarIdsAsync(HashSet<int> seminarEinheitIds)
    {
        await using var context = a1VerwaltungContextFactory.CreateDbContext();
        context.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;

        // Rows without a reference are excluded, so the ?? 0 cannot turn a missing reference into
        // 0. The set is built in memory after the list is loaded, and duplicates collapse. An
        // empty input yields an empty set.
        return (await context.SeminarEinheits
            .Where(se => seminarEinheitIds.Contains(se.SemEinheitID) && se.SeminarEinheitReferenzId != null)
            .Select(se => se.SeminarEinheitReferenzId ?? 0)
            .ToListAsync()).ToHashSet();
    }

    /// <summary>
    /// This loads the participant's modules together with the module definition's teaching units,
    /// learning-goal details and seminar templates in one projected query.
    /// </summary>
    private async Task<List<TeilnehmerModulViewModel>> GetTeilnehmerTeilnehmerModuleAsync(HashSet<Guid>? modulIds,
        int studid,
        string kurskey)
    {
        await using var context = a1VerwaltungContextFactory.CreateDbContext();
        context.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;

        // The filter always matches participant and course, and it applies the module set only
        // when one is given. The nested collections are flattened per module. Document ids run
        // from every teaching unit's template to its documents and are deduplicated by the
        // HashSet. Detail learning goals are gathered from all learning goals of the module
        // definition. Null release, Lernblitz and bookable flags become false, and a null
        // LernblitzKey becomes an empty string.
        return await context.TeilnehmerModules
            .Where(se => se.STUDID == studid && se.KURSKEY == kurskey &&
                         (modulIds == null || modulIds.Contains(se.ModulID)))
            .Select(lz =>
                new TeilnehmerModulViewModel
                {
                    Anerkannt = lz.Anerkannt,
                    BerechnungManuell = lz.BerechnungManuell ?? false,
                    HatPraxisBericht = lz.HasPraxisbericht ?? false,
                    ModulId = lz.ModulID,
                    ModulDokIds = lz.Modul.ModulLehreinheitens.SelectMany(s => s.ModulLehreinheitTemplate.ModulDokumentes)
                        .Select(d => d.IDDokument).ToHashSet(),
                    ModulLehreinheiten = lz.Modul.ModulLehreinheitens.Select(s => new ModulLehreineheitenViewModel
                    {
                        ModulLehreinheitId = s.ModulLehreinheitID,
                        ModulLehreinheitTemplateId = s.ModulLehreinheitTemplateID,
                        Monat = s.Monat
                    }).ToList(),
                    ModulDetailLernziele = lz.Modul.ModulLZs.SelectMany(m => m.ModulLZDetails)
                        .Select(m => new ModulLzDetailViewModel
                        {
                            Freigegeben = m.Freigegeben ?? false,
                            Lernblitz = m.Lernblitz ?? false,
                            LernblitzKey = m.LernblitzKey ?? string.Empty,
                            ModulLzDetailId = m.IDModulLZDetail,
                            ModulLzId = m.ModulLZID,
                            VorschlagMonat = m.VorschlagMonat,
                            SeminarVorlageId = m.SeminarTemplateId,
                            SeminarWorkshopId = m.SeminarTemplateDetailId,
                            SeminarBuchbar = m.Buchbar ?? false
                        })
                        .ToList(),
                    ModulSeminarTemplateIds =
                        lz.Modul.ModulSeminares.Select(s => s.TemplateSeminarID).ToHashSet(),
                    ModulTypId = lz.ModulTypId,
                    TeilnehmerModulId = lz.TeilnehmerModulID,
                    Note = lz.Note,
                    ECTS = lz.CreditPoints,
                    StartDatum = lz.StartDatum,
                    AblaufDatum = lz.AblaufDatum
                }).ToListAsync();
    }

    /// <summary>
    /// This loads the participant's seminar bookings. Flags that are null in the database are
    /// mapped to false.
    /// </summary>
    private async Task<List<StudiumSeminarViewModel>> GetTeilnehmerStudiumSeminareAsync(HashSet<Guid>? modulIds,
        int studid,
        string kurskey)
    {
        await using var context = a1VerwaltungContextFactory.CreateDbContext();
        context.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;

        // The module filter here reaches the module through the booking's participant module.
        // IsFromKursrichtline is true only when the booking has a course-guideline seminar id.
        // HasKlausurBuchung is true as soon as the linked student seminar has any learning-goal
        // seminar unit rows. SeminarDetailId takes the workshop of the first workshop entry of
        // that student seminar. SyncLernziel reads SeminarTemplateId, SeminarDetailId,
        // StudentSeminarId, Teilgenommen and Bestaetigt to decide whether an open booking already
        // exists.
        return await context.StudiumSems
            .Where(se => se.STUDID == studid && se.KURSKEY == kurskey &&
                         (modulIds == null || modulIds.Contains(se.TeilnehmerModul.ModulID)))
            .Select(ss =>
                new StudiumSeminarViewModel
                {
                    Abgesagt = ss.abgesagt ?? false,
                    Bestaetigt = ss.bestaetigt ?? false,
                    StudentSeminarBestaetigt = ss.StudentSeminar.bestaetigt ?? false,
                    HasKlausurBuchung = ss.StudentSeminar.StudiumLZSemEinheits.Any(),
                    StudiumSeminarId = ss.ID,
                    StudentSeminarId = ss.StudentSeminarID,
                    SeminarTemplateId = ss.SeminarTemplateID,
                    Teilgenommen = ss.StudentSeminar.teilgenommen ?? false,
                    KursrichtlinieSeminarId = ss.KRSEM.SeminarEinheit,
                    IsFromKursrichtline = ss.KRSEMID != null,
                    IsModularDurchbuchen = ss.KRSEM.Durchbuchen ?? false,
                    SeminarDetailId = ss.StudentSeminar.TeilnehmerWorkshops.FirstOrDefault().WorkshopID
                })
            .ToListAsync();
    }

    private async Task<List<AbschlussdokumenteViewModel>> GetTeilnehmerAbschlussdokumenteAsync(int studid,
        string kurskey)
    {
        // Final documents are loaded for the whole course, with no module filter, so module-level
        // documents and course-level documents arrive together.
        await using var context = a1VerwaltungContextFactory.CreateDbContext();
        context.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;

        // A null Herkunft or Typ is projected as 0, so 0 also stands for "not set" in the view
        // model. The module id and the module final-document id stay nullable.
        return await context.StudentKursAbschlussDokumentes
            .Where(se => se.STUDID == studid && se.KURSKEY == kurskey)
            .Select(ss =>
                new AbschlussdokumenteViewModel
                {
                    Herkunft = ss.Herkunft ?? 0,
                    Typ = ss.Typ ?? 0,
                    StudiumLzId = ss.StudiumLzId,
                    ModulId = ss.Modul,
                    ModulAbschlussDokumentId = ss.ModulAbschlussDokumentId,
                    Druckdatum = ss.Druckdatum
                })
            .ToListAsync();
    }

    /// <summary>
    /// The print fields are copied as stored, with no null mapping. Each one is the print
    /// information for one kind of final document.
    /// </summary>
    private async Task<TeilnehmerNoteViewModel?> GetTeilnehmerNoteAsync(int studid, string kurskey)
    {
        await using var context = a1VerwaltungContextFactory.CreateDbContext();
        context.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;

        // At most one grade row is expected per participant and course. The result is null if none
        // exists, and an exception is thrown if there are several.
        return await context.StudentKursNotes
            .Where(se => se.STUDID == studid && se.KURSKEY == kurskey)
            .Select(ss =>
                new TeilnehmerNoteViewModel
                {
                    PrintAbschiedsbrief = ss.Abschiedsanschreiben,
                    PrintAbschluss = ss.PrintAbschluss,
                    PrintDiplom = ss.PrintDiplom,
                    PrintLizenz = ss.PrintLizenz,
                    PrintZertifikat = ss.PrintZertifikat,
                    PrintZeugnis = ss.PrintZeugnis
                })
            .SingleOrDefaultAsync();
    }

    private async Task<List<StudiumLzModulViewModel>> GetTeilnehmerStudiumLzModuleAsync(HashSet<Guid>? modulIds,
        int studid,
        string kurskey)
    {
        await using var context = a1VerwaltungContextFactory.CreateDbContext();
        context.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;

        // Learning goals have no direct module column, so the module filter and ModulId both go
        // through the detail goal to its learning goal's module. HasVeranstaltungGebucht is true
        // when a student seminar is linked, and HasVersuche is true when at least one attempt
        // exists. SyncLernziel uses both flags, together with grade, submission, correction and
        // print dates, to decide whether an unreleased goal may be deleted.
        return await context.StudiumLZModules
            .Where(se => se.STUDID == studid && se.KURSKEY == kurskey &&
                         (modulIds == null || modulIds.Contains(se.ModulLZDetail.ModulLZ.ModulID)))
            .Select(lz =>
                new StudiumLzModulViewModel
                {
                    Bestanden = lz.Bestanden,
                    Bewertung = lz.Bewertung,
                    EinreichungsDatum = lz.EinreichungDatum,
                    HasVeranstaltungGebucht = lz.StudentSeminarID != null,
                    HasVersuche = lz.StudiumLZModuleVersuches.Any(),
                    KorrekturDatum = lz.KorrekturDatum,
                    ModulId = lz.ModulLZDetail.ModulLZ.ModulID,
                    ModulLzDetailId = lz.ModulLZDetailID,
                    PrintDatum = lz.Printdate
                })
            .ToListAsync();
    }

    private async Task<List<StudiumLhModulViewModel>> GetTeilnehmerStudiumLhModulAsync(HashSet<Guid>? modulIds,
        int studid,
        string kurskey)
    {
        await using var context = a1VerwaltungContextFactory.CreateDbContext();
        context.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;

        // Rows with a null ModulID always pass the module filter, so shipments not tied to a
        // module appear in every filtered load. Online keeps its stored value without mapping, and
        // a missing shipping date becomes DateTime.MinValue. SyncLehreinheit uses the same
        // DateTime.MinValue convention when it adds entries to this list.
        return await context.StudiumLHModuls
            .Where(se => se.STUDID == studid && se.KURSKEY == kurskey &&
                         (modulIds == null || se.ModulID == null || modulIds.Contains(se.ModulID.Value)))
            .Select(l =>
                new StudiumLhModulViewModel
                {
                    ModulLehreinheitTemplateID = l.ModulLehreinheitTemplateID,
                    ModulId = l.ModulID,
                    AdressId = l.Adresse,
                    Online = l.online,
                    VersandDatum = l.Versanddatum ?? DateTime.MinValue,
                    VerschicktDatum = l.verschicktDat
                })
            .ToListAsync();
    }

    /// <summary>
    /// The template id is read through the course-guideline entry's teaching letter, which ties
    /// each shipment back to its template.
    /// </summary>
    private async Task<List<StudiumLhViewModel>> GetTeilnehmerStudiumLhAsync(int studid, string kurskey)
    {
        await using var context = a1VerwaltungContextFactory.CreateDbContext();
        context.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;

        // Course-guideline shipments are loaded without a module filter. A null online flag is
        // treated as false, and a missing shipping date becomes DateTime.MinValue.
        return await context.StudiumLHs
            .Where(se => se.STUDID == studid && se.KURSKEY == kurskey)
            .Select(l =>
                new StudiumLhViewModel
                {
                    KursrichtlinieLhId = l.KRLHID,
                    TemplateLhId = l.KRLH.LH.templ_LHID,
                    AdressId = l.Adresse,
                    Online = l.online ?? false,
                    VersandDatum = l.Versanddatum ?? DateTime.MinValue,
                    VerschicktDatum = l.verschicktDat
                })
            .ToListAsync();
    }
}
