/*
 * Builds a participant's quiz review for one question library. It loads the recorded answers of
 * the first voter row that matches the given STUDID and KURSKEY and has neither a template exam id
 * nor a module exam id. It groups those answers by question in the order first met, and for each
 * answer pairs the participant's tick with the answer's stored Selected flag. All reads go through
 * one short-lived context.
 */
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.NSurvey;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Teilnehmer;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Teilnehmer;

public partial class TeilnehmerService
{
    public async Task<List<FragenViewModel>> GetFragen(TeilnehmerQuizFragenViewModel studidandkurskey)
    {
        using var nSurveyContext = nSurveyContextFactory.CreateDbContext();

        // Entities are only read and mapped here, so change tracking is switched off for every
        // query on this context.
        nSurveyContext.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;

        List<FragenViewModel> results = new List<FragenViewModel>();
        // Despite its name, libraryId holds the matching voter's answer rows restricted to the
        // requested library, or null when no voter row matches.
        var libraryId = await nSurveyContext.vts_tbVoter
            .Where(s => s.STUDID == studidandkurskey.STUDID && s.KURSKEY == studidandkurskey.KURSKEY && s.TemplateStudiengangPruefungId.HasValue == false && s.ModulPruefungId.HasValue == false)
            .Include(s => s.vts_tbVoterAnswers)
            .ThenInclude(s => s.Answer)
            .Select(s => s.vts_tbVoterAnswers.Where(a => a.Answer.Question.LibraryId == studidandkurskey.LibraryId))
            .FirstOrDefaultAsync();

        if (libraryId is not null)
        {
            List<int> allQuestionIds = new List<int>();

            foreach (var libraryCandidate in libraryId)
            {
                // Contains keeps each question id once, in first-seen order; e.g. answers on
                // questions 7, 7, 3 give [7, 3].
                if ((allQuestionIds.Contains(libraryCandidate.Answer.QuestionId) == false || allQuestionIds.Count == 0))
                {
                    allQuestionIds.Add(libraryCandidate.Answer.QuestionId);
                }
            }

            foreach (var uniqueQuestionId in allQuestionIds)
            {
                // Question text and library id are each fetched by a separate synchronous query on
                // vts_tbQuestion.
                FragenViewModel matchingLibraryQuestion = new FragenViewModel()
                {
                    FrageId = uniqueQuestionId,
                    Frage = nSurveyContext.vts_tbQuestion.Where(s => s.QuestionId == uniqueQuestionId).FirstOrDefault().QuestionText,
                    LibraryId = nSurveyContext.vts_tbQuestion.Where(s => s.QuestionId == uniqueQuestionId).FirstOrDefault().LibraryId,
                    Antworten = new List<AntwortViewModel>()
            };

                foreach(var answer in libraryId.Where(s => s.Answer.QuestionId == uniqueQuestionId))
                {
                    // IsChecked is true only when the stored answer text is exactly "1"; Richtig
                    // reads the answer's Selected flag, with null counted as false.
                    var answerResult = new AntwortViewModel()
                    {
                        FrageId = uniqueQuestionId,
                        IsChecked = answer.AnswerText == "1" ? true : false,
                        Richtig = nSurveyContext.vts_tbAnswer.Where(s => s.AnswerId == answer.AnswerID).FirstOrDefault().Selected.GetValueOrDefault()
                    };

                    matchingLibraryQuestion.Antworten.Add(answerResult);
                }

                results.Add(matchingLibraryQuestion);
            }
        }

        // An empty list comes back when no voter row matches.
        return results;
    }
}
