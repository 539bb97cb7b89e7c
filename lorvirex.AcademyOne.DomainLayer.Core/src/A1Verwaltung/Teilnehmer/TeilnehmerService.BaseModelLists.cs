/*
 * Builds view-model lists for course participants from the A1 administration context.
 * BuildKursBaseModelListAsync loads the courses with the given id, then each course's enrolments
 * and their students, and fills status and absence counts from a BelegungsmanagementService
 * evaluation. BuildTeilnehmerModulBaseModelListAsync loads the enrolments for a course key, keeps
 * only those whose student has the given id, and adds one row per planned session, with module,
 * group hour and attendance values from a KursplanungService. Each method opens one context per
 * call and runs its queries one after another inside the loops.
 */
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Teilnehmer;
using lorvirex.AcademyOne.Models.Core.Verwaltung;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Teilnehmer
{
    public partial class TeilnehmerService
    {
        public async Task<List<KursBaseViewModel>> BuildKursBaseModelListAsync(Guid kid)
        {
            var retVal = new List<KursBaseViewModel>();

            // Every query below runs on this one context, which is disposed when the block ends,
            // so the result lists must be fully built before leaving it.
            using (var context = await A1VerwaltungContext.Instance())
            {
                var mgmt = new BelegungsmanagementService();

                var kurse = await context.A1Kurs.Where(y => y.KursId == kid).ToListAsync();

                foreach (var kurs in kurse)
                {
                    var kbm = new KursBaseViewModel();
                    kbm.Kurs = kurs;

                    // Enrolments are matched by the course's KursNr against KurnKey, not by the id
                    // passed in.
                    var belegungsliste = await context.A1Kursbelegung.Where(y => y.KurnKey == kurs.KursNr).ToListAsync();

                    // The running number restarts at 1 for each course, so its third enrolment
                    // gets Nummer 3.
                    var nr = 1;

                    foreach (var item in belegungsliste)
                    {
                        var model = new StudentBaseViewModel();

                        // The student is found by the enrolment's CRM guid; if none matches,
                        // student is null and reading StudId below throws.
                        var student = await context.A1Student.SingleOrDefaultAsync(y => y.CrmGuid == item.A1KundenId);

                        model.Belegung = item;

                        var mgmtModell = await mgmt.GetNewBelegungsAuswertungAsync(student.StudId, item.KurnKey);

                        model.Status = mgmtModell.Status;
                        model.FehltagGesamt = mgmtModell.FehltageGesamt;
                        model.FehltagUnentschuldigt = mgmtModell.FehltageUnentschuldigt;
                        model.FehltagEntschuldigt = mgmtModell.FehltageEntschuldigt;
                        model.UnbegruendeteFehltage = mgmtModell.UnbegruendeteFehltage;

                        model.Nummer = nr;

                        kbm.Belegungsliste.Add(model);

                        nr += 1;
                    }

                    retVal.Add(kbm);
                }
            }
            return retVal;
        }

        public async Task<List<TeilnehmerModulBaseViewModel>> BuildTeilnehmerModulBaseModelListAsync(int studid, string kurskey)
        {
            var retVal = new List<TeilnehmerModulBaseViewModel>();

            using (var context = await A1VerwaltungContext.Instance())
            {
                var belegungen = await context.A1Kursbelegung.Where(y => y.KurnKey == kurskey).ToListAsync();

                var service = new KursplanungService();

                foreach (var belegung in belegungen)
                {
                    var student = await context.A1Student.SingleOrDefaultAsync(y => y.CrmGuid == belegung.A1KundenId);

                    // The students of all enrolments are fetched, but only the one matching studid
                    // produces rows; several enrolments of that student for the same key add the
                    // whole planning set again each time.
                    if(student.StudId == studid)
                    {
                        var planungen = await context.A1Kursplanung.Where(y => y.KL_Key == kurskey).ToListAsync();
                        
                        foreach (var planung in planungen)
                        {
                            var model = new TeilnehmerModulBaseViewModel();

                            var mid = await context.A1Modul.SingleOrDefaultAsync(y => y.ModulId == planung.ModulId);
                            // The group hour is matched by the planning's CrmId against GUID; mid
                            // and gst are used below without a null check.
                            var gst = await context.A1PlanungGUID.SingleOrDefaultAsync(y => y.GUID == planung.CrmId);

                            model.Student = student;
                            model.Modul = mid;
                            model.Gruppenstunde = gst;
                            // Nummer is taken from the planning itself rather than from a counter.
                            model.Nummer = planung.KLP_Nummer;

                            var status = await service.GetTeilnehmerStatusAsync(student.StudId, mid.ModulId);

                            model.Status = status;

                            // The five attendance values each come from a separate awaited call
                            // keyed by student id and group-hour GUID.
                            model.AnwesendBewertung = await service.GetAnwesendBewertungAsync(student.StudId, gst.GUID);
                            model.FehltageGenehmigt = await service.GetFehltageGenehmigtAsync(student.StudId, gst.GUID);
                            model.FehltageUnentschuldigt = await service.GetFehltageUnentschuldigtAsync(student.StudId, gst.GUID);
                            model.VerspaetetBewertung = await service.IsVerspaetBewertungAsync(student.StudId, gst.GUID);
                            model.NichtTeilgenommen = await service.IsNichtteilgenommenAsync(student.StudId, gst.GUID);

                            retVal.Add(model);
                        }
                    }
                }


            }

            return retVal;
        }
    }
}
