/*
 * Deletes a participant's records for one course, matched by studid and kurskey, across several
 * groups of tables, and records quiz answers in the NSurvey database. Each private Delete helper
 * opens its own context and sends its DELETE statements straight to the database through
 * ExecuteDeleteAsync, without loading or tracking entities. No transaction is opened here, so if
 * one statement fails, the earlier deletes stay applied and the helper returns false. The two
 * public methods build vts_tbVoter rows with one vts_tbVoterAnswers child per answer and save them
 * in a single SaveChangesAsync call.
 */
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Teilnehmer;
using lorvirex.AcademyOne.Models.Core.Verwaltung;
using lorvirex.AcademyOne.NSurvey.Model;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Teilnehmer;

public partial class TeilnehmerService
{
    /// <summary>
    /// Removes the StudiumLHs and StudiumLHModuls rows for the given participant and course, one
    /// set-based DELETE per table.
    /// </summary>
    private async Task<bool> DeleteStudienverlauf(int studid, string kurskey)
    {
        try
        {
            // A new context per helper keeps each group of deletes separate from the others, and
            // the using block disposes it before the result is returned.
            using (var context = this.a1VerwaltungContextFactory.CreateDbContext())
            {
                await context.StudiumLHs.Where(s => s.STUDID == studid && s.KURSKEY == kurskey)
                    .ExecuteDeleteAsync();

                await context.StudiumLHModuls.Where(s => s.STUDID == studid && s.KURSKEY == kurskey).ExecuteDeleteAsync();

                return true;
            }
        }
        catch
        {
            // Every exception is caught and turned into false, so callers learn only that the step
            // failed, not why or after which statement.
            return false;
        }
    }

    private async Task<bool> DeleteSeminarverlauf(int studid, string kurskey)
    {
        try
        {
            using (var context = this.a1VerwaltungContextFactory.CreateDbContext())
            {
                // The filter goes through the StudentSeminar navigation, which becomes a join in
                // SQL. These workshop rows must therefore be deleted before the StudentSeminars
                // rows below, or the join would no longer match them.
                await context.TeilnehmerWorkshops.Where(s => s.StudentSeminar.STUDID == studid && s.StudentSeminar.KURSKEY == kurskey)
                    .ExecuteDeleteAsync();

                await context.StudentSeminars.Where(s => s.STUDID == studid && s.KURSKEY == kurskey)
                    .ExecuteDeleteAsync();

                // StudiumSems is filtered by its own STUDID and KURSKEY columns, so its place
                // after the seminar deletes does not affect which rows it matches.
                await context.StudiumSems.Where(s => s.STUDID == studid && s.KURSKEY == kurskey).ExecuteDeleteAsync();

                return true;
            }
        }
        catch
        {
            return false;
        }
    }

    private async Task<bool> DeleteLernzielverlauf(int studid, string kurskey)
    {
        try
        {
            using (var context = this.a1VerwaltungContextFactory.CreateDbContext())
            {
                // These three detail tables are matched through the StudiumLZ navigation, so they
                // must be deleted before StudiumLZs. Note that the column here is Kurskey, not
                // KURSKEY.
                await context.StudiumLZData.Where(s => s.StudiumLZ.STUDID == studid && s.StudiumLZ.Kurskey == kurskey)
                    .ExecuteDeleteAsync();

                await context.StudiumLZSemEinheits.Where(s => s.StudiumLZ.STUDID == studid && s.StudiumLZ.Kurskey == kurskey)
                    .ExecuteDeleteAsync();

                await context.StudiumLZThemas.Where(s => s.StudiumLZ.STUDID == studid && s.StudiumLZ.Kurskey == kurskey)
                    .ExecuteDeleteAsync();

                // This is the parent table for the three deletes above. It runs only after their
                // join-based filters have already removed the matching detail rows.
                await context.StudiumLZs.Where(s => s.STUDID == studid && s.Kurskey == kurskey).ExecuteDeleteAsync();


                // The module attempt and module tables filter on their own STUDID and KURSKEY
                // columns, so they do not depend on the StudiumLZ rows deleted just before.
                await context.StudiumLZModuleVersuches.Where(s => s.STUDID == studid && s.KURSKEY == kurskey)
                    .ExecuteDeleteAsync();

                await context.StudiumLZModules.Where(s => s.STUDID == studid && s.KURSKEY == kurskey).ExecuteDeleteAsync();

                return true;
            }
        }
        catch
        {
            return false;
        }
    }

    private async Task<bool> DeleteZahlungen(int studid, string kurskey)
    {
        try
        {
            using (var context = this.a1VerwaltungContextFactory.CreateDbContext())
            {
                // ZahlungRLs, TeilZahlungens, Kontobewegungens and ZahlungBemerkungens all reach
                // STUDID and KURSKEY through a payment navigation. Each of them must run before
                // the Zahlungs delete, or the join would find nothing.
                await context.ZahlungRLs.Where(s => s.Zahlung.STUDID == studid && s.Zahlung.KURSKEY == kurskey)
                    .ExecuteDeleteAsync();
                await context.TeilZahlungens.Where(s => s.Zahlungs.STUDID == studid && s.Zahlungs.KURSKEY == kurskey)
                    .ExecuteDeleteAsync();
                await context.Kontobewegungens
                    .Where(s => s.zahlungs.STUDID == studid && s.zahlungs.KURSKEY == kurskey).ExecuteDeleteAsync();

                await context.ZahlungBemerkungens.Where(s => s.Zahlung.STUDID == studid && s.Zahlung.KURSKEY == kurskey)
                    .ExecuteDeleteAsync();
                // Payment documents carry STUDID and KURSKEY directly, so their place before the
                // Zahlungs delete is not needed for matching.
                await context.ZahlungsDokumentes.Where(s => s.STUDID == studid && s.KURSKEY == kurskey)
                    .ExecuteDeleteAsync();
                // The payment rows themselves are deleted last, after every table that is filtered
                // through them.
                await context.Zahlungs.Where(s => s.STUDID == studid && s.KURSKEY == kurskey).ExecuteDeleteAsync();


                return true;
            }
        }
        catch
        {
            return false;
        }
    }

    private async Task<bool> DeleteDokumente(int studid, string kurskey)
    {
        try
        {
            using (var context = this.a1VerwaltungContextFactory.CreateDbContext())
            {
                // Only StudiumDokumentes is cleared here. This helper has a single statement, so
                // it either deletes the rows or returns false.
                await context.StudiumDokumentes.Where(s => s.STUDID == studid && s.KURSKEY == kurskey)
                    .ExecuteDeleteAsync();

                return true;
            }
        }
        catch
        {
            return false;
        }
    }


    private async Task<bool> DeleteTNVerlauf(int studid, string kurskey)
    {
        try
        {
            using (var context = this.a1VerwaltungContextFactory.CreateDbContext())
            {
                // Each of the five participant-history tables is filtered on its own columns, so
                // their relative order does not change which rows match. StudentAktionens spells
                // the columns Studid and Kurskey.
                await context.TeilnehmerDokumentes.Where(s => s.STUDID == studid && s.KURSKEY == kurskey)
                    .ExecuteDeleteAsync();

                await context.TeilnehmerAnschreibens.Where(s => s.STUDID == studid && s.KURSKEY == kurskey)
                    .ExecuteDeleteAsync();

                await context.StatusVerlaufs.Where(s => s.STUDID == studid && s.KURSKEY == kurskey)
                    .ExecuteDeleteAsync();

                await context.Urlaubssemesters.Where(s => s.STUDID == studid && s.KURSKEY == kurskey)
                    .ExecuteDeleteAsync();

                await context.StudentAktionens.Where(s => s.Studid == studid && s.Kurskey == kurskey)
                    .ExecuteDeleteAsync();

                return true;
            }
        }
        catch
        {
            return false;
        }
    }

    private async Task<bool> DeleteVertragInfos(int studid, string kurskey)
    {
        try
        {
            using (var context = this.a1VerwaltungContextFactory.CreateDbContext())
            {
                // Fee, note and protocol rows for the participant's course are removed one after
                // another. StudentKursGebuehrs uses Kurskey where the others use KURSKEY.
                await context.StudentKursGebuehrs.Where(s => s.STUDID == studid && s.Kurskey == kurskey)
                    .ExecuteDeleteAsync();

                await context.StudentKursNotes.Where(s => s.STUDID == studid && s.KURSKEY == kurskey)
                    .ExecuteDeleteAsync();

                await context.StudentKursProtokolles.Where(s => s.STUDID == studid && s.KURSKEY == kurskey)
                    .ExecuteDeleteAsync();

                return true;
            }
        }
        catch
        {
            return false;
        }
    }

    private async Task<bool> DeleteAbschlussdokumente(int studid, string kurskey)
    {
        try
        {
            using (var context = this.a1VerwaltungContextFactory.CreateDbContext())
            {
                await context.StudentKursAbschlussDokumenteDokuments.Where(s => s.StudentKursAbschlussDokumente.STUDID == studid && s.StudentKursAbschlussDokumente.KURSKEY == kurskey)
                    .ExecuteDeleteAsync();

                await context.StudentKursAbschlussDokumenteArchivs.Where(s => s.StudentKursAbschlussDokument.STUDID == studid && s.StudentKursAbschlussDokument.KURSKEY == kurskey)
                    .ExecuteDeleteAsync();

                await context.StudentKursAbschlussDokumentes.Where(s => s.STUDID == studid && s.KURSKEY == kurskey)
                    .ExecuteDeleteAsync();

                return true;
            }
        }
        catch
        {
            return false;
        }
    }

    /// <summary>
    /// Stores practice-question answers as an upsert into one voter row, the row whose
    /// TemplateStudiengangPruefungId and ModulPruefungId are both null for that STUDID and KURSKEY.
    /// A null argument skips all work and still returns true.
    /// </summary>
    public async Task<bool> UpdateUebungsfragenErgebnisse(TeilnehmerQuizFragenViewModel teilnehmerQuiz)
    {
        using A1NSurveyContext nsurveyContext = this.nSurveyContextFactory.CreateDbContext();
        try
        {
            if (teilnehmerQuiz != null)
            {
                // The existing answers are loaded with Include so the Any and FirstOrDefault
                // checks below can see them. Without that, the collection would look empty and
                // every answer would be added as a new row.
                var voter = await nsurveyContext.vts_tbVoter.Where(s => s.STUDID == teilnehmerQuiz.STUDID && s.KURSKEY == teilnehmerQuiz.KURSKEY && s.TemplateStudiengangPruefungId == null && s.ModulPruefungId == null).Include(s => s.vts_tbVoterAnswers).FirstOrDefaultAsync();
                if (voter == null)
                {
                    // If no practice voter exists yet, one is created with start and vote dates
                    // set to now. It is only inserted when SaveChangesAsync runs.
                    voter = new vts_tbVoter
                    {
                        STUDID = teilnehmerQuiz.STUDID,
                        KURSKEY = teilnehmerQuiz.KURSKEY,
                        StartDate = DateTime.Now,
                        VoteDate = DateTime.Now,
                        Validated = true,
                    };

                    nsurveyContext.vts_tbVoter.Add(voter);
                }
                if (teilnehmerQuiz.Fragen != null)
                {
                    if (teilnehmerQuiz.Fragen.Any(s => s.Antworten != null))
                    {
                        foreach (var frage in teilnehmerQuiz.Fragen)
                        {
                            foreach (var antwort in frage.Antworten)
                            {
                                // Answers are matched by AnswerID, so each answer id keeps a
                                // single row for this voter and is overwritten on later
                                // submissions.
                                if (voter.vts_tbVoterAnswers.Any(a => a.AnswerID == antwort.AntwortId))
                                {
                                    // The checked state is stored as text, for example AntwortId 7
                                    // with IsChecked true sets that row's AnswerText to "1", and
                                    // unchecked sets it to "0".
                                    voter.vts_tbVoterAnswers.FirstOrDefault(a => a.AnswerID == antwort.AntwortId).AnswerText = antwort.IsChecked ? "1" : "0";
                                }
                                else
                                {
                                    voter.vts_tbVoterAnswers.Add(new vts_tbVoterAnswers
                                    {
                                        AnswerID = antwort.AntwortId,
                                        AnswerText = antwort.IsChecked ? "1" : "0",
                                    });
                                }
                            }
                        }
                    }
                }

                // A single save writes the new voter, if any, together with the changed and added
                // answers.
                await nsurveyContext.SaveChangesAsync();
            }

            return true;
        }
        catch
        {
            return false;

        }
    }

    /// <summary>
    /// Unlike the practice method, this one always inserts a new voter, so each submission becomes
    /// its own result row. Nothing is read back or merged with earlier attempts.
    /// </summary>
    public async Task<bool> UpdateQuizErgebnisse(TeilnehmerQuizFragenViewModel teilnehmerQuiz)
    {
        using A1NSurveyContext nsurveyContext = this.nSurveyContextFactory.CreateDbContext();

        try
        {

            // PruefungId goes into exactly one of the two exam columns. For example,
            // IsModulpruefung true with PruefungId 12 gives ModulPruefungId 12 and a null
            // TemplateStudiengangPruefungId, and false gives the reverse. Punkte takes the score
            // from QuizErgebnis.
            vts_tbVoter voter = new vts_tbVoter
            {
                STUDID = teilnehmerQuiz.STUDID,
                KURSKEY = teilnehmerQuiz.KURSKEY,
                VoteDate = DateTime.Now,
                StartDate = DateTime.Now,
                TemplateStudiengangPruefungId = teilnehmerQuiz.IsModulpruefung ? null : teilnehmerQuiz.PruefungId,
                ModulPruefungId = teilnehmerQuiz.IsModulpruefung ? teilnehmerQuiz.PruefungId : null,
                Validated = true,
                Punkte = teilnehmerQuiz.QuizErgebnis,
            };

            foreach (var frage in teilnehmerQuiz.Fragen)
            {
                // Null questions and null answers are skipped, so they create no answer rows.
                if (frage != null)
                {
                    foreach (var antwort in frage.Antworten)
                    {
                        if (antwort != null)
                        {
                            var nsurveyAntwort = new vts_tbVoterAnswers();
                            nsurveyAntwort.AnswerID = antwort.AntwortId;

                            nsurveyAntwort.AnswerText = antwort.IsChecked ? "1" : "0";

                            voter.vts_tbVoterAnswers.Add(nsurveyAntwort);
                        }

                    }
                }
            }

            // The voter is added only after all its answers are attached, so the whole graph is
            // inserted by the following SaveChangesAsync.
            nsurveyContext.vts_tbVoter.Add(voter);
            await nsurveyContext.SaveChangesAsync();
            return true;
        }
        catch
        {
            // Any failure, including a save error, is reported only as false, and nothing is
            // persisted in that case.
            return false;
        }
    }


}
