/*
 * Removes one student's enrolment in one course. Nine deletion helpers run concurrently, and only
 * if all of them report success are the course's module rows and the enrolment row itself removed.
 * When the caller asks for it and this is the student's only enrolment, the student's bank
 * details, contact data, qualifications, person records and addresses are deleted first.
 */
using lorvirex.AcademyOne.Models.Core.Verwaltung;
using Microsoft.EntityFrameworkCore;
namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Teilnehmer;
public partial class TeilnehmerService
{

    /// <summary>
    /// Returns false if a helper reports failure, if no enrolment row matches in the
    /// student-removal branch, or if a database call inside the try block throws.
    /// </summary>
    public async Task<bool> DeleteStudentKurs(int studid, string kurskey, bool deleteStudent = false)
    {
        using var ctx = a1VerwaltungContextFactory.CreateDbContext();
        var bemerkungen = DeleteBemerkungen(studid, kurskey);
        var studienverlauf = DeleteStudienverlauf(studid, kurskey);
        var seminarverlauf = DeleteSeminarverlauf(studid, kurskey);
        var lernzielverlauf = DeleteLernzielverlauf(studid, kurskey);
        var deleteZahlungen = DeleteZahlungen(studid, kurskey);
        var deleteDokumente = DeleteDokumente(studid, kurskey);
        var deleteTnVerlauf = DeleteTNVerlauf(studid, kurskey);
        var deleteAbschlussdokumente = DeleteAbschlussdokumente(studid, kurskey);
        var deleteVertragsInfos = DeleteVertragInfos(studid, kurskey);

        // This await is outside the try block, so an exception from any helper propagates to the
        // caller instead of turning into false.
        await Task.WhenAll(bemerkungen, studienverlauf, seminarverlauf, lernzielverlauf, deleteZahlungen, deleteDokumente, deleteTnVerlauf, deleteAbschlussdokumente, deleteVertragsInfos);

        // After Task.WhenAll, reading Result does not block.
        if (bemerkungen.Result
            && studienverlauf.Result
            && seminarverlauf.Result
            && lernzielverlauf.Result
            && deleteZahlungen.Result
            && deleteDokumente.Result
            && deleteTnVerlauf.Result
            && deleteAbschlussdokumente.Result
            && deleteVertragsInfos.Result)
        {
            try
            {
                // Counts the student's enrolments across all courses before anything is deleted.
                // For example, a count of 1 means this course is the student's only one, while 2
                // leaves the person data in place.
                var anzahl = ctx.StudentKurs
                    .Count(s => s.STUDID == studid);

                // ExecuteDeleteAsync runs in the database at once, so rows removed here stay
                // removed even if a later step fails or returns false.
                await ctx.TeilnehmerModules.Where(s => s.STUDID == studid && s.KURSKEY == kurskey).ExecuteDeleteAsync();

                if (anzahl == 1 && deleteStudent)
                {
                    var tnInfo = ctx.StudentKurs
                        .Where(s => s.STUDID == studid && s.KURSKEY == kurskey)
                        .Select(s => new
                        {
                            Bankverbindung = s.aktBank,
                            PID = s.STUD.PID,
                            KontaktIds = s.STUD.PIDNavigation.Kontaktdatens.Select(s => s.ID).ToList(),
                            AdressIds = s.STUD.Adresses.Select(s => s.AID).ToList(),
                            AdressPids = s.STUD.Adresses.Select(s => s.PID).ToList(),
                            AdressKontaktIds = s.STUD.Adresses.SelectMany(s => s.PIDNavigation.Kontaktdatens.Select(x => x.ID)).ToList()
                        }).FirstOrDefault();

                    // The module rows are already gone when this returns false.
                    if (tnInfo is null)
                        return false;

                    if (tnInfo.Bankverbindung is not null)
                        await ctx.Bankverbindungs.Where(s => s.BVID == tnInfo.Bankverbindung.Value).ExecuteDeleteAsync();

                    if (tnInfo.KontaktIds.Any() || tnInfo.AdressKontaktIds.Any())
                    {
                        // Merges the person's and the addresses' contact IDs, so [5,7] and [7,9]
                        // become {5,7,9}.
                        var kontaktIds = tnInfo.KontaktIds.Concat(tnInfo.AdressKontaktIds).Distinct().ToHashSet();
                        await ctx.Kontaktdatens.Where(s => kontaktIds.Contains(s.ID)).ExecuteDeleteAsync();
                    }

                    if (tnInfo.PID is not null || tnInfo.AdressPids.Any())
                    {
                        // Null address PIDs are dropped, then the student's own PID is added, and
                        // their qualifications are removed before the people themselves.
                        var pids = tnInfo.AdressPids.Where(s => s is not null).Cast<int>().ToHashSet();
                        if (tnInfo.PID is not null)
                            pids.Add(tnInfo.PID.Value);

                        await ctx.PersonQualifikations.Where(s => s.PID != null && pids.Contains(s.PID.Value)).ExecuteDeleteAsync();
                        await ctx.People.Where(s => pids.Contains(s.PID)).ExecuteDeleteAsync();
                    }

                    if (tnInfo.AdressIds.Any())
                    {
                        var adressIds = tnInfo.AdressIds.Distinct().ToHashSet();
                        await ctx.Adresses.Where(s => adressIds.Contains(s.AID)).ExecuteDeleteAsync();
                    }


                    // The enrolment row goes last, after the data reached through it has been
                    // read.
                    await ctx.StudentKurs
                        .Where(s => s.STUDID == studid && s.KURSKEY == kurskey)
                        .ExecuteDeleteAsync();

                    return true;
                }
                else
                {
                    // Either other enrolments remain or deleteStudent is false, so only this
                    // enrolment is removed and the person data is kept.
                    await ctx.StudentKurs
                        .Where(s => s.STUDID == studid && s.KURSKEY == kurskey)
                        .ExecuteDeleteAsync();

                    return true;
                }
            }
            catch
            {
                return false;
            }
        }

        return false;
    }
}
