/*
 * Computes, for each module a student holds in a course, a weighted average grade, a pass flag and
 * a final grade from the module's learning goals and their detail items. Each detail takes the
 * student's stored rating when there is one, and otherwise a grade of 1 or 4 taken from the
 * forecast analysis of TeilnehmerLernzielePrognoseNoten. Detail grades are averaged by detail
 * weight within a goal, and goal averages by goal weight over 100 into the module grade. Goals
 * flagged Endnote set the final grade.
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
    public async Task<List<TeilnehmerModulModulNotenberechnungViewModel>> CalculateModulNoten(int? studid, string kurskey)
    {
        List<TeilnehmerModulModulNotenberechnungViewModel> result = new();

        using A1VerwaltungContext verwaltungsContext = a1VerwaltungContextFactory.CreateDbContext();
            
        // Nothing is saved, so change tracking is switched off for these reads.
        verwaltungsContext.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;

        // Only modules with a study record whose ModulID exists as a module, or as a
        // study-programme module of the same KURSKEY, are graded.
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

        // The forecast is loaded only for these module ids and is keyed by TeilnehmerModulID,
        // which is also the key the loop below looks up.
        Dictionary<System.Guid, List<TeilnehmerKursLernzieleViewModel>> allLernziele =
            new TeilnehmerLernzielePrognoseNoten().GetAlleLernzielePrognosenotenForStudent(studid, kurskey,
                sollStudentModuleId);
        // Starts empty, so lookups miss when no forecast is returned.
        Dictionary<System.Guid, LzAnalyseResult> allLernzieleAnalysis = new();

        if (allLernziele is not null)
        {
            allLernzieleAnalysis = TeilnehmerLernzielePrognoseNoten.GetPructicalNotenForLernziele(allLernziele);
        }


        foreach (TeilnehmerModule teilnehmerModul in await quTeilnehmerModule.ToListAsync())
        {
            List<ModulLzModulnotenberechnungViewModel> modulLernziele = await GetModulLernzieleAsync(teilnehmerModul.ModulID);
            List<StudiumLzModulnotenberechnungViewModel> studiumLernziele =
                await GetStudiumLzModuleAsync(teilnehmerModul.TeilnehmerModulID);

            float modulnote = 0;

            // endnote stays 6 unless a fully passed Endnote goal replaces it.
            decimal endnote = 6;
            int endnoteGewichtung = 0;

            foreach (ModulLzModulnotenberechnungViewModel modulLernziel in modulLernziele)
            {
                float gewichtetSummeNote = 0;
                float gewichtetSummeBestanden = 0;

                // Dividing by the sum makes gewichtetSummeNote a weighted mean: weights 1 and 3
                // with grades 2 and 4 give 2*1/4 + 4*3/4 = 3.5.
                int gewichtungGesamt = modulLernziel.ModulLzDetails.Sum(m => m.Gewichtung);

                foreach (ModulLzDetailModulnotenberechnungViewModel modulLernzielDetail in modulLernziel.ModulLzDetails)
                {
                    StudiumLzModulnotenberechnungViewModel? relatedStudiumLz = studiumLernziele.FirstOrDefault(s =>
                        s.ModulLzId == modulLernziel.ModulLzId &&
                        s.ModulLzDetailId == modulLernzielDetail.ModulLzDetailId);

                    if (relatedStudiumLz is null)
                    {
                        // With no stored rating, the detail gets grade 4 and counts as not passed
                        // when the analysis failed, and grade 1 and passed when it did not.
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
                                // The stored Bewertung is used, or 4 when it is empty, and the
                                // detail counts as passed according to its Bestanden flag.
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
                    // gewichtetSummeBestanden adds 1 per passed detail, so this holds when any
                    // detail is not passed: with 3 details and 2 passed, 2 + 1 <= 3 gives 6.
                    if ((int)gewichtetSummeBestanden + 1 <= modulLernziel.ModulLzDetails.Count)
                    {
                        endnote = 6m;
                    }
                    else
                    {
                        // Setting 6 above leaves endnoteGewichtung unchanged, so a later passed
                        // goal replaces the 6 only if its weight exceeds every earlier passed
                        // Endnote goal.
                        if (endnoteGewichtung < modulLernziel.Gewichtung)
                        {
                            endnoteGewichtung = modulLernziel.Gewichtung;
                            endnote = (decimal)gewichtetSummeNote;
                        }
                    }
                }

                // Goal weights act as percentages: weights 60 and 40 with averages 2.0 and 3.5
                // give 1.2 + 1.4 = 2.6.
                modulnote += gewichtetSummeNote * modulLernziel.Gewichtung / 100f;
            }
            
            // The pass flag depends only on the weighted grade; FinalGrade does not affect it.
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
