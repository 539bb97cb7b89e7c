/*
 * Loads one participant's modules within one course as view models and then fills in extra fields
 * depending on settings. The query keeps only modules that have started or are recognized and are
 * not blocked, fills gaps with defaults, and sorts by start date and then title. If module
 * evaluation is on and the course's study programme counts for university statistics, modules
 * whose learning-goal date is reached are marked when no evaluation exists yet. If practice
 * reports are on and an encryption service exists, open reports get an editor link and passed ones
 * get a download count from stored revisions.
 */
using Ical.Net.CalendarComponents;
using Ical.Net.DataTypes;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Teilnehmer;
using lorvirex.AcademyOne.Models.Core.Verwaltung;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Teilnehmer
{
    public partial class TeilnehmerService
	{
        public async Task<List<TeilnehmerModulBaseViewModel>> GetModulInfosAsync(int studid, string kurskey)
        {
            using (var context = await a1VerwaltungContextFactory.CreateDbContextAsync())
            {
                // The method only reads data, so no query in this context tracks changes.
                context.ChangeTracker.QueryTrackingBehavior = Microsoft.EntityFrameworkCore.QueryTrackingBehavior.NoTracking;

                // A null Anerkannt counts as not recognized and a null Gesperrt as not blocked. A
                // recognized module with no start date takes the course's Beginn as its start
                // date, so it sorts at the course start. A missing ModulTypId becomes 1.
                var tm = await context.TeilnehmerModules
                    .Where(tm => tm.STUDID == studid
                              && tm.KURSKEY == kurskey
                              && (tm.StartDatum.HasValue || tm.Anerkannt == true)
                              && (tm.Gesperrt ?? false) != true)
                    .Select(k => new TeilnehmerModulBaseViewModel
                    {
                        Abschluss = k.Modul.Abschluss,
                        AbschlussFrau = k.Modul.AbschlussFrau,
                        AbschlussMann = k.Modul.AbschlussMann,
                        Anerkannt = k.Anerkannt,
                        HatPraxisBericht = k.HasPraxisbericht ?? false,
                        ModulAblaufdatum = k.AblaufDatum,
                        ModulCode = k.Modul.ModulCode,
                        ModulId = k.ModulID,
                        ModulStartDatum = k.StartDatum ?? k.StudentKur.KURSKEYNavigation.Beginn!.Value,
                        ModulTitel = k.Modul.ModulName,
                        ModulTyp = k.ModulTyp.Beschreibung,
                        ModulTypId = k.ModulTypId ?? 1,
                        Note = k.Note,
                        PraxisBerichtBestanden = k.PraxisberichtBestanden ?? false,
                        PraxisBerichtEingereicht = k.EingangsDatum,
                        PrintLizenz = k.PrintLizenz,
                        PrintZertifikat = k.PrintZertifikat,
                        PrintZeugnis = k.PrintZeugnis,
                        Punkte = k.CreditPoints,
                        TeilnehmerModulId = k.TeilnehmerModulID,
                    })
                    .OrderBy(tm => tm.ModulStartDatum)
                    .ThenBy(tm => tm.ModulTitel)
                    .ToListAsync();

                if (this.verwaltungRepository.Settings.UseModulEvaluation)
                {
                    // If there is no matching course row this yields null, and the check below
                    // skips the evaluation step.
                    var fuerHochschulstatistik = await context.StudentKurs
                        .Where(s => s.STUDID == studid && s.KURSKEY == kurskey)
                        .Select(a => a.KURSKEYNavigation.STUDGANGKEYNavigation.FuerHochschulstatistik)
                        .FirstOrDefaultAsync();

                    if (fuerHochschulstatistik == true)
                    {
                        // The list receives the flags, and the id set built with the same filter
                        // limits the evaluation query to those modules.
                        var teilnehmerModuleFuerEvaluation = tm.Where(m => m.LernzieldatumErreicht).ToList();

                        var moduleidsFuerEvaluation = tm.Where(m => m.LernzieldatumErreicht).Select(m => m.ModulId).ToHashSet();

                        // Rows with a null ModulId are left out. This query runs without being
                        // awaited, through ToHashSet.
                        var evaluationenModulIds = context.StudentKursModulEvaluations
                            .Where(s => s.STUDID == studid
                                     && s.KURSKEY == kurskey
                                     && s.ModulId.HasValue
                                     && moduleidsFuerEvaluation.Contains(s.ModulId.Value))
                            .Select(m => m.ModulId!.Value)
                            .ToHashSet();

                        // Example: modules 4 and 7 have reached their goal date and only 4 has an
                        // evaluation, so 7 gets OffeneEvaluation true and 4 gets false. Modules
                        // that have not reached the date keep their default.
                        teilnehmerModuleFuerEvaluation.ForEach(t => t.OffeneEvaluation = !evaluationenModulIds.Contains(t.ModulId));
                    }
                }

                if (verwaltungRepository.Settings.UsePraxisberichte && (this.encryptionService != null))
                {
                    // A report counts as open when it is required, not passed and not submitted.
                    // It counts as passed only when it is also submitted. A report that is passed
                    // but has no submission date falls into neither group.
                    var teilnehmerModuleFuerPraxisberichtOffen = tm
                        .Where(s => s.HatPraxisBericht && !s.PraxisBerichtBestanden && !s.PraxisBerichtEingereicht.HasValue)
                        .ToList();

                    var teilnehmerModuleFuerPraxisberichtBestanden = tm
                        .Where(s => s.HatPraxisBericht && s.PraxisBerichtBestanden && s.PraxisBerichtEingereicht.HasValue)
                        .ToList();

                    var editorBaseUrl = verwaltungRepository.Settings.OnlineEditorBaseUrl;

                    teilnehmerModuleFuerPraxisberichtOffen.ForEach(t =>
                    {
                        // Example: studid 12, kurskey "K1" and TeilnehmerModulId 30 give
                        // "12_K1_30". This string is encrypted and passed to the view model
                        // together with the editor base URL.
                        var input = $"{studid}_{kurskey}_{t.TeilnehmerModulId}";
                        t.FillPraxisbericht(encryptionService.Encrypt(input), editorBaseUrl);
                    });

                    // The revision query is sent only when at least one report is passed.
                    if (teilnehmerModuleFuerPraxisberichtBestanden?.Any() == true)
                    {
                        var revisionIds = await context.Revisions
                            .Where(s => s.Studid == studid
                                     && s.Kurskey == kurskey
                                     && teilnehmerModuleFuerPraxisberichtBestanden
                                        .Select(s => s.TeilnehmerModulId)
                                        .ToList()
                                        .Contains(s.TeilnehmerModulId.Value))
                            .Select(s => new { s.RevisionID, s.TeilnehmerModulId })
                            .ToListAsync();

                        teilnehmerModuleFuerPraxisberichtBestanden.ForEach(s =>
                        {
                            // Downloads is raised by the number of revisions for that module. For
                            // example, three revisions add 3 to whatever value it already holds.
                            s.Downloads += revisionIds.Count(r => r.TeilnehmerModulId == s.TeilnehmerModulId);
                        });
                    }
                }

                // The same list is returned, now holding the flags and links set above.
                return tm;
            }
        }
    }
}
