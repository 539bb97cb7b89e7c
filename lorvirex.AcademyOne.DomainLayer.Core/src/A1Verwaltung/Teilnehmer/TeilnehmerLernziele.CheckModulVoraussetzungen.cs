/*
 * Checks a participant's module prerequisites and supplies the attendance and learning-objective
 * lookups used by the exam check and the grade calculations. CheckModulVoraussetzungen walks the
 * module's ModulVoraussetzungens rows. Each row tests either that a referenced module, or one of
 * its version modules, was completed, or that a named seminar was attended and a named objective
 * detail passed. CalculateVeranstaltungsTeilnahme returns an attendance percentage per seminar
 * form, and CheckVeranstaltungsTeilnahme requires attendance at each listed template.
 * GetModulLernzieleAsync and GetStudiumLzModuleAsync turn a module's weighted objectives and a
 * participant module's recorded results into view models, each method using its own context with
 * tracking off.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Modulnotenberechnung;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Teilnehmer;
using lorvirex.AcademyOne.Models.Core.Enums;
using lorvirex.AcademyOne.Models.Core.Verwaltung;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Teilnehmer;

public partial class TeilnehmerLernziele
{
    /// <summary>
    /// Every prerequisite must be met. The first unmet one ends the check, and a module without
    /// prerequisites always passes.
    /// </summary>
    public async Task<bool> CheckModulVoraussetzungen(System.Guid modulId, int studid, string kurskey)
    {
        // Each prerequisite overwrites this flag instead of combining with it. The loop must
        // therefore stop at the first false, or a later met prerequisite would hide an unmet one.
        bool voraussetzungErfuellt = true;
        using A1VerwaltungContext verwaltungsContext = a1VerwaltungContextFactory.CreateDbContext();
          
        // The queries only read, so change tracking is turned off.
        verwaltungsContext.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;

        var modulVoraussetzungen = await verwaltungsContext.ModulVoraussetzungens
            .Where(m => m.ModulId == modulId)
            .ToListAsync();

        if (modulVoraussetzungen.Any())
        {
            foreach (var mv in modulVoraussetzungen)
            {
                // A prerequisite naming neither a seminar nor a learning objective refers to a
                // whole module. That module counts as done when it has credit points or is
                // recognised.
                if (!mv.SeminarId.HasValue && !mv.ModulLZDetailId.HasValue)
                {
                    // Modul nach Modulliste-Id prüfen
                    var versionen = verwaltungsContext.Moduls.Where(s => s.IDModul == mv.ModulIdReference)
                        .SelectMany(a => a.ModulVersionStammModuls.Select(x => x.VersionModulId))
                        .ToHashSet();

                    // The version ids are the VersionModulId of every ModulVersionStammModuls
                    // entry of the referenced module, fetched synchronously by ToHashSet. With
                    // versions A and B, a completed participant module on A, B or the reference
                    // itself is enough.
                    if (versionen.Any())
                    {
                        // The referenced module itself also counts, alongside its version modules.
                        versionen.Add(mv.ModulIdReference);

                        // Completion means credit points are present or Anerkannt is true. A
                        // stored Note without credit points does not count.
                        voraussetzungErfuellt = verwaltungsContext.TeilnehmerModules.Any(
                            s => s.STUDID == studid && s.KURSKEY == kurskey && versionen.Contains(s.ModulID) &&
                                 (s.CreditPoints.HasValue || s.Anerkannt == true));
                    }
                    else
                    {
                        // Without versions, only a participant module on exactly ModulIdReference
                        // can meet the prerequisite, under the same completion rule.
                        voraussetzungErfuellt = verwaltungsContext.TeilnehmerModules.Any(s =>
                            s.STUDID == studid && s.KURSKEY == kurskey && s.ModulID == mv.ModulIdReference &&
                            (s.CreditPoints.HasValue || s.Anerkannt == true));
                    }
                }
                else
                {
                    // A part that is not set counts as met, and both parts must hold.
                    var curSem = mv.SeminarId == null || verwaltungsContext.StudiumSems
                        .Any(a => a.STUDID == studid && a.KURSKEY == kurskey &&
                                  a.SeminarTemplateID == mv.SeminarId.Value &&
                                  a.StudentSeminar != null && (a.StudentSeminar.teilgenommen ?? false));

                    // Results are matched by participant, course and detail id, not by participant
                    // module, so a pass recorded under any module of the course counts.
                    var curLz = mv.ModulLZDetailId == null || verwaltungsContext.StudiumLZModules.Any(a =>
                        a.STUDID == studid && a.KURSKEY == kurskey &&
                        a.ModulLZDetailID == mv.ModulLZDetailId.Value && a.Bestanden);

                    // For example, an attended seminar with an objective detail not yet passed
                    // gives false and ends the loop.
                    voraussetzungErfuellt = curSem && curLz;
                }

                if (!voraussetzungErfuellt)
                {
                    break;
                }
            }
        }

        return voraussetzungErfuellt;
    }

    /// <summary>
    /// Returns every criterion row of the module, or an empty list when it has none. Filtering by
    /// type and editability is left to the caller.
    /// </summary>
    public async Task<List<ModulAbschlusskriterium>> GetModulAbschlusskriterien(System.Guid modulId)
    {
        using A1VerwaltungContext verwaltungsContext = a1VerwaltungContextFactory.CreateDbContext();
            
        verwaltungsContext.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;

        return await verwaltungsContext.ModulAbschlusskriteria.Where(s => s.ModulId == modulId).ToListAsync();
    }

    public async Task<float> CalculateVeranstaltungsTeilnahme(int studid, string kursKey, SeminarFormen seminarform,
        System.Guid? teilnehmerModulId = null)
    {
        using A1VerwaltungContext verwaltungsContext = a1VerwaltungContextFactory.CreateDbContext();
            
        verwaltungsContext.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;

        // Sessions are the participant's StudiumSems rows in the course whose seminar template has
        // the given form. With a teilnehmerModulId they are further limited to that module, and
        // without one all modules of the course count.
        IQueryable<StudiumSem> query = verwaltungsContext.StudiumSems
            .Where(s => s.STUDID == studid && s.KURSKEY == kursKey && s.SeminarTemplate.SeminarformID ==(int)seminarform)
            .Where(s => !teilnehmerModulId.HasValue || s.TeilnehmerModulId == teilnehmerModulId);

        int anzahlGesamt = await query.CountAsync();

        // Both counts run as separate queries on the same filter. A session counts as attended
        // only with a linked StudentSeminar whose teilgenommen is true, so null counts as absent.
        int anzahlAnwesend = await query.CountAsync(s =>
            s.StudentSeminarID.HasValue && s.StudentSeminar.teilgenommen == true);

        // With no sessions of this form, the result is 100, so the criterion cannot block the
        // exam.
        if (anzahlGesamt == 0)
        {
            return 100;
        }

        // Integer division truncates, so 2 of 3 sessions attended gives 66, not 66.67.
        return anzahlAnwesend * 100 / anzahlGesamt;
    }


    /// <summary>
    /// Returns false as soon as any matching row has no StudentSeminar or has teilgenommen null or
    /// false.
    /// </summary>
    public async Task<bool> CheckVeranstaltungsTeilnahme(int studid, string kursKey, List<int> seminarTemplateIds)
    {
        using A1VerwaltungContext verwaltungsContext = a1VerwaltungContextFactory.CreateDbContext();
            
        verwaltungsContext.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;

        // A participant without rows for the listed templates yields true.
        return await verwaltungsContext.StudiumSems.Where(s => s.STUDID == studid && s.KURSKEY == kursKey &&
            s.SeminarTemplateID.HasValue && seminarTemplateIds.Contains(s.SeminarTemplateID.Value)).AllAsync(s =>
            s.StudentSeminarID.HasValue && (s.StudentSeminar.teilgenommen ?? false) == true);
    }
        
    /// <summary>
    /// Projects each objective of the module with its Endnote and Erforderlich flags and the ids
    /// and weights of its details. The grade calculations sum these weights per objective, so an
    /// objective without details contributes an empty detail list.
    /// </summary>
    private async Task<List<ModulLzModulnotenberechnungViewModel>> GetModulLernzieleAsync(System.Guid modulId)
    {
        using A1VerwaltungContext verwaltungsContext = a1VerwaltungContextFactory.CreateDbContext();
            
        verwaltungsContext.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;

        return await verwaltungsContext.ModulLZs.Where(m => m.ModulID == modulId)
            .Select(m => new ModulLzModulnotenberechnungViewModel
            {
                Bezeichnung = m.Bezeichnung,
                ModulLzId = m.IDModulLZ,
                Endnote = m.Endnote,
                Erforderlich = m.Erforderlich,
                ModulLzDetails = m.ModulLZDetails.Select(md => new ModulLzDetailModulnotenberechnungViewModel
                {
                    ModulLzDetailId = md.IDModulLZDetail,
                    Gewichtung = md.Gewichtung
                }).ToList()
            })
            .ToListAsync();
    }

    /// <summary>
    /// Loads the results recorded for one participant module. ModulLzId is taken from the detail's
    /// parent objective, so callers can match a result by objective and detail id together. Each
    /// result also carries its attempts.
    /// </summary>
    private async Task<List<StudiumLzModulnotenberechnungViewModel>> GetStudiumLzModuleAsync(System.Guid teilnehmerModulId)
    {
        using A1VerwaltungContext verwaltungsContext = a1VerwaltungContextFactory.CreateDbContext();
            
        verwaltungsContext.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;

        return await verwaltungsContext.StudiumLZModules
            .Where(m => m.TeilnehmerModulId == teilnehmerModulId)
            .Select(m => new StudiumLzModulnotenberechnungViewModel
            {
                Bestanden = m.Bestanden,
                Bewertung = m.Bewertung,
                ModulLzId = m.ModulLZDetail.ModulLZID,
                ModulLzDetailId = m.ModulLZDetailID,
                StudiumLzModuleVersuche = m.StudiumLZModuleVersuches.ToList()
            })
            .ToListAsync();
    }
}
