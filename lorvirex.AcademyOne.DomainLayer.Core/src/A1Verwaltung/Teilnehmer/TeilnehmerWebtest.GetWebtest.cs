/*
 * Builds test view models from the survey and administration databases, and stores new tests
 * before reading them back. GetWebtest resolves a voter to a course exam result and/or a module
 * exam record and loads the matching template questions. CreateMCPruefung does the same for an
 * exam sitting id and combines both template question lists. CreateWebtest saves through
 * SaveTeilnehmerWebtest and then reloads the test with GetWebtest. Each call opens its own
 * short-lived contexts from the factories.
 */
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Webtest;
using lorvirex.AcademyOne.Interessent.Model.Converter;
using lorvirex.AcademyOne.Models.Core.Repositories;
using lorvirex.AcademyOne.Models.Core.Verwaltung;
using lorvirex.AcademyOne.NSurvey.Model;

using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Teilnehmer
{
    public partial class TeilnehmerWebtest
    {
        public async Task<TeilnehmerWebtestViewModel> GetWebtest(int voterId, int studid)
        {
            TeilnehmerWebtestViewModel result = new TeilnehmerWebtestViewModel();

            using A1NSurveyContext surveyContext = nSurveyContextFactory.CreateDbContext();
            // SingleOrDefault throws when more than one voter has this id; an unknown id returns a
            // view model with every field left at its default.
            vts_tbVoter voter = surveyContext.vts_tbVoter.Where(s => s.VoterID == voterId).Include(s => s.Survey).SingleOrDefault();

            if (voter != null)
            {
                // -1 marks a voter stored without a student or course key; both values are
                // replaced below when a course exam result or a module record is found.
                result.STUDID = voter.STUDID ?? -1;
                result.KURSKEY = voter.KURSKEY ?? -1;

                using A1VerwaltungContext verwaltunsContext = a1VerwaltungContextFactory.CreateDbContext();

                // The course exam result linked to this voter; null when there is none, which
                // skips this block and the Lernziel question load below.
                var studiumLzDatum = verwaltunsContext.StudiumLZData.Where(s => s.VoterId == voter.VoterID).Select(s => s.StudiumLZ).SingleOrDefault();
                if (studiumLzDatum != null)
                {
                    result.StudiumLZId = studiumLzDatum.ID;
                    result.KURSKEY = studiumLzDatum.KURSKEY;
                    result.STUDID = studiumLzDatum.STUDID;

                    result.Name = voter.Survey.Name;
                    result.Bemerkung = voter.Bemerkung;

                    result.LZDetailID = verwaltunsContext.templ_LZDetail.Where(s => s.IDHMKLZDetail == studiumLzDatum.KRLZ.IDHMKLZDetail).Select(s => s.templ_LZDetailID).FirstOrDefault();
                    // A course exam detail without its own grading system is scored under scheme
                    // 1.
                    result.BewertungsSchema = studiumLzDatum.KRLZ.LZDetail.Notensystem ?? 1;
                }

                // The module record is matched on the voter's own keys, not on the keys just taken
                // from the course exam result. When it is found it overwrites the fields set
                // above, so a voter linked to both is described as a module test.
                var moduleLZ = verwaltunsContext.StudiumLZModules.Include(s => s.StudiumLZModuleVersuches).Where(s => s.VoterID == voter.VoterID && s.KURSKEY == voter.KURSKEY && s.STUDID == voter.STUDID).SingleOrDefault();

                if (moduleLZ != null)
                {
                    // Clearing StudiumLZId makes SaveTeilnehmerWebtest skip its course exam
                    // grading for a module test.
                    result.StudiumLZId = null;

                    result.ModulLZDetailId = moduleLZ.ModulLZDetailID;
                    result.STUDID = moduleLZ.STUDID;
                    result.KURSKEY = moduleLZ.KURSKEY;
                    // False when no template row exists for this detail id.
                    result.IsMCPruefung = verwaltunsContext.templ_ModulLZDetail.Where(s => s.templ_ModulLZDetailID == moduleLZ.ModulLZDetailID).Select(s => s.IsWebpruefung == true).FirstOrDefault();

                    result.Name = voter.Survey.Name;
                    result.Bemerkung = voter.Bemerkung;
                    // The scheme comes from the course's study programme: 1 when the programme has
                    // none, 0 when no course row matches.
                    result.BewertungsSchema = verwaltunsContext.Kurs.Where(s => s.KURSKEY == moduleLZ.KURSKEY).Select(s => s.STUDGANGKEYNavigation.Notenschluessel ?? 1).FirstOrDefault();
                    // For example, student 12, course 345 and detail 6 give "S12_345_6".
                    result.UnitCode = $"S{moduleLZ.STUDID}_{moduleLZ.KURSKEY}_{moduleLZ.ModulLZDetailID}";
                }

                if (studiumLzDatum != null)
                {
                    var questions = verwaltunsContext.templ_LZDetailFragen.Where(s => s.templ_LZDetailID == studiumLzDatum.KRLZ.LZDetail.templ_LZDetailID).OrderBy(s => s.Reihung).Select(s => s.templ_Frage).ToList();
                    // IsMCPruefung is still at its default here unless the module block above has
                    // set it.
                    result.Fragen = await Helpers.WebtestFragenHelper.GetWebtestFragenFromTemplFragen(questions, surveyContext, voterId, WebtestFrageViewModel.FragenTyp.LernZiel, false, result.IsMCPruefung);
                }

                if (moduleLZ != null)
                {
                    // This runs after the course exam load, so for a voter linked to both, these
                    // module questions replace the Lernziel questions.
                    var questions = verwaltunsContext.templ_ModulLZDetailFragen.Where(s => s.templ_ModulLZDetailID == moduleLZ.ModulLZDetailID).OrderBy(s => s.Reihung).Select(s => s.templ_Frage).ToList();
                    result.Fragen = await Helpers.WebtestFragenHelper.GetWebtestFragenFromTemplFragen(questions, surveyContext, voterId, WebtestFrageViewModel.FragenTyp.Modul, moduleLZ.Bestanden, result.IsMCPruefung);
                }
            }

            return result;
        }

        public async Task<TeilnehmerWebtestViewModel> CreateMCPruefung(Guid modulPruefungKlausurId, int? voterId)
        {
            TeilnehmerWebtestViewModel result = new TeilnehmerWebtestViewModel();

            using A1NSurveyContext surveyContext = nSurveyContextFactory.CreateDbContext();


            using A1VerwaltungContext verwaltunsContext = a1VerwaltungContextFactory.CreateDbContext();

            // The includes fetch both template question lists with the sitting, so they can be
            // flattened in memory further down; SingleOrDefault throws when more than one module
            // row has this sitting id.
            var studiumMpModul = verwaltunsContext.StudiumMPModule
                .Include(s => s.Modul.MPTemplate.templ_ModulLZDetailIDTemplateMPNavigation).ThenInclude(ss => ss.templ_ModulLZDetailFragen).ThenInclude(ss => ss.templ_Frage)
                .Include(s => s.Modul.MPTemplate.templ_LZDetailIDTemplateMPNavigation).ThenInclude(ss => ss.templ_LZDetailFragen).ThenInclude(ss => ss.templ_Frage)
                .Include(s => s.StudiumMPModuleVersuches)
                .Where(s => s.ModulPruefungKlausurId == modulPruefungKlausurId).SingleOrDefault();

            if (studiumMpModul != null)
            {
                result.StudiumLZId = null;

                result.ModulPruefungKlausurId = modulPruefungKlausurId;
                result.STUDID = studiumMpModul.STUDID;
                result.KURSKEY = studiumMpModul.KURSKEY;

                result.Name = studiumMpModul.Modul.MPModul.Name;
                result.VoterId = voterId;
                result.BewertungsSchema = verwaltunsContext.Kurs.Where(s => s.KURSKEY == studiumMpModul.KURSKEY).Select(s => s.STUDGANGKEYNavigation.Notenschluessel ?? 1).FirstOrDefault();
                // Takes the stored value of the course's criterion 4, or the default when the
                // course has no such criterion.
                result.Kriterium = verwaltunsContext.Kurs.Where(s => s.KURSKEY == studiumMpModul.KURSKEY).SelectMany(s => s.TemplatePruefungskriteria).Where(s => s.Kriterium == 4).Select(s => s.KriteriumWert).FirstOrDefault();

                // The suffix is the number of attempts so far. Two stored attempts give "U{id}_2",
                // so each new attempt gets a different unit code.
                result.UnitCode = $"U{studiumMpModul.ModulPruefungKlausurId}_{studiumMpModul.StudiumMPModuleVersuches.Count}";

                // Without a voter id no remark or start time is attached; a voter id with no row
                // is ignored in the same way.
                if (voterId.HasValue)
                {
                    var voter = surveyContext.vts_tbVoter.Where(s => s.VoterID == voterId).SingleOrDefault();
                    if (voter != null)
                    {
                        result.Bemerkung = voter.Bemerkung;
                        result.Timestamp = voter.StartDate;
                    }
                }

                // Module-detail template questions come first and course-detail template questions
                // follow; duplicates are not removed.
                List<templ_Frage> pruefungsFragen = studiumMpModul.Modul.MPTemplate.templ_ModulLZDetailIDTemplateMPNavigation.SelectMany(s => s.templ_ModulLZDetailFragen).Select(s => s.templ_Frage).ToList();
                pruefungsFragen.AddRange(studiumMpModul.Modul.MPTemplate.templ_LZDetailIDTemplateMPNavigation.SelectMany(s => s.templ_LZDetailFragen).Select(s => s.templ_Frage));

                // Every question is built as Lernziel type with MC mode on, whichever template
                // list it came from.
                result.Fragen = await Helpers.WebtestFragenHelper.GetWebtestFragenFromTemplFragen(pruefungsFragen, surveyContext, voterId, WebtestFrageViewModel.FragenTyp.LernZiel, false, true);
            }

            return result;
        }

        public async Task<TeilnehmerWebtestViewModel> CreateWebtest(TeilnehmerWebtestViewModel teilnehmerWebtest)
        {
            // The save stores the answers and, where ids are set, the grade. The reload rebuilds
            // the view from the stored voter, so the result shows saved data, not the input.
            int voterID = await SaveTeilnehmerWebtest(teilnehmerWebtest);

            return await GetWebtest(voterID, teilnehmerWebtest.STUDID);
        }

        public async Task<bool> IsKlausurMCPruefung(Guid modulPruefungKlausurId)
        {
            using A1VerwaltungContext verwaltunsContext = a1VerwaltungContextFactory.CreateDbContext();
            // Null when no sitting has this id.
            int? modulKursNr = verwaltunsContext.StudiumMPModule.Where(s => s.ModulPruefungKlausurId == modulPruefungKlausurId).Select(s => s.Modul.KURSKEY).SingleOrDefault();

            // The flag comes from the first ungraded course exam result with that course key;
            // false when there is none or when its template leaves the flag unset.
            return verwaltunsContext.StudiumLZ.Where(s => s.KURSKEY == modulKursNr && s.Bewertung == null).Select(s => s.KRLZ.LZDetail.templ_LZDetail.IsMCPruefung ?? false).FirstOrDefault();
        }
    }
}
