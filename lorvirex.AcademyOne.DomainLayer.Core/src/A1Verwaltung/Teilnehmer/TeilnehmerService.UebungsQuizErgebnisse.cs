/*
 * Loads a student's practice-quiz results from the NSurvey database and maps them into view
 * models. The query picks voter rows by student id, course key and one exam id. Whether that id is
 * compared with the module exam column or the template exam column depends on a flag. Only each
 * row's vote date and points are copied into the results.
 */
using Ical.Net;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.NSurvey;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Teilnehmer;
using lorvirex.AcademyOne.Interessent.Model;
using lorvirex.AcademyOne.NSurvey.Model;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Teilnehmer
{
    public partial class TeilnehmerService
    {
        public async Task<bool> AutoRegisterStudent(int studgangid)
        {
            bool retVal = true;



            return retVal;
        }


        public async Task<List<TeilnehmerUebungsQuizErgebnisseViewModel>> TeilnehmerUebungsQuizErgebnisse(int studid, string kurskey, int? studgangPruefungId, bool isModulpruefung)
        {



            //OAPUEB: TemplateStudiengangPruefungId
            //OAVERLAUF, OANAP: Modulpruefung
            using (A1NSurveyContext _dbNS = nSurveyContextFactory.CreateDbContext())
            {

                // No-tracking is enough here because the rows are only projected and read, never
                // saved, and the context is disposed when the using block ends.
                _dbNS.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;

                List<TeilnehmerUebungsQuizErgebnisseViewModel> legiUebungsQuizViewModelList = new List<TeilnehmerUebungsQuizErgebnisseViewModel>();
                // The same id is matched against ModulPruefungId when true and
                // TemplateStudiengangPruefungId when false, so passing the wrong flag silently
                // returns rows for a different kind of exam.
                if (isModulpruefung)
                {
                    // The projection fetches only VoteDate and Punkte; ToListAsync runs the query
                    // and materializes it before the context is disposed.
                    var legiUebungsQuizList = await _dbNS.vts_tbVoter
                                                    .Where(s => s.STUDID == studid && s.KURSKEY == kurskey && s.ModulPruefungId == studgangPruefungId)
                                                    .Select(s => new
                                                    {
                                                        s.VoteDate,
                                                        s.Punkte
                                                    })
                                                    .ToListAsync();

                    // When no rows match, ToListAsync yields an empty list, the loop does not run
                    // and an empty result is returned.
                    if (legiUebungsQuizList != null)
                    {
                        foreach (var legiUebungsQuiz in legiUebungsQuizList)
                        {
                            TeilnehmerUebungsQuizErgebnisseViewModel legiUebungsQuizErgebnisse = new TeilnehmerUebungsQuizErgebnisseViewModel();
                            // VoteDate is nullable in the source; any matching row with a null
                            // date makes .Value throw InvalidOperationException and the whole call
                            // fails.
                            legiUebungsQuizErgebnisse.QuizDateTime = legiUebungsQuiz.VoteDate!.Value;
                            legiUebungsQuizErgebnisse.QuizPunkte = legiUebungsQuiz.Punkte;
                            legiUebungsQuizViewModelList.Add(legiUebungsQuizErgebnisse);
                        }
                    }
                }
                else
                {
                    // Same projection as the module branch; only the exam-id column in the filter
                    // differs.
                    var legiUebungsQuizList = await _dbNS.vts_tbVoter
                                                .Where(s => s.STUDID == studid && s.KURSKEY == kurskey && s.TemplateStudiengangPruefungId == studgangPruefungId)
                                                .Select(s => new
                                                {
                                                    s.VoteDate,
                                                    s.Punkte
                                                })
                                                .ToListAsync();
                    if (legiUebungsQuizList != null)
                    {
                        foreach (var legiUebungsQuiz in legiUebungsQuizList)
                        {
                            TeilnehmerUebungsQuizErgebnisseViewModel legiUebungsQuizErgebnisse = new TeilnehmerUebungsQuizErgebnisseViewModel();
                            legiUebungsQuizErgebnisse.QuizDateTime = legiUebungsQuiz.VoteDate!.Value;
                            legiUebungsQuizErgebnisse.QuizPunkte = legiUebungsQuiz.Punkte;
                            legiUebungsQuizViewModelList.Add(legiUebungsQuizErgebnisse);
                        }
                    }
                }


                // No OrderBy is applied, so the order of results is whatever the database returns.
                return legiUebungsQuizViewModelList;


            }
        }
    }
}
