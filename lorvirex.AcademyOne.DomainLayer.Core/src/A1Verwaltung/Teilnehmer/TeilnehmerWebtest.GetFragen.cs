/*
 * Fills a participant's webtest view model with its title, rating schema and question list. The
 * source is looked up in the A1Verwaltung database from either a study learning-target id or a
 * module learning-target id. When the matching record flags a Lernblitz item and lernblitzManager
 * answers with a success status, only the Lernblitz fields are set and the model is returned.
 * Otherwise the code picks either a fixed survey id or a set of catalog ids with question counts,
 * then reads questions and their answers from the NSurvey database. Catalog questions are sampled
 * at random, shuffled together and numbered.
 */
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Webtest;
using lorvirex.AcademyOne.Models.Core.Verwaltung;
using lorvirex.AcademyOne.NSurvey.Model;
using Microsoft.Azure.NotificationHubs;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Http;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Threading.Tasks;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Teilnehmer
{
    public partial class TeilnehmerWebtest
    {
        /// <summary>
        /// Returns null when the learning target, module row or exam template is not found;
        /// otherwise it returns the same instance it was given, with its fields changed.
        /// </summary>
        public async Task<TeilnehmerWebtestViewModel> GetFragenAsync(TeilnehmerWebtestViewModel teilnehmerWebtest)
        {
            // Pairs of catalog id and the number of questions to draw from that catalog; this
            // stays empty on the survey path.
            List<KeyValuePair<int, int>> libraries = new List<KeyValuePair<int, int>>();
            // Set only in the study branch; a non-null value later selects the fixed-survey query
            // instead of catalog sampling.
            int? surveyId = null;
            if (teilnehmerWebtest.StudiumLZId != null)
            {
                using var a1VerwaltungContext = a1VerwaltungContextFactory.CreateDbContext();
                // Lernblitz falls back to false when the first StudiumLZData row has no flag, so a
                // missing value is treated as off.
                var lzDetailInfos = await a1VerwaltungContext.StudiumLZs
                    .Where(s => s.ID == teilnehmerWebtest.StudiumLZId)
                    .Select(s => new
                    {
                        LzDetailId = s.KRLZ.LZDetail.templ_LZDetailID,
                        Kurskey = s.KRLZ.KURSKEY,
                        Lernblitz = s.StudiumLZData.FirstOrDefault().Lernblitz ?? false,
                        LernblitzKey = s.StudiumLZData.FirstOrDefault().LernblitzKey,
                        SurveyId = s.KRLZ.LZDetail.templ_LZDetail.WebtestID,
                        Bez = s.KRLZ.LZDetail.Bez,
                    })
                    .FirstOrDefaultAsync();

                if (lzDetailInfos == null)
                    return null;

                // Both the flag and a non-empty key are required before Lernblitz is tried.
                if (lzDetailInfos.Lernblitz && !string.IsNullOrEmpty(lzDetailInfos.LernblitzKey))
                {
                    (string url, System.Net.Http.HttpResponseMessage response) = await lernblitzManager.GetLernblitzItem(lzDetailInfos.LernblitzKey, teilnehmerWebtest.STUDID, teilnehmerWebtest.KURSKEY);
                    // A failed response does not end the method; it falls through to the normal
                    // exam lookup below.
                    if (response.IsSuccessStatusCode)
                    {
                        teilnehmerWebtest.Lernblitz = lzDetailInfos.Lernblitz;
                        teilnehmerWebtest.LernblitzKey = lzDetailInfos.LernblitzKey;
                        teilnehmerWebtest.LernblitzUrl = url;

                        // Fragen is not touched on this path, so it keeps whatever the caller set.
                        return teilnehmerWebtest;
                    }
                }

                if (lzDetailInfos.SurveyId != null)
                {
                    surveyId = lzDetailInfos.SurveyId;
                    teilnehmerWebtest.Titel = lzDetailInfos.Bez;
                    // Survey-based tests get rating schema 1 here.
                    teilnehmerWebtest.BewertungsSchema = 1;
                }
                else
                {
                    // The template matches when its STUDGANGKEY is a prefix of the course key; for
                    // example, Kurskey "ABC-01" matches STUDGANGKEY "ABC".
                    var templateStudgangPruefungInfos = a1VerwaltungContext.TemplateStudiengangPruefungs
                        .Where(s => s.LzDetailId == lzDetailInfos.LzDetailId && lzDetailInfos.Kurskey.StartsWith(s.STUDGANGKEY))
                        .Select(s => new
                        {
                            s.Name,
                            s.Bewertungsschema,
                        })
                        .FirstOrDefault();

                    if (templateStudgangPruefungInfos == null)
                        return null;

                    teilnehmerWebtest.Titel = templateStudgangPruefungInfos.Name;
                    teilnehmerWebtest.BewertungsSchema = templateStudgangPruefungInfos.Bewertungsschema;

                    // A null AnzahlFragen becomes 0, which later makes Take(0) draw nothing from
                    // that catalog.
                    libraries = a1VerwaltungContext.TemplateStudiengangPruefungKataloges
                        .Where(s => s.TemplateStudgangPruefung.LzDetailId == lzDetailInfos.LzDetailId && lzDetailInfos.Kurskey.StartsWith(s.TemplateStudgangPruefung.STUDGANGKEY))
                        .Select(s => new KeyValuePair<int, int>(s.KatalogId, s.AnzahlFragen ?? 0))
                        .ToList();
                }
            }

            // This block runs independently of the study branch. If both ids are set, it
            // overwrites Titel, BewertungsSchema and libraries, while a surveyId set above still
            // takes precedence below.
            if (teilnehmerWebtest.ModulLZDetailId != null)
            {
                using var a1VerwaltungContext = a1VerwaltungContextFactory.CreateDbContext();
                var modulInfos = await a1VerwaltungContext.StudiumLZModules
                    .Where(s => s.STUDID == teilnehmerWebtest.STUDID && s.KURSKEY == teilnehmerWebtest.KURSKEY && s.ModulLZDetailID == teilnehmerWebtest.ModulLZDetailId)
                    .Select(s => new
                    {
                        s.TeilnehmerModul.ModulID,
                        Lernblitz = s.Lernblitz ?? false,
                        s.LernblitzKey,
                        s.ModulLZDetail.Bezeichnung,
                    })
                    .FirstOrDefaultAsync();

                if (modulInfos == null)
                    return null;

                // This is the same Lernblitz shortcut as above, but the flag and key come from the
                // module row, and Titel is set as well.
                if (modulInfos.Lernblitz && !string.IsNullOrEmpty(modulInfos.LernblitzKey))
                {
                    (string url, System.Net.Http.HttpResponseMessage response) = await lernblitzManager.GetLernblitzItem(modulInfos.LernblitzKey, teilnehmerWebtest.STUDID, teilnehmerWebtest.KURSKEY);
                    if (response.IsSuccessStatusCode)
                    {
                        teilnehmerWebtest.Lernblitz = modulInfos.Lernblitz;
                        teilnehmerWebtest.LernblitzKey = modulInfos.LernblitzKey;
                        teilnehmerWebtest.LernblitzUrl = url;
                        teilnehmerWebtest.Titel = modulInfos.Bezeichnung;

                        return teilnehmerWebtest;
                    }
                }

                // A missing module row or exam makes the method return null.
                var templateStudgangPruefungInfos = a1VerwaltungContext.ModulPruefungs
                    .Where(s => s.ModulLzDetailId == teilnehmerWebtest.ModulLZDetailId && s.ModulId == modulInfos.ModulID)
                    .Select(s => new
                    {
                        s.Name,
                        s.Bewertungsschema,
                    })
                    .FirstOrDefault();

                if (templateStudgangPruefungInfos == null)
                    return null;

                teilnehmerWebtest.Titel = templateStudgangPruefungInfos.Name;
                teilnehmerWebtest.BewertungsSchema = templateStudgangPruefungInfos.Bewertungsschema;


                libraries = a1VerwaltungContext.ModulPruefungKataloges
                    .Where(s => s.ModulPruefung.ModulLzDetailId == teilnehmerWebtest.ModulLZDetailId && s.ModulPruefung.ModulId == modulInfos.ModulID)
                    .Select(s => new KeyValuePair<int, int>(s.KatalogId, s.AnzahlFragen ?? 0))
                    .ToList();
            }

            using var nSurveyContext = nSurveyContextFactory.CreateDbContext();
            // A fresh question list replaces any list the caller passed in.
            teilnehmerWebtest.Fragen = new List<WebtestFrageViewModel>();
            // Survey questions are taken in full and in query order, and their Ranking is not set.
            if (surveyId != null)
            {
                teilnehmerWebtest.Fragen.AddRange(await nSurveyContext.vts_tbQuestion
                    .Where(s => s.SurveyId == surveyId)
                    .Select(s => new WebtestFrageViewModel()
                    {
                        Frage = s.QuestionText,
                        FrageId = s.QuestionId,
                        Antworten = s.vts_tbAnswer.Select(a => new WebtestAntwortViewModel()
                        {
                            Antwort = a.AnswerText,
                            AntwortId = a.AnswerId,
                            FrageId = s.QuestionId,
                        }).ToList()
                    })
                    .ToListAsync());
            }
            else
            {
                // With no catalogs, for example when neither id is set, Fragen stays empty.
                foreach (var item in libraries)
                {
                    // Each catalog is queried separately. Rows are put in random order by a new
                    // Guid per row and the first item.Value rows are kept, so catalog 7 with a
                    // count of 5 yields up to 5 questions.
                    teilnehmerWebtest.Fragen.AddRange(await nSurveyContext.vts_tbQuestion
                        .Where(s => s.LibraryId == item.Key)
                        .Select(s => new WebtestFrageViewModel()
                        {
                            Frage = s.QuestionText,
                            FrageId = s.QuestionId,
                            Antworten = s.vts_tbAnswer.Select(a => new WebtestAntwortViewModel()
                            {
                                Antwort = a.AnswerText,
                                AntwortId = a.AnswerId,
                                FrageId = s.QuestionId,
                            }).ToList()
                        })
                        .OrderBy(s => Guid.NewGuid())
                        .Take(item.Value)
                        .ToListAsync());
                }

                // A second shuffle in memory mixes the per-catalog blocks, which would otherwise
                // appear catalog by catalog.
                teilnehmerWebtest.Fragen = teilnehmerWebtest.Fragen
                    .OrderBy(s => Guid.NewGuid())
                    .ToList();

                // Ranking numbers the final order from 1, so three questions get 1, 2 and 3.
                var counter = 1;
                foreach (var item in teilnehmerWebtest.Fragen)
                {
                    item.Ranking = counter;
                    counter++;
                }
            }

            return teilnehmerWebtest;
        }
    }
}
