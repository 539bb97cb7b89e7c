/*
 * Reads, from the administration database, one participant's visible study documents for a set of
 * lesson templates and the seminar template rows still open for booking in one course. Each method
 * opens its own short-lived context from the factory with tracking turned off, so calls never
 * share a context. GetBuchbareSeminartemplates returns the open rows as view models, and
 * CountBuchbareTeilnehmerEventsAsync applies the same filters to count them, so the two have to be
 * changed together.
 */
using lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Module;
using lorvirex.AcademyOne.DomainLayer.Core.Enums;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Teilnehmer;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Veranstaltung;
using lorvirex.AcademyOne.Models.Core.Enums;
using lorvirex.AcademyOne.Models.Core.Repositories;
using lorvirex.AcademyOne.Models.Core.Verwaltung;

using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Teilnehmer;

#nullable enable

public partial class TeilnehmerService
{

    /// <summary>
    /// Returns the visible documents of one participant and course that belong to one of the given
    /// lesson templates, as view models sorted by start date and then by title. Documents without a
    /// template id are excluded before the set lookup, and an empty mlhIds yields an empty list.
    /// </summary>
    private async Task<List<TeilnehmerStudienmaterialViewModel>> GetZusatzMaterialModul(int studid, string kursKey, HashSet<Guid> mlhIds)
    {
        // The context is created per call and disposed when the method returns, after ToList has
        // run the query.
        using var context = await a1VerwaltungContextFactory.CreateDbContextAsync();
        // These documents are read-only, so no tracking is needed.
        context.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;

        // A null Lernblitz column is mapped to false in the projection below.
        return context.StudiumDokumentes
            .Where(d => d.STUDID == studid && d.KURSKEY == kursKey && d.OCVisible == true && d.ModulLehreinheitTemplateID.HasValue)
            .Where(d => mlhIds.Contains(d.ModulLehreinheitTemplateID!.Value))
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
                LHID = d.LHID!.Value,
                Studid = d.STUDID,
                StudiumDokumentId = d.StudiumDokumentID,
                ModulLehreinheitTemplateId = d.ModulLehreinheitTemplateID,
                Titel = d.Titel
            })
            .OrderBy(d => d.DatumVon)
            .ThenBy(d => d.Titel)
            .ToList();
    }


    /// <summary>
    /// Counts the rows that GetBuchbareSeminartemplates would return for the same arguments. Each
    /// filter below mirrors one Where clause there, and a null seminarFormen falls back to
    /// excluding only the Lernzielprüfung form.
    /// </summary>
    public async Task<int> CountBuchbareTeilnehmerEventsAsync(int studid, string kursKey, Guid? teilnehmerModulId = null, CampusRolle campusRolle = CampusRolle.Teilnehmer, List<SeminarFormen>? seminarFormen = null)
    {

        using var verwaltungsContext = a1VerwaltungContextFactory.CreateDbContext();
        verwaltungsContext.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;

        // Candidates belong to this participant and course, have a current template, are not yet
        // linked to a student seminar and are not cancelled; a null abgesagt counts as not
        // cancelled.
        var query = from ss in verwaltungsContext.StudiumSems
                    where ss.SeminarTemplateID.HasValue
                        && ss.SeminarTemplate!.Aktuell == true
                        && ss.STUDID == studid
                        && ss.KURSKEY == kursKey
                        && !ss.StudentSeminarID.HasValue
                        && ss.abgesagt != true
                    select ss;

        if (seminarFormen is not null)
        {
            // An empty list is not null, so it takes this branch and matches no form, giving a
            // count of 0.
            var formIds = seminarFormen.Cast<int>().ToHashSet();
            // Templates without a form ID are dropped, as in GetBuchbareSeminartemplates, so this
            // count and the returned list match.
            query = query.Where(s => s.SeminarTemplate.SeminarformID.HasValue && formIds.Contains(s.SeminarTemplate.SeminarformID.Value));
        }
        else
        {
            query = query.Where(s => s.SeminarTemplate.SeminarformID.HasValue && s.SeminarTemplate.SeminarformID != (int)SeminarFormen.Lernzielprüfung);
        }

        if (teilnehmerModulId is not null)
        {
            query = query.Where(s => s.TeilnehmerModulId == teilnehmerModulId);
        }

        // For the alumni role only rows whose participant module is of the supplementary or alumni
        // type remain; every other role gets no module-type filter.
        if (campusRolle == CampusRolle.Alumni)
        {
            query = query.Where(s => s.TeilnehmerModul.ModulTypId == (int)ModulTyp.Ergaenzungsmodul || s.TeilnehmerModul.ModulTypId == (int)ModulTyp.Alumnimodul);
        }

        // Groups the candidates by participant, course key, participant module and seminar
        // template, then left-joins the groups back to the query. The count is taken over the join
        // rows, so a template with several matching rows adds one per row. Two rows with the same
        // template and module give a count of 2, not 1.
        var distinctResult = from s in
                                 (from seminare in query
                                  group seminare by new { seminare.STUDID, seminare.KURSKEY, seminare.TeilnehmerModulId, seminare.SeminarTemplateID }
                                      into tmp
                                  select new { STUDID = tmp.Key.STUDID, key = tmp.Key.KURSKEY, tmp.Key.TeilnehmerModulId, tmp.Key.SeminarTemplateID })
                             join q in query on new { key1 = s.STUDID, key2 = s.key, key3 = s.TeilnehmerModulId, key4 = s.SeminarTemplateID } equals new { key1 = q.STUDID, key2 = q.KURSKEY, key3 = q.TeilnehmerModulId, key4 = q.SeminarTemplateID } into tmp
                             from i in tmp.DefaultIfEmpty()
                             select new { SeminarTemplateId = s.SeminarTemplateID };
        return await distinctResult.CountAsync();

    }

    /// <summary>
    /// Lists one view model per matching row without merging rows that share a template, so the
    /// same SeminarId can appear more than once. The filters match
    /// CountBuchbareTeilnehmerEventsAsync, written here as conditions on the arguments instead of
    /// clauses added one by one.
    /// </summary>
    private async Task<List<SeminarViewModel>> GetBuchbareSeminartemplates(int studid, string kursKey, Guid? teilnehmerModulId = null, CampusRolle campusRolle = CampusRolle.Teilnehmer, List<SeminarFormen>? seminarFormen = null)
    {

        using var context = a1VerwaltungContextFactory.CreateDbContext();
        context.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;
        // formIds stays null when no forms are given, and the query then excludes only the
        // Lernzielprüfung form; an empty list yields no templates.
        var formIds = seminarFormen?.Cast<int>().ToHashSet();
        return await context.StudiumSems
            .Where(ss => ss.SeminarTemplateID.HasValue && ss.SeminarTemplate!.Aktuell == true && ss.STUDID == studid && ss.KURSKEY == kursKey)
            .Where(s => !s.StudentSeminarID.HasValue && s.abgesagt != true)
            .Where(s => s.SeminarTemplate.SeminarformID.HasValue && (formIds != null ? formIds.Contains(s.SeminarTemplate.SeminarformID.Value) : s.SeminarTemplate.SeminarformID != (int)SeminarFormen.Lernzielprüfung))
            .Where(s => teilnehmerModulId == null || s.TeilnehmerModulId == teilnehmerModulId)
            .Where(s => campusRolle != CampusRolle.Alumni || (s.TeilnehmerModul.ModulTypId == (int)ModulTyp.Ergaenzungsmodul || s.TeilnehmerModul.ModulTypId == (int)ModulTyp.Alumnimodul))
            .Select(s => new SeminarViewModel
            {
                SeminarId = s.SeminarTemplateID!.Value,
                Titel = s.SeminarTemplate!.SeminarTitel,
                Typ = s.SeminarTemplate.Seminarform.Name,
                TypId = s.SeminarTemplate.SeminarformID ?? 1
            }).ToListAsync();

    }


}
