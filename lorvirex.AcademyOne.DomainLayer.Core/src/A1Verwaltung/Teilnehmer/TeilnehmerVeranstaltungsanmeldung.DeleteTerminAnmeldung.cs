/*
 * Cancels a participant's registration for one seminar unit. Units with form ID 3 are passed on to
 * the exam deregistration, and for all others the code decides whether the event is still
 * bookable. If it is, the current StudentSeminar registration is removed, optionally together with
 * a reference unit's registration and its StudiumSem, plus an unpaid fee. If not, the StudiumSem
 * is only marked as cancelled. Both paths save through a protocol context and can send the
 * TNCampusSeminarAbmeldung action mail.
 */
using lorvirex.AcademyOne.Models.Core.Repositories;
using lorvirex.AcademyOne.Models.Core.Verwaltung;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Primitives;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Aktionen;
using lorvirex.AcademyOne.Models.Core.Protokoll;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Teilnehmer
{
    public partial class TeilnehmerVeranstaltungsanmeldung
    {
        public async Task<bool> DeleteTerminAnmeldung(int studid, string kurskey, int seminarEinheitId, bool useReferenzSeminarEinheit, string sachbearbeiter, bool sendAutoMail = false, bool forceDelete = false)
        {
            using var a1VerwaltungContext = a1VerwaltungContextFactory.CreateDbContext();

            // SingleOrDefaultAsync yields null for an unknown unit ID. The price comes from the
            // seminar template.
            var veranstaltungInfos = await a1VerwaltungContext.SeminarEinheits.Where(s => s.SemEinheitID == seminarEinheitId)
                .Select(veranstaltung => new
                {
                    veranstaltung.SeminarTitel,
                    veranstaltung.SeminarFormID,
                    veranstaltung.IDSeminarTemplate,
                    veranstaltung.SeminarEinheitReferenzId,
                    veranstaltung.IDSeminarTemplateNavigation.Preis

                }).SingleOrDefaultAsync();

            var _ = veranstaltungInfos.SeminarTitel;
            if (veranstaltungInfos.SeminarFormID == 3)
            {
                // A new TeilnehmerPrüfungsanmeldung is built from this class's repository,
                // factories and notification service, and its result is returned directly, so
                // nothing else here runs for that form.
                var teilnehmerPruefungsAnmeldung = new TeilnehmerPrüfungsanmeldung(verwaltungRepository, a1VerwaltungContextFactory, a1ProtokollContextFactory, teilnehmerNotification);
                return await teilnehmerPruefungsAnmeldung.DeletePruefungsAnmeldung(studid, kurskey, null, seminarEinheitId, false, false, sachbearbeiter);
            }

            // Form IDs 6 and 7, or forceDelete, count as bookable without further checks. The ||
            // chain awaits IsVeranstaltungBuchbar only when none of those hold.
            var veranstaltungBuchbar = (veranstaltungInfos.SeminarFormID == 7 || veranstaltungInfos.SeminarFormID == 6) || forceDelete || (await IsVeranstaltungBuchbar(kurskey, veranstaltungInfos.IDSeminarTemplate));

            // Exactly one current (Aktuell) registration must exist, or SingleAsync throws. Its
            // first StudiumSem that is not cancelled is then looked up again by ID in the same
            // context.
            var studentSeminar = await a1VerwaltungContext.StudentSeminars.Include(s => s.StudiumSems).Where(s => s.STUDID == studid
                && s.KURSKEY == kurskey && s.SeminarEinheit == seminarEinheitId && s.Aktuell == true).SingleAsync();
            var studiumSem = studentSeminar.StudiumSems.Where(s => !s.abgesagt.GetValueOrDefault()).FirstOrDefault();
            var studiumSemReal = a1VerwaltungContext.StudiumSems.Where(s => s.ID == studiumSem.ID).Single();

            if (veranstaltungBuchbar)
            {
                // In the bookable case the StudiumSem row is kept but reset to neither confirmed
                // nor cancelled, while the registration itself is removed.
                studiumSemReal.bestaetigt = false;
                studiumSemReal.abgesagt = false;

                // The registration is fetched again by ID, and if it is not found the method
                // returns false without saving.
                var studentSeminarSingle = await a1VerwaltungContext.StudentSeminars.Where(s => s.ID == studentSeminar.ID).SingleOrDefaultAsync();

                if (studentSeminarSingle != null)
                {
                    a1VerwaltungContext.StudentSeminars.Remove(studentSeminarSingle);

                    // The reference unit's registration is removed only when requested and when
                    // the unit has a reference. Its StudiumSem goes too when that entry is not
                    // cancelled and its registration is confirmed.
                    if (useReferenzSeminarEinheit && veranstaltungInfos.SeminarEinheitReferenzId.HasValue)
                    {
                        var studentRefSeminar = a1VerwaltungContext.StudentSeminars
                            .Single(s => s.STUDID == studid && s.KURSKEY == kurskey && s.SeminarEinheit == veranstaltungInfos.SeminarEinheitReferenzId.Value && s.Aktuell == true);

                        if (studentRefSeminar != null)
                        {
                            a1VerwaltungContext.StudentSeminars.Remove(studentRefSeminar);

                            var studiumSemRef = await a1VerwaltungContext.StudiumSems.Where(s => s.STUDID == studid &&
                            s.KURSKEY == kurskey && s.StudentSeminarID.HasValue &&
                            s.abgesagt != true && s.StudentSeminar.bestaetigt == true && s.StudentSeminarID == studentRefSeminar.ID).FirstOrDefaultAsync();

                            if (studiumSemRef != null)
                            {
                                a1VerwaltungContext.StudiumSems.Remove(studiumSemRef);
                            }
                        }
                    }

                    // A fee entry is removed only for priced events with the setting on, and only
                    // while nothing has been paid (BetragIST null or 0). A partly or fully paid
                    // entry stays.
                    if (verwaltungRepository.Settings.UseKostenpflichtigeVeranstaltungen)
                    {
                        if (veranstaltungInfos.Preis.HasValue && veranstaltungInfos.Preis > 0)
                        {
                            var zahlung = await a1VerwaltungContext.Zahlungs.Where(s => s.StudentSeminarID == studentSeminar.ID).FirstOrDefaultAsync();
                            if (zahlung != null)
                            {
                                if (zahlung.BetragIST == 0 || !zahlung.BetragIST.HasValue)
                                {
                                    a1VerwaltungContext.Zahlungs.Remove(zahlung);
                                }
                            }
                        }
                    }
                }
                else
                {
                    return false;
                }

                // Every removal and flag change of this branch is written by this one save, with
                // the sachbearbeiter recorded through a protocol context.
                await a1VerwaltungContext.SaveChangesAsync(a1ProtokollContextFactory.CreateDbContext(), A1VerwaltungContext.ProtokollTyp.None, sachbearbeiter);

                if (sendAutoMail)
                {
                    var parameter = new Dictionary<string, string>();
                    // The seminar unit ID is the only parameter handed to the action mail.
                    parameter.Add("seminareinheitid", seminarEinheitId.ToString());
                    teilnehmerNotification.SendStudentAktionByUniqueName(studid, kurskey, "TNCampusSeminarAbmeldung", null, null, null, parameter);
                }

                return true;
            }
            else
            {
                // When the event is no longer bookable, the registration stays and the StudiumSem
                // is marked cancelled and unconfirmed instead. This path also returns true.
                studiumSemReal.abgesagt = true;
                studiumSemReal.bestaetigt = false;

                await a1VerwaltungContext.SaveChangesAsync(a1ProtokollContextFactory.CreateDbContext(), A1VerwaltungContext.ProtokollTyp.None, sachbearbeiter);
                if (sendAutoMail)
                {
                    var parameter = new Dictionary<string, string>();
                    parameter.Add("seminareinheitid", seminarEinheitId.ToString());
                    teilnehmerNotification.SendStudentAktionByUniqueName(studid, kurskey, "TNCampusSeminarAbmeldung", null, null, null, parameter);
                }


                return true;
            }
        }
    }
}
