/*
 * Stores a participant's answers to an online test in the survey database and grades them in the
 * administration database. SaveTeilnehmerWebtest always creates a new voter and then grades a
 * course exam result, a module exam record or both, depending on which ids the view model carries.
 * SaveTeilnehmerMCPruefung reuses or creates a voter, replaces its answers and only records
 * participation. Both methods save to the survey database first, so the voter id exists before
 * administration rows point to it. GetWebtestPunkte and GetWebtestMaxPunkte supply the numerator
 * and denominator of the percentage used in grading.
 */
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Webtest;
using lorvirex.AcademyOne.Interessent.Model.Converter;
using lorvirex.AcademyOne.Models.Core.Enums;
using lorvirex.AcademyOne.Models.Core.Repositories;
using lorvirex.AcademyOne.Models.Core.Verwaltung;
using lorvirex.AcademyOne.NSurvey.Model;

using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Teilnehmer
{
    public partial class TeilnehmerWebtest
    {
        /// <summary>
        /// Its Settings.ChangelogPlattformId selects the platform-specific answer handling in
        /// GetWebtestDetails.
        /// </summary>
        private readonly VerwaltungRepository verwaltungRepository
            ;
        /// <summary>
        /// Each method creates and disposes its own context from these factories, so no tracked
        /// entities are shared between calls.
        /// </summary>
        private readonly IDbContextFactory<A1VerwaltungContext> a1VerwaltungContextFactory;
        private readonly IDbContextFactory<A1NSurveyContext> nSurveyContextFactory;
        private readonly Lernblitz.LernblitzManager lernblitzManager;

        public TeilnehmerWebtest(VerwaltungRepository repository, Lernblitz.LernblitzManager lernblitzManager, IDbContextFactory<A1VerwaltungContext> contextFactoryVerwaltung, IDbContextFactory<A1NSurveyContext> nSurveyContextFactory)
        {
            a1VerwaltungContextFactory = contextFactoryVerwaltung;
            this.verwaltungRepository = repository;
            this.nSurveyContextFactory = nSurveyContextFactory;
            this.lernblitzManager = lernblitzManager;
        }

        /// <summary>
        /// Returns the id of the newly created voter; a view model carrying neither StudiumLZId nor
        /// ModulLZDetailId only stores answers.
        /// </summary>
        public async Task<int> SaveTeilnehmerWebtest(TeilnehmerWebtestViewModel teilnehmerWebtest)
        {
            using A1NSurveyContext surveyContext = nSurveyContextFactory.CreateDbContext();
            vts_tbVoter voter = new vts_tbVoter
            {
                vts_tbVoterAnswers = new List<vts_tbVoterAnswers>(),
                VoteDate = DateTime.Now,
                StartDate = DateTime.Now,
                STUDID = teilnehmerWebtest.STUDID,
                KURSKEY = teilnehmerWebtest.KURSKEY,
                Validated = true,
            };

            // Every option of every question is stored, ticked or not. SectionNumber carries the
            // question ranking, which MapWebtestFrage reads back as the option ranking.
            foreach (var frage in teilnehmerWebtest.Fragen)
            {
                foreach (var antwort in frage.Antworten)
                {
                    voter.vts_tbVoterAnswers.Add(new vts_tbVoterAnswers()
                    {
                        AnswerID = antwort.AntwortId,
                        SectionNumber = frage.Ranking ?? 0,
                        AnswerText = antwort.AntwortChecked ? "1" : "0"
                    }); ;
                }
            }

            surveyContext.vts_tbVoter.Add(voter);
            // The voter id used by both grading branches below is read after this save.
            await surveyContext.SaveChangesAsync();

            // The course exam branch and the module branch are independent; a view model carrying
            // both ids runs both.
            if(teilnehmerWebtest.StudiumLZId.HasValue)
            {
                using A1VerwaltungContext verwaltunsContext = a1VerwaltungContextFactory.CreateDbContext();

                var studiumData = await verwaltunsContext.StudiumLZData.Include(s => s.StudiumLZ).Where(s => s.StudiumLZID == teilnehmerWebtest.StudiumLZId).SingleOrDefaultAsync();

                int kriterium = -1;
                // The criterion value is stored as text. A missing or non-integer value leaves
                // kriterium at -1, which selects the fixed threshold of 5 below.
                if(!int.TryParse(verwaltunsContext.Kurs.Where(s => s.KURSKEY == teilnehmerWebtest.KURSKEY).SelectMany(a => a.STUDGANGKEYNavigation.TemplatePruefungskriteria).Where(a => a.Kriterium == (int)PruefungsKriteriumID.MindestNoteLeistung).Select(s => s.KriteriumWert).FirstOrDefault(), out kriterium))
                {
                    kriterium = -1;
                }

                studiumData.VoterId = voter.VoterID;
                studiumData.EingangDat = DateTime.Now;
                studiumData.ZurueckDat = DateTime.Now;
                studiumData.KorrekturDat = DateTime.Now;

                // A result stored with no attempt count becomes attempt 1.
                studiumData.Versuch = (studiumData.Versuch ?? 0) + 1;

                // The percentage uses integer division. 7 of 10 points give 70, and 2 of 3 give 66
                // because the fraction is truncated before conversion.
                studiumData.StudiumLZ.Bewertung = ValueTextConverter.GetErgebnisFromPunkte(100 * await GetWebtestPunkte(teilnehmerWebtest) / GetWebtestMaxPunkte(teilnehmerWebtest)); ;
                // The converted grade must reach the parsed criterion, or 5 when there is none.
                studiumData.StudiumLZ.Bestanden = kriterium != -1 ? studiumData.StudiumLZ.Bewertung >= kriterium : studiumData.StudiumLZ.Bewertung >= 5;
                studiumData.StudiumLZ.Teilnahme = true;

                // The grade is saved before the follow-on goals are handled, so an exception in
                // the block below, which is discarded, does not undo it.
                await verwaltunsContext.SaveChangesAsync(null, default, "Online-Campus");

                if (studiumData.StudiumLZ.Bestanden ?? false)
                {
                    try
                    {
                        // The follow-on goals are the achievement links on the template behind
                        // this course exam result.
                        var folgeziele = await verwaltunsContext.StudiumLZs.Where(sz => sz.STUDID == teilnehmerWebtest.STUDID && sz.Kurskey == teilnehmerWebtest.KURSKEY && sz.ID == teilnehmerWebtest.StudiumLZId).SelectMany(sz => sz.KRLZ.LZDetail.templ_LZDetail.templ_LZDetail_AchievementIDTemplateLZDetailBaseNavigations).ToListAsync();

                        folgeziele.ForEach(folgeziel =>
                        {
                            // For each link, the student's course exam result in the same course
                            // whose detail matches the link target is marked passed. A link with
                            // no such result is skipped.
                            var studiumDataFolgeziel = verwaltunsContext.StudiumLZs.Where(sz => sz.STUDID == teilnehmerWebtest.STUDID && sz.Kurskey == teilnehmerWebtest.KURSKEY).FirstOrDefault(s => s.KRLZ.LZDetail.templ_LZDetailID == folgeziel.IDLeadsToAchieveLZDetail);
                            if (studiumDataFolgeziel != null)
                            {
                                studiumDataFolgeziel.Bestanden = true;
                            }
                        });

                        await verwaltunsContext.SaveChangesAsync(null, default, "Online-Campus");
                    }
                    catch
                    {
                    }
                }
            }

            if(teilnehmerWebtest.ModulLZDetailId.HasValue)
            {
                using A1VerwaltungContext verwaltunsContext = a1VerwaltungContextFactory.CreateDbContext();
                var studiumLZModule = await verwaltunsContext.StudiumLZModules.Where(s => s.STUDID == teilnehmerWebtest.STUDID && s.KURSKEY == teilnehmerWebtest.KURSKEY && s.ModulLZDetailID == teilnehmerWebtest.ModulLZDetailId).Include(s => s.StudiumLZModuleVersuches).SingleOrDefaultAsync();
                // 0 when no course row matches, which selects the percentage branch.
                var notenschluessel = verwaltunsContext.Kurs.Where(s => s.KURSKEY == teilnehmerWebtest.KURSKEY).Select(s => s.STUDGANGKEYNavigation.Notenschluessel ?? 1).FirstOrDefault();

                int newValue;
                bool bestanden;
                if (notenschluessel == 1)
                {
                    // Under scheme 1 the percentage is converted, and any result above 4 passes.
                    newValue = ValueTextConverter.GetErgebnisFromPunkte(100 * await GetWebtestPunkte(teilnehmerWebtest) / GetWebtestMaxPunkte(teilnehmerWebtest));
                    bestanden = newValue > 4;
                }
                else
                {
                    // Otherwise the raw percentage is stored and 50 passes, so 6 of 12 points give
                    // 50 and pass.
                    newValue = 100 * await GetWebtestPunkte(teilnehmerWebtest) / GetWebtestMaxPunkte(teilnehmerWebtest);
                    bestanden = newValue >= 50;
                }
                studiumLZModule.VoterID = voter.VoterID;
                studiumLZModule.Bestanden = bestanden;

                // The first grading fills in the module record itself. Later gradings leave its
                // Bewertung unchanged and write the new value into the attempt with the highest
                // number.
                if (studiumLZModule.Bewertung == null)
                {
                    studiumLZModule.Bewertung = newValue;
                    studiumLZModule.Teilnahme = true;
                    studiumLZModule.EingangDatum = DateTime.Now;
                    studiumLZModule.ZurueckDatum = DateTime.Now;
                    studiumLZModule.KorrekturDatum = DateTime.Now;
                }
                else
                {
                    var old = studiumLZModule.StudiumLZModuleVersuches.OrderByDescending(s => s.Versuch).FirstOrDefault();
                    if (old != null)
                    {
                        old.Note = newValue;
                    }
                }

                // A fail opens the next attempt, numbered as the count of graded attempts plus 2.
                // With none graded it is 2; once attempt 2 has a note, another fail opens 3. The
                // next save writes its note into this new attempt through the else branch above.
                if (studiumLZModule.Bestanden == false)
                {
                    var newVersuch = new StudiumLZModuleVersuche()
                    {
                        DatumEintrag = DateTime.Today,
                        KURSKEY = studiumLZModule.KURSKEY,
                        ModulLZDetailID = studiumLZModule.ModulLZDetailID,
                        STUDID = studiumLZModule.STUDID,
                        Versuch = studiumLZModule.StudiumLZModuleVersuches.Count(v => v.Note.HasValue) + 2,
                        StudiumLZModule = studiumLZModule
                    };
                    studiumLZModule.Versuch = newVersuch.Versuch;
                    studiumLZModule.StudiumLZModuleVersuches.Add(newVersuch);
                }

                await verwaltunsContext.SaveChangesAsync(null, default, "Online-Campus");
            }

            return voter.VoterID;
        }

        /// <summary>
        /// Saves the answers without grading and returns the voter id; it may be called repeatedly
        /// for the same voter.
        /// </summary>
        public async Task<int?> SaveTeilnehmerMCPruefung(TeilnehmerWebtestViewModel teilnehmerWebtest)
        {
            using A1NSurveyContext surveyContext = nSurveyContextFactory.CreateDbContext();

            vts_tbVoter voter = null;
            if(teilnehmerWebtest.VoterId.HasValue)
            {
                // SingleOrDefault throws on duplicate ids; an id with no row falls through to a
                // new voter.
                voter = surveyContext.vts_tbVoter.Where(s => s.VoterID == teilnehmerWebtest.VoterId).SingleOrDefault();
            }

            if (voter == null)
            {
                voter = new vts_tbVoter
                {
                    vts_tbVoterAnswers = new List<vts_tbVoterAnswers>(),
                    VoteDate = DateTime.Now,
                    StartDate = DateTime.Now,

                    STUDID = teilnehmerWebtest.STUDID,
                    KURSKEY = teilnehmerWebtest.KURSKEY,

                    Bemerkung = teilnehmerWebtest.Bemerkung,

                    Validated = true,
                };

                surveyContext.vts_tbVoter.Add(voter);
            }

            // The delete runs directly in the database before SaveChanges, so a repeated save
            // replaces the voter's earlier answers instead of adding to them.
            await surveyContext.vts_tbVoterAnswers.Where(s=>s.VoterID == voter.VoterID).ExecuteDeleteAsync();

            foreach (var frage in teilnehmerWebtest.Fragen)
            {
                foreach (var antwort in frage.Antworten)
                {
                    voter.vts_tbVoterAnswers.Add(new vts_tbVoterAnswers()
                    {
                        AnswerID = antwort.AntwortId,
                        SectionNumber = frage.Ranking ?? 0,
                        AnswerText = antwort.AntwortChecked ? "1" : "0"
                    }); ;
                }
            }


            await surveyContext.SaveChangesAsync();

            if (teilnehmerWebtest.ModulLZDetailId.HasValue)
            {
                using A1VerwaltungContext verwaltunsContext = a1VerwaltungContextFactory.CreateDbContext();
                var studiumLZModule = await verwaltunsContext.StudiumLZModules.Where(s => s.STUDID == teilnehmerWebtest.STUDID && s.KURSKEY == teilnehmerWebtest.KURSKEY && s.ModulLZDetailID == teilnehmerWebtest.ModulLZDetailId).Include(s => s.StudentSeminar).SingleOrDefaultAsync();

                if (studiumLZModule != null)
                {
                    studiumLZModule.VoterID = voter.VoterID;

                    // An autosave only links the voter. Participation, submission dates,
                    // submission type "o" and the seminar attendance flag are set only on a final
                    // save.
                    if (!teilnehmerWebtest.IsAutoSave)
                    {
                        studiumLZModule.Teilnahme = true;
                        studiumLZModule.EingangDatum = DateTime.Now;
                        studiumLZModule.EinreichungDatum = DateTime.Now;
                        studiumLZModule.EinrechungTypID = "o";

                        studiumLZModule.StudentSeminar.teilgenommen = true;
                    }
                    await verwaltunsContext.SaveChangesAsync(null, default, "Online-Campus");
                }
            }

            return voter.VoterID;
        }


        private async Task<int> GetWebtestPunkte(TeilnehmerWebtestViewModel teilnehmerWebtest)
        {
            // The synchronous computation runs on a thread-pool thread.
            return await Task.Run(() =>
            {
                HashSet<int> fragen = teilnehmerWebtest.Fragen.SelectMany(a => a.Antworten.Select(t => t.AntwortId)).ToHashSet();
                // Only ticked options of questions that have a Ranking are counted; this does not
                // check whether a ticked option matches the reference answer.
                HashSet<int> antworten = teilnehmerWebtest.Fragen.Where(s => s.Ranking != null).SelectMany(a => a.Antworten.Where(s => s.AntwortChecked).Select(t => t.AntwortId)).ToHashSet();

                if ((teilnehmerWebtest.BewertungsSchema) == 2)
                {
                    // Scheme 2 gives one point for each ranked question whose options are all
                    // ticked.
                    return teilnehmerWebtest.Fragen.Where(s => s.Ranking != null).Count(s => s.Antworten.All(a => a.AntwortChecked));
                }

                // antworten is a subset of fragen, so this equals the number of ticked options: 3
                // ticks across two ranked questions give 3.
                return antworten.Intersect(fragen).Count();
            });
        }

        private int GetWebtestMaxPunkte(TeilnehmerWebtestViewModel teilnehmerWebtest)
        {
            HashSet<int> fragen = teilnehmerWebtest.Fragen.SelectMany(a => a.Antworten.Select(t => t.AntwortId)).ToHashSet();

            // Under scheme 2 the maximum is the count of all questions, ranked or not, so 3
            // questions give 3. Any other scheme, including null, uses the distinct option ids, so
            // 3 questions with 4 options each give 12.
            if ((teilnehmerWebtest.BewertungsSchema ?? 0) == 2)
            {
                return teilnehmerWebtest.Fragen.Count;
            }

            return fragen.Count();
        }
    }
}
