/*
 * Clears a participant's stored practice-question answers or quiz attempts in the survey database,
 * and reads an exam's grading scheme from the administration database. Each method creates and
 * disposes its own context from a factory, so calls share no state. The reset methods run
 * set-based deletes and report failure as false instead of throwing.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Teilnehmer
{
    using lorvirex.AcademyOne.DomainLayer.Core.Enums;
    using lorvirex.AcademyOne.DomainLayer.Core.ViewModels;
    using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.NSurvey;
    using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Teilnehmer;
    using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Veranstaltung;
    using lorvirex.AcademyOne.Interessent.Model;
    using lorvirex.AcademyOne.Models.Core.Enums;
    using lorvirex.AcademyOne.Models.Core.Verwaltung;
    using lorvirex.AcademyOne.NSurvey.Model;
    using Microsoft.EntityFrameworkCore;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;

    public partial class TeilnehmerService
    {
        public async Task<bool> ResetBisherigeUebungsfragen(int studid, string kurskey, int? libraryId)
        {
            using var nsurveyContext = nSurveyContextFactory.CreateDbContext();

            try
            {
                // Only voter rows tied to neither an exam template nor a module exam are matched.
                // Their answers to questions in the given library are deleted directly in the
                // database, while the voter rows themselves remain. A null libraryId matches
                // questions without a library.
                await nsurveyContext.vts_tbVoter.Where(s => s.STUDID == studid && s.KURSKEY == kurskey && !s.TemplateStudiengangPruefungId.HasValue && !s.ModulPruefungId.HasValue)
                    .SelectMany(s => s.vts_tbVoterAnswers).Where(s => s.Answer.Question.LibraryId == libraryId).ExecuteDeleteAsync();
                return true;
            }
            catch
            {
                // Any exception, including connection errors, becomes false.
                return false;
            }
        }

        public async Task<bool> ResetBisherigeQuizErgebnisse(int studid, string kurskey, int pruefungsId)
        {
            using var nsurveyContext = nSurveyContextFactory.CreateDbContext();

            try
            {
                // This removes the whole voter rows for this exam, not only their answers.
                await nsurveyContext.vts_tbVoter.Where(s => s.STUDID == studid && s.KURSKEY == kurskey && s.TemplateStudiengangPruefungId == pruefungsId)
                .ExecuteDeleteAsync();
                return true;
            }
            catch
            {
                return false;
            }
        }

        public async Task<int?> GetPruefungsBewertungsschema(int? pruefungsId)
        {
            using var verwaltungsContext = a1VerwaltungContextFactory.CreateDbContext();
            // Tracking is switched off because the value is only read.
            verwaltungsContext.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;
            // If no exam matches or its scheme is null, 1 is returned.
            return await verwaltungsContext.TemplateStudiengangPruefungs.Where(s => s.TemplateStudgangPruefungId == pruefungsId).Select(s => s.Bewertungsschema).FirstOrDefaultAsync() ?? 1;
        }
    }

}
