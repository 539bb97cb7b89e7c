/*
 * Reads a participant's earlier quiz results from the survey database. One query returns the best
 * points per answer within a question library, counting only practice attempts. The other lists a
 * course's attempts newest first, optionally limited to a single exam.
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
        public async Task<List<FragenViewModel>> GetBisherigeUebungsErgebnisse(TeilnehmerQuizFragenViewModel studidandkurskey)
        {
            var context = nSurveyContextFactory.CreateDbContext();

            // Voters with neither a TemplateStudiengangPruefungId nor a ModulPruefungId count as
            // practice attempts. Their answers are grouped by AnswerId and each group keeps its
            // highest Points, so an answer scored 1, 4 and 2 across attempts reports 4.
            return await context.vts_tbVoter.Where(s => s.STUDID == studidandkurskey.Studid && s.KURSKEY == studidandkurskey.Kurskey && !s.TemplateStudiengangPruefungId.HasValue && !s.ModulPruefungId.HasValue)
                .SelectMany(s => s.vts_tbVoterAnswers)
                .Where(s => s.Answer.Question.LibraryId == studidandkurskey.FragenBibId)
                .GroupBy(s => s.AnswerId).Select(s => new FragenViewModel() { Id = s.Key, Points = s.Max(sa => sa.Points) }).ToListAsync();
        }


        /// <summary>
        /// Bestanden in the result is true whenever the stored value is present at all, whatever it
        /// holds.
        /// </summary>
        public async Task<List<TeilnehmerUebungsQuizErgebnisseViewModel>> GetBisherigeQuizErgebnisse(int studid, string kurskey, int? studgangPruefungId, bool isModulpruefung)
        {
            var context = nSurveyContextFactory.CreateDbContext();
            // A null studgangPruefungId returns every attempt of the course. Otherwise
            // isModulpruefung decides whether the ID is matched against ModulPruefungId or against
            // TemplateStudiengangPruefungId.
            return await context.vts_tbVoter.Where(s => s.STUDID == studid && s.KURSKEY == kurskey && (studgangPruefungId == null || (studgangPruefungId != null && !isModulpruefung && s.TemplateStudiengangPruefungId == studgangPruefungId) || (studgangPruefungId != null && isModulpruefung && s.ModulPruefungId == studgangPruefungId)))
                .Select(s => new TeilnehmerUebungsQuizErgebnisseViewModel()
                {
                    Bestanden = s.Bestanden != null,
                    Datum = s.End,
                    Studid = s.STUDID,
                    Kurskey = s.KURSKEY,
                    Punkte = s.Points
                }).OrderByDescending(s => s.Datum).ToListAsync();
        }

    }
}
