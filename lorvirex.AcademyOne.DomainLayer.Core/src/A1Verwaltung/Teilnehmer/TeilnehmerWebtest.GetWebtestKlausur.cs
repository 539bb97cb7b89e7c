/*
 * Builds the view model for one exam's webtest. It reads the exam's question ids, grading scheme,
 * name and detail id from the administration database, then loads those questions with their
 * answers from the survey database. When a voter id is given, it marks each answer that voter
 * stored as ticked. Both database contexts are created for this call and disposed before it
 * returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Webtest;
using lorvirex.AcademyOne.Models.Core.Verwaltung;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Teilnehmer
{
    public partial class TeilnehmerWebtest
    {
        /// <summary>
        /// Never returns null: for an unknown exam id the model comes back with only its
        /// constructor defaults.
        /// </summary>
        public async Task<TeilnehmerWebtestViewModel> GetWebtest(Guid modulPruefungKlausurId, int? voterId)
        {
            var webtest = new TeilnehmerWebtestViewModel();

            // Hole Prüfungsdaten aus der Verwaltung-DB
            using (var a1Context = a1VerwaltungContextFactory.CreateDbContext())
            {
                // SingleOrDefaultAsync yields null when no exam matches and throws when more than
                // one does.
                var pruefung = await a1Context.ModulPruefungKlausurs
                    .Where(s => s.ModulPruefungKlausurId == modulPruefungKlausurId)
                    .Select(s => new
                    {
                        QuestionIds = s.ModulPruefungKlausurFragens.OrderBy(a => a.Ranking).Select(a => a.QuestionId).ToHashSet(),
                        Bewertungsschema = s.ModulPruefung.Bewertungsschema,
                        Name = s.ModulPruefung.Name,
                        IDModulLZDetail = s.IDModulLZDetail

                    }).SingleOrDefaultAsync();
                if (pruefung != null)
                {
                    // Hole Frage/Antworten aus der NSurvey-DB

                    using (var nSurveyContext = nSurveyContextFactory.CreateDbContext())
                    {
                        webtest.Fragen = new List<WebtestFrageViewModel>();
                        webtest.VoterId = voterId;
                        webtest.ModulLZDetailId = pruefung.IDModulLZDetail;
                        // A missing grading scheme falls back to 2.
                        webtest.BewertungsSchema = pruefung.Bewertungsschema ?? 2;
                        webtest.Titel = pruefung.Name;
                        var fragen = webtest.Fragen;
                        // Questions are matched by membership in the id set and read without
                        // ordering, so the Ranking order does not carry into this list. Missing
                        // points become 0. Each answer copies its question id.
                        fragen.AddRange(
                            await nSurveyContext.vts_tbQuestion.Where(s => pruefung.QuestionIds.Contains(s.QuestionId)).Select(s => new WebtestFrageViewModel()
                            {
                                Frage = s.QuestionText,
                                FrageId = s.QuestionId,
                                Punkte = s.Points ?? 0,
                                Antworten = s.vts_tbAnswer.Select(a => new WebtestAntwortViewModel
                                {
                                    Antwort = a.AnswerText,
                                    AntwortId = a.AnswerId,
                                    FrageId = s.QuestionId
                                }).ToList()
                            }).ToListAsync()
                        );

                        // Vorhandene Antworten anheften
                        if (voterId != null)
                        {
                            // If loading or matching stored answers throws, the questions are
                            // still returned and every answer keeps its default checked state.
                            try
                            {
                                // This reads every stored answer row for the voter, synchronously,
                                // and filters afterwards in memory.
                                var voterAnswer = nSurveyContext.vts_tbVoterAnswers.Where(s => s.VoterID == voterId)
                                    .Select(s => new { AnswerID = s.AnswerID, AnswerText = s.AnswerText }).ToList();

                                // Only answers stored with the text "1" count as ticked. A null
                                // AnswerText counts as not ticked.
                                voterAnswer = voterAnswer.Where(s => s.AnswerText?.ToString() == "1").ToList();
                                foreach (var frage in webtest.Fragen)
                                {
                                    foreach (var antwort in frage.Antworten)
                                    {
                                        // Every answer is set explicitly. For example, a row with
                                        // AnswerID 7 and text "1" checks answer 7, and a row with
                                        // text "0" leaves it unchecked.
                                        antwort.AntwortChecked = voterAnswer.Any(a => a.AnswerID == antwort.AntwortId);
                                    }
                                }
                            }
                            catch (Exception)
                            {
                            }
                            
                        }
                    }
                }
                // Reached both when the exam was found and when it was not.
                return webtest;
            }
        }
    }
}
