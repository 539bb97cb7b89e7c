/*
 * Recalculates grades and credit points for one participant's modules in one course, then stores
 * the results. It selects module rows that are not yet recognised, not flagged for manual
 * calculation and lack the module's full credit points. They must also belong to an active
 * enrolment and have started before the module's longest teaching-unit month offset. Each row is
 * projected into a view model and gains learning goals and learning-goal records.
 * CalculateModulNote then evaluates it, and rows that succeed are reloaded as tracked entities,
 * updated and saved in one call.
 */
using Microsoft.AspNetCore.Html;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using lorvirex.AcademyOne.Models.Core.Enums;
using lorvirex.AcademyOne.Models.Core.Verwaltung;
using System.Linq;
using lorvirex.AcademyOne.DomainLayer.Core.Services;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Modulnotenberechnung;
using System.Timers;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.AspNetCore.Http;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Teilnehmer;

public partial class TeilnehmerLernziele
{
    public async Task<List<TeilnehmerModulModulNotenberechnungViewModel>> CalculateTeilnehmerModuleLernziele(int studid, string kurskey)
    {
        var dtNow = DateTime.Today;
        using var dbContext = a1VerwaltungContextFactory.CreateDbContext();
        // Example of the start-date rule: teaching units with Monat values 2 and 6 require a start
        // date before today minus six months, while a module without units only needs a start
        // before today. The grading scale falls back to value 1 when the study programme has none,
        // and rows are ordered newest start first.
        var teilnehmerModuleViewModelItems = await dbContext.TeilnehmerModules
            .Where(tm => tm.STUDID == studid && tm.KURSKEY == kurskey && tm.Anerkannt == false && tm.BerechnungManuell != true
                && (tm.CreditPoints == null || tm.CreditPoints != tm.Modul.CreditPoints) && tm.StartDatum != null
                && tm.StartDatum.Value < dtNow.AddMonths(-(tm.Modul.ModulLehreinheitens.Any() ?
                        tm.Modul.ModulLehreinheitens.Max(a => a.Monat ?? 0) : 0)) && Status.AktiveStatus.Contains(tm.StudentKur.StatusID)).OrderByDescending(tm => tm.StartDatum.Value)
                .Select(tm => new TeilnehmerModulModulNotenberechnungViewModel()
                {
                    HatPraxisbericht = tm.HasPraxisbericht ?? false,
                    PraxisberichtBestanden = tm.PraxisberichtBestanden ?? false,
                    KursKey = tm.KURSKEY,
                    ModulCreditPoints = (int)(tm.Modul.CreditPoints ?? 0),
                    ModulId = tm.ModulID,
                    Modulname = tm.Modul.ModulName,
                    ECTS = tm.CreditPoints,
                    Note = tm.Note,
                    Notenschluessel = tm.StudentKur.KURSKEYNavigation.STUDGANGKEYNavigation.Notenschluessel.HasValue ?
                        (Notenschluessel)tm.StudentKur.KURSKEYNavigation.STUDGANGKEYNavigation.Notenschluessel.Value : (Notenschluessel)1,
                    Studid = tm.STUDID,
                    TeilnehmerModulId = tm.TeilnehmerModulID
                })
                .ToListAsync();

        // Items are evaluated one after another, and each evaluation overwrites the projected ECTS
        // and Note with the calculated values.
        foreach (var item in teilnehmerModuleViewModelItems)
        {
            item.ModulLernziele = await GetModulLernzieleAsync(item.ModulId);
            item.StudiumLzModule = await GetStudiumLzModuleAsync(item.TeilnehmerModulId);
            var itemEval = await CalculateModulNote(item);
            item.ECTS = itemEval.ECTS;
            item.Note = itemEval.Note;
            item.Exception = itemEval.Exception;
            item.Success = itemEval.Success;
            item.SuccessMessage = itemEval.SuccessMessage;
        }

        // Only successful evaluations are written back, so failed items come back to the caller
        // with their Exception but leave the database unchanged.
        var teilnehmerModulIds = teilnehmerModuleViewModelItems.Where(t => t.Success)
            .Select(t => t.TeilnehmerModulId).ToHashSet();
        // The earlier projection produced view models that EF Core does not track, so the matching
        // entities must be queried again before changes can be saved.
        var teilnehmerModuleItems = await dbContext.TeilnehmerModules
            .Where(tm => teilnehmerModulIds.Contains(tm.TeilnehmerModulID))
            .ToListAsync();
        teilnehmerModuleItems.ForEach(t =>
        {
            var matchingItem = teilnehmerModuleViewModelItems.FirstOrDefault(a => a.TeilnehmerModulId == t.TeilnehmerModulID);
            if (matchingItem != null)
            {
                t.CreditPoints = matchingItem.ECTS;
                t.Note = matchingItem.Note;
                t.NoteCalculated = DateTime.Now;
                // Only successful items reach this point, so Anerkannt becomes true and
                // AnerkanntDate is always set.
                t.Anerkannt = matchingItem.Success;
                t.AnerkanntDate = (DateTime?)(matchingItem.Success ? DateTime.Now : null);
                t.AnerkanntBemerkung = matchingItem.SuccessMessage;
                t.BerechnungManuell = false;
                t.OrigCalc = matchingItem.OrigCalc;
            }
        });
        await dbContext.SaveChangesAsync();
        // The returned list holds every evaluated item, successful or not.
        return teilnehmerModuleViewModelItems;
    }
}
