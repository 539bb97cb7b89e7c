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

                    if (versionen.Any())
                    {
                        // The referenced module itself also counts, alongside its version modules.
                        versionen.Add(mv.ModulIdReference);

                        voraussetzungErfuellt = verwaltungsContext.TeilnehmerModules.Any(
                            s => s.STUDID == studid && s.KURSKEY == kurskey && versionen.Contains(s.ModulID) &&
                                 (s.CreditPoints.HasValue || s.Anerkannt == true));
                    }
                    else
                    {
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

                    var curLz = mv.ModulLZDetailId == null || verwaltungsContext.StudiumLZModules.Any(a =>
                        a.STUDID == studid && a.KURSKEY == kurskey &&
                        a.ModulLZDetailID == mv.ModulLZDetailId.Value && a.Bestanden);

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

    public async Task<TeilnehmerValidierungsResultViewModel> CheckModulAbschlusspruefungVoraussetzungen(System.Guid teilnehmerModulId)
    {
        TeilnehmerValidierungsResultViewModel validationResult = new()
        {
            IsValid = true
        };

        using A1VerwaltungContext verwaltungsContext = a1VerwaltungContextFactory.CreateDbContext();

            
        verwaltungsContext.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;

        // Only modules linked to a study and known either as a module or as a course module are
        // considered.
        TeilnehmerModule? teilnehmerModul = await verwaltungsContext.TeilnehmerModules
            .Where(m => m.TeilnehmerModulID == teilnehmerModulId)
            .Where(m => m.TeilnehmerstudiumID != null)
            .Where(m =>
                verwaltungsContext.Moduls.Any(d => d.IDModul == m.ModulID) ||
                verwaltungsContext.StudiumModuls.Any(s => s.KURSKEY == m.KURSKEY && s.ModulID == m.ModulID))
            .AsNoTracking()
            .FirstOrDefaultAsync();

        // The error text is shown as is, so it stays in German like the other messages.
        if (teilnehmerModul is null)
        {
            validationResult.IsValid = false;
            validationResult.ErrorReason = "Teilnehmermodul nicht gefunden.";
            return validationResult;
        }


        List<ModulAbschlusskriterium> usedAbschlusskriterien =
            await GetModulAbschlusskriterien(teilnehmerModul.ModulID);
        if (usedAbschlusskriterien.Any())
        {
            // Only editable criteria are checked. The first one below its minimum stops the loop,
            // so only that reason is reported.
            foreach (ModulAbschlusskriterium abschlusskriteriumType in usedAbschlusskriterien.Where(s =>
                         s.ModulAbschlusskriteriumTypen.Bearbeitbar))
            {
                // Criterion types not handled below keep 100 and always pass.
                float criteriaResult = 100f;
                // A missing minimum defaults to 70, and the cast truncates, so 69.5 becomes 69.
                int criteriaPercent = (int)(abschlusskriteriumType.Mindestanwesenheit ?? 70);
                string description = $"Erfüllungsgrad unter {criteriaPercent}%.";
                switch (abschlusskriteriumType.ModulAbschlusskriteriumTypenID)
                {
                    case (int)Abschlusskriterium.Praesenz:
                        criteriaResult =
                            await CalculateVeranstaltungsTeilnahme(teilnehmerModul.STUDID, teilnehmerModul.KURSKEY,
                                SeminarFormen.Praesenz, teilnehmerModul.TeilnehmerModulID);

                        break;

                    case (int)Abschlusskriterium.Virtuell:
                        criteriaResult =
                            await CalculateVeranstaltungsTeilnahme(teilnehmerModul.STUDID, teilnehmerModul.KURSKEY,
                                SeminarFormen.Virtuell, teilnehmerModul.TeilnehmerModulID);

                        break;

                    case (int)Abschlusskriterium.Mobile:
                        criteriaResult =
                            await CalculateVeranstaltungsTeilnahme(teilnehmerModul.STUDID, teilnehmerModul.KURSKEY,
                                SeminarFormen.Mobile, teilnehmerModul.TeilnehmerModulID);

                        break;

                    case (int)Abschlusskriterium.Distance:
                        criteriaResult =
                            await CalculateVeranstaltungsTeilnahme(teilnehmerModul.STUDID, teilnehmerModul.KURSKEY,
                                SeminarFormen.Distance, teilnehmerModul.TeilnehmerModulID);

                        break;
                    case (int)Abschlusskriterium.Tag:
                        criteriaResult =
                            await CalculateVeranstaltungsTeilnahme(teilnehmerModul.STUDID, teilnehmerModul.KURSKEY,
                                SeminarFormen.Tag, teilnehmerModul.TeilnehmerModulID);

                        break;
                }

                if (criteriaResult < criteriaPercent)
                {
                    validationResult.IsValid = false;
                    validationResult.ErrorReason =
                        $"Veranstaltungsteilnahme \"{abschlusskriteriumType.ModulAbschlusskriteriumTypen.Bezeichnung}\":\n{description}";
                    break;
                }
            }
        }

        return validationResult;
    }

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

        IQueryable<StudiumSem> query = verwaltungsContext.StudiumSems
            .Where(s => s.STUDID == studid && s.KURSKEY == kursKey && s.SeminarTemplate.SeminarformID ==(int)seminarform)
            .Where(s => !teilnehmerModulId.HasValue || s.TeilnehmerModulId == teilnehmerModulId);

        int anzahlGesamt = await query.CountAsync();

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


    public async Task<bool> CheckVeranstaltungsTeilnahme(List<int> seminarTemplateIds)
    {
        using A1VerwaltungContext verwaltungsContext = a1VerwaltungContextFactory.CreateDbContext();
            
        verwaltungsContext.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;

        // The condition is tested on every row of StudiumSems, not only the listed templates, and
        // an empty table yields true.
        return await verwaltungsContext.StudiumSems.AllAsync(s =>
            s.SeminarTemplateID.HasValue && seminarTemplateIds.Contains(s.SeminarTemplateID.Value) &&
            s.StudentSeminarID.HasValue && (s.StudentSeminar.teilgenommen ?? false) == true);
    }
        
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

    public async Task<List<TeilnehmerModulModulNotenberechnungViewModel>> CalculateModulNoten(int? studid, string kurskey)
    {
        List<TeilnehmerModulModulNotenberechnungViewModel> result = new();

        using A1VerwaltungContext verwaltungsContext = a1VerwaltungContextFactory.CreateDbContext();
            
        verwaltungsContext.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;

        IQueryable<TeilnehmerModule> quTeilnehmerModule = verwaltungsContext.TeilnehmerModules
            .Where(m => m.STUDID == studid)
            .Where(m => m.KURSKEY == kurskey)
            .Where(m => m.TeilnehmerstudiumID != null)
            .Where(m =>
                verwaltungsContext.Moduls.Any(d => d.IDModul == m.ModulID) ||
                verwaltungsContext.StudiumModuls.Any(s =>
                    s.KURSKEY == m.KURSKEY &&
                    s.ModulID == m.ModulID));


        List<System.Guid> sollStudentModuleId = await quTeilnehmerModule.Select(s => s.TeilnehmerModulID).ToListAsync();

        // Forecasts are fetched once for all modules of the participant and then looked up by
        // TeilnehmerModulID.
        Dictionary<System.Guid, List<TeilnehmerKursLernzieleViewModel>> allLernziele =
            new TeilnehmerLernzielePrognoseNoten().GetAlleLernzielePrognosenotenForStudent(studid, kurskey,
                sollStudentModuleId);
        Dictionary<System.Guid, LzAnalyseResult> allLernzieleAnalysis = new();

        if (allLernziele is not null)
        {
            // Without forecasts the dictionary stays empty, so every lookup below falls through to
            // the fallbacks.
            allLernzieleAnalysis = TeilnehmerLernzielePrognoseNoten.GetPructicalNotenForLernziele(allLernziele);
        }


        // This runs the query a second time, with the same filters as the id list above.
        foreach (TeilnehmerModule teilnehmerModul in await quTeilnehmerModule.ToListAsync())
        {
            List<ModulLzModulnotenberechnungViewModel> modulLernziele = await GetModulLernzieleAsync(teilnehmerModul.ModulID);
            List<StudiumLzModulnotenberechnungViewModel> studiumLernziele =
                await GetStudiumLzModuleAsync(teilnehmerModul.TeilnehmerModulID);

            float modulnote = 0;

            // The final grade stays 6 unless an Endnote objective qualifies.
            decimal endnote = 6;
            int endnoteGewichtung = 0;

            foreach (ModulLzModulnotenberechnungViewModel modulLernziel in modulLernziele)
            {
                float gewichtetSummeNote = 0;
                float gewichtetSummeBestanden = 0;

                // Detail grades are scaled by the objective's total detail weight. Weights 1 and 3
                // with grades 2.0 and 4.0 give 0.5 + 3.0 = 3.5.
                int gewichtungGesamt = modulLernziel.ModulLzDetails.Sum(m => m.Gewichtung);

                foreach (ModulLzDetailModulnotenberechnungViewModel modulLernzielDetail in modulLernziel.ModulLzDetails)
                {
                    StudiumLzModulnotenberechnungViewModel? relatedStudiumLz = studiumLernziele.FirstOrDefault(s =>
                        s.ModulLzId == modulLernziel.ModulLzId &&
                        s.ModulLzDetailId == modulLernzielDetail.ModulLzDetailId);

                    if (relatedStudiumLz is null)
                    {
                        // With no recorded result, the forecast decides the grade. A failed
                        // forecast counts as 4.0 and not passed, any other forecast as 1.0 and
                        // passed.
                        if (allLernzieleAnalysis.TryGetValue(teilnehmerModul.TeilnehmerModulID,
                                out LzAnalyseResult? lernzieleAnalysis))
                        {
                            if (lernzieleAnalysis.Failed)
                            {
                                gewichtetSummeNote += 4f * modulLernzielDetail.Gewichtung / gewichtungGesamt;
                                gewichtetSummeBestanden += 0f;
                            }
                            else
                            {
                                gewichtetSummeNote += 1f * modulLernzielDetail.Gewichtung / gewichtungGesamt;
                                gewichtetSummeBestanden += 1f;
                            }
                        }
                        else
                        {
                            // With neither a result nor a forecast, the detail counts as 4.0 and
                            // not passed.
                            gewichtetSummeNote += 4f * modulLernzielDetail.Gewichtung / gewichtungGesamt;
                            gewichtetSummeBestanden += 0f;
                        }
                    }
                    else
                    {
                        if (allLernzieleAnalysis.TryGetValue(teilnehmerModul.TeilnehmerModulID,
                            out LzAnalyseResult? lernzieleAnalysis))
                        {
                            
                            if ((bool)relatedStudiumLz.Bestanden && lernzieleAnalysis.Failed)
                            {
                                //Wenn das Lernziel bestanden wurde, aber ein anderes nicht mehr bewertet wird, gehen wir von der minimalen Bewertung bei diesem Lernziel aus 
                                gewichtetSummeNote += 1f * modulLernzielDetail.Gewichtung / gewichtungGesamt;
                                gewichtetSummeBestanden += 1f;
                            }
                            else
                            {
                                // A missing Bewertung counts as 4.0.
                                gewichtetSummeNote += (relatedStudiumLz.Bewertung ?? 4f) * modulLernzielDetail.Gewichtung / gewichtungGesamt;
                                gewichtetSummeBestanden += (bool)relatedStudiumLz.Bestanden ? 1f : 0f;
                            }
                        }
                        else
                        {
                            gewichtetSummeNote += (relatedStudiumLz.Bewertung ?? 4f) * modulLernzielDetail.Gewichtung / gewichtungGesamt;
                            gewichtetSummeBestanden += (bool)relatedStudiumLz.Bestanden ? 1f : 0f;
                        }
                    }
                }

                if (modulLernziel.Endnote)
                {
                    // Each passed detail adds 1 to gewichtetSummeBestanden, so an Endnote
                    // objective yields a final grade only when every detail passed. With 3 details
                    // and 2 passed, 2 + 1 <= 3 holds and the final grade becomes 6.
                    if ((int)gewichtetSummeBestanden + 1 <= modulLernziel.ModulLzDetails.Count)
                    {
                        endnote = 6m;
                    }
                    else
                    {
                        // Among qualifying Endnote objectives, the one with the highest Gewichtung
                        // supplies the final grade, and on equal weight the first one wins. A
                        // later failing Endnote objective still resets the grade to 6 without
                        // lowering endnoteGewichtung.
                        if (endnoteGewichtung < modulLernziel.Gewichtung)
                        {
                            endnoteGewichtung = modulLernziel.Gewichtung;
                            endnote = (decimal)gewichtetSummeNote;
                        }
                    }
                }

                // The average is the sum of each objective's weighted grade times its share of
                // 100. Weights 60 and 40 with grades 2.0 and 3.0 give 1.2 + 1.2 = 2.4.
                modulnote += gewichtetSummeNote * modulLernziel.Gewichtung / 100f;
            }
            
            result.Add(new TeilnehmerModulModulNotenberechnungViewModel()
            {
                TeilnehmerModulId = teilnehmerModul.TeilnehmerModulID,
                IsBestanden = modulnote <= 4,
                AverageGrade = modulnote,
                FinalGrade = endnote
            });
        }

        return result;
    }
}
