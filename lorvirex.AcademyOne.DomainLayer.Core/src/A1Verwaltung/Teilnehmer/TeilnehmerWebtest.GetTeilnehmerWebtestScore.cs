/*
 * Scores a participant's web test and checks whether an exam's questions can run as one. Scoring
 * copies each answer's stored Selected flag from the survey database onto the view model, then
 * sums points under the chosen scheme. The check reads the exam from the administration database
 * before querying the survey database, and each method creates and disposes its own contexts.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading.Tasks;
using lorvirex.AcademyOne.Models.Core.Verwaltung;
using lorvirex.AcademyOne.NSurvey.Model;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Webtest;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Teilnehmer
{
    public partial class TeilnehmerWebtest
    {
        public async Task<int> GetTeilnehmerWebtestScoreAsync(TeilnehmerWebtestViewModel teilnehmerWebtest)
        {
            using var nsContext = nSurveyContextFactory.CreateDbContext();
            // The set drops duplicate answer IDs before they go into the database filter.
            var antwortIds = teilnehmerWebtest.Fragen.SelectMany(a => a.Antworten.Select(t => t.AntwortId)).ToHashSet();
            var antworten = await nsContext.vts_tbAnswer
                .Where(a => antwortIds.Contains(a.AnswerId))
                .Select(s=> new
                {
                    s.AnswerId,
                    s.Selected,
                    s.ScorePoint
                }).ToListAsync();
            foreach (var item in teilnehmerWebtest.Fragen.SelectMany(s => s.Antworten))
            {
                // An answer with no matching row, or with a null Selected value, gets false.
                item.MusterAntwortChecked = antworten.Where(s=>s.AnswerId==item.AntwortId).Select(s =>s.Selected).FirstOrDefault() ?? false;
            }

            var points = 0;
            foreach (var a in teilnehmerWebtest.Fragen)
            {

                // Scheme 1 counts answers marked correct. Scheme 2 gives 1 only if all answers are
                // correct, so a question with no answers also gets 1. Scheme 3 subtracts incorrect
                // answers from correct ones, and null answers count in neither.
                var cc = teilnehmerWebtest.BewertungsSchema switch
                {
                    1 => a.Antworten.Count(a => a.AntwortIsRichtig == true),
                    2 => a.Antworten.All(a => a.AntwortIsRichtig == true) ? 1 : 0,
                    3 => a.Antworten.Count(a => a.AntwortIsRichtig == true) - a.Antworten.Count(a => a.AntwortIsRichtig == false),
                    _ => 0,
                };
                // A negative result is clamped per question, so 2 correct and 3 incorrect answers
                // under scheme 3 gives -1, which adds 0.
                points += cc > 0 ? cc : 0;
            }
            return points;
        }
        public async Task<bool> GetTeilnehmerWebtestCheckAsync(Guid modulPruefungKlausurId)
        {
            using var a1VerwaltungContext = a1VerwaltungContextFactory.CreateDbContext();
            var pruefung = a1VerwaltungContext.ModulPruefungKlausurs.Where(s => s.ModulPruefungKlausurId == modulPruefungKlausurId).Select(s =>
            new
            {
                QuestionIds = s.ModulPruefungKlausurFragens.OrderBy(a => a.Ranking).Select(a => (int?)a.QuestionId).ToHashSet(),
                s.ModulPruefung.IsExterneKlausur,
                HasExterneKlausur = s.ExterneKlausur!.Length > 0
            }).SingleOrDefault();
            // An unknown exam ID yields false.
            if (pruefung == null) return false;
            if (pruefung.IsExterneKlausur == true && pruefung.HasExterneKlausur)
                return false;
            using var nsContext = nSurveyContextFactory.CreateDbContext();
            // The result is true only when every referenced question has at least one answer whose
            // type is not 24.
            return await nsContext.vts_tbQuestion
                    .Where(a => pruefung.QuestionIds.Contains(a.QuestionId))
                    .Where(s => s.vts_tbAnswer.Any(a => a.AnswerTypeId != 24))
                    .CountAsync() == pruefung.QuestionIds.Count;
        }
    }
}
