/*
 * Books a participant onto a seminar date and decides whether a seminar template may be booked for
 * a course. BuchbareTerminAnmeldung loads the date and the participant's course data, then takes
 * one of two paths. If the date is bookable (form 6 or 7, forceBuchung, or
 * IsVeranstaltungBuchbar), it creates a new registration, links or creates the study plan entry,
 * can register exams and add an exam fee or an event fee, can book the reference date, and can
 * send a mail. Otherwise it only re-confirms the registration that already exists. All changes go
 * out in one SaveChangesAsync with a new protocol context, and any exception turns into false.
 * IsVeranstaltungBuchbar runs three independent checks in parallel and ORs their results.
 */
using lorvirex.AcademyOne.Models.Core.Enums;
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
        private readonly VerwaltungRepository verwaltungRepository;
        /// <summary>
        /// Each method makes its own short-lived context from this factory and disposes it through
        /// a using declaration, so no context is shared across calls or across the parallel checks.
        /// </summary>
        private readonly IDbContextFactory<A1VerwaltungContext> a1VerwaltungContextFactory;
        /// <summary>
        /// Every save in this class makes a fresh protocol context from this factory and hands it
        /// to the SaveChangesAsync overload together with the clerk name.
        /// </summary>
        private readonly IDbContextFactory<A1_ProtokollContext> a1ProtokollContextFactory;
        /// <summary>
        /// Used only to send the automatic participant mails, which are chosen by their unique
        /// action name.
        /// </summary>
        private readonly TeilnehmerNotification teilnehmerNotification;

        /// <summary>
        /// Only stores the dependencies. No context is opened until a method runs.
        /// </summary>
        public TeilnehmerVeranstaltungsanmeldung(VerwaltungRepository repository,
            IDbContextFactory<A1VerwaltungContext> contextFactoryVerwaltung,
             IDbContextFactory<A1_ProtokollContext> contextFactoryProtokoll, TeilnehmerNotification teilnehmerNotification)
        {
            a1VerwaltungContextFactory = contextFactoryVerwaltung;
            a1ProtokollContextFactory = contextFactoryProtokoll;
            verwaltungRepository = repository;
            this.teilnehmerNotification = teilnehmerNotification;
        }

        /// <summary>
        /// onlyDokumente affects only the NurUnterlagen and bestaetigt flags and the mail choice.
        /// addPruefungsgebuehr matters only on the form 5 path with bookNachpruefungKlausur.
        /// bookReferenzSeminarEinheit matters only when useReferenzSeminarEinheit is set and the
        /// date has a reference. The method returns true only after a save has completed.
        /// </summary>
        public async Task<bool> BuchbareTerminAnmeldung(int studid, string kurskey, int seminarEinheitId, bool onlyDokumente, bool addPruefungsgebuehr, bool useReferenzSeminarEinheit, bool bookReferenzSeminarEinheit, string sachbearbeiter, bool sendAutoMail = false, bool forceBuchung = false, bool bookNachpruefungKlausur = true)
        {
            // Everything is inside this try. A missing row, a Single with several matches, a null
            // dereference and a failed save all become the same false, and the caller gets no
            // exception to tell them apart.
            try
            {
                // All entities added or changed below are tracked by this one context, so they are
                // written together by the single SaveChangesAsync in whichever branch runs.
                using var a1VerwaltungContext = a1VerwaltungContextFactory.CreateDbContext();

                // The projection reads the template's price and the reference date's template in
                // the same query. ReferenzIDSeminarTemplate stays null when the date has no
                // reference.
                var seminarEinheit = await a1VerwaltungContext.SeminarEinheits.Where(s => s.SemEinheitID == seminarEinheitId)
                    .Select(x => new
                    {
                        IDSeminarTemplate = x.IDSeminarTemplate,
                        SeminarFormID = x.SeminarFormID,
                        Preis = x.IDSeminarTemplateNavigation.Preis,
                        SeminarEinheitReferenzId = x.SeminarEinheitReferenzId,
                        ReferenzIDSeminarTemplate = x.SeminarEinheitReferenz.IDSeminarTemplate
                    }).SingleOrDefaultAsync();

                // A null Pruefungsgebuehr counts as false. PrimaerAdresse is the AID of an address
                // flagged Haupt, or else the highest AID. If no StudentKurs row exists,
                // studiengang is null, and the fee branches that read it throw and end in false.
                var studiengang = await a1VerwaltungContext.StudentKurs.Where(s => s.STUDID == studid && s.KURSKEY == kurskey).Select(x => new
                {
                    Pruefungsgebuehr = x.KURSKEYNavigation.STUDGANGKEYNavigation.Pruefungsgebuehr ?? false,
                    GebuehrPruefung = x.KURSKEYNavigation.STUDGANGKEYNavigation.GebuehrPruefung,
                    STA_Rechnung = x.STA_Rechnung,
                    Vertragbeginn = x.Vertragbeginn,
                    PrimaerAdresse = x.STUD.PIDNavigation.Adresses.Any(f => (f.Haupt ?? false) == true) ?
                    x.STUD.PIDNavigation.Adresses.Where(f => (f.Haupt ?? false) == true).Select(a => a.AID).FirstOrDefault() :
                    x.STUD.PIDNavigation.Adresses.OrderByDescending(k => k.AID).Select(a => a.AID).FirstOrDefault()
                }).SingleOrDefaultAsync();

                // seminarEinheit is dereferenced here before the null check further down, so an
                // unknown seminarEinheitId throws and the outer catch turns it into false. Forms 6
                // and 7 and forceBuchung skip the study plan check entirely.
                if ((seminarEinheit.SeminarFormID == 7 || seminarEinheit.SeminarFormID == 6) || forceBuchung || (await IsVeranstaltungBuchbar(kurskey, seminarEinheit.IDSeminarTemplate)))
                {
                    if (seminarEinheit != null)
                    {
                        // Value throws when the date has no template. This can happen only on the
                        // form 6, form 7 or forceBuchung route, because IsVeranstaltungBuchbar
                        // already returns false for a null template. The catch then returns false.
                        var semId = seminarEinheit.IDSeminarTemplate.Value;
                        // Because & binds tighter than ?:, the registration is unconfirmed only
                        // when the setting UseAnmeldungNurUnterlagen and onlyDokumente are both
                        // true. For example, setting on with onlyDokumente true gives bestaetigt
                        // false and NurUnterlagen true, and setting off gives bestaetigt true and
                        // NurUnterlagen null. DatumBestaetigt is set to today either way.
                        var studentSeminar = new StudentSeminar
                        {
                            Aktuell = true,
                            bestaetigt = verwaltungRepository.Settings.UseAnmeldungNurUnterlagen & onlyDokumente ? false : true,
                            DatumBestaetigt = System.DateTime.Today,
                            SeminarEinheit = seminarEinheitId,
                            teilgenommen = false,
                            NurUnterlagen = verwaltungRepository.Settings.UseAnmeldungNurUnterlagen ? onlyDokumente : null,
                            STUDID = studid,
                            KURSKEY = kurskey
                        };

                        // The registration is added before the plan entry is linked to it. EF then
                        // inserts it first on save and fills in the plan entry's foreign key.
                        a1VerwaltungContext.StudentSeminars.Add(studentSeminar);

                        // Only a study plan entry that is not cancelled is reused. SingleOrDefault
                        // throws if several open entries exist for the same template, and the
                        // catch returns false.
                        var studiumSem = a1VerwaltungContext.StudiumSems.Where(s => s.STUDID == studid && s.KURSKEY == kurskey && s.SeminarTemplateID == semId && (s.abgesagt ?? false) == false).SingleOrDefault();
                        // An open plan entry for the same template is reused. Its StudentSeminar
                        // is replaced by the new registration and it is marked confirmed.
                        if (studiumSem != null)
                        {
                            studiumSem.abgesagt = false;
                            studiumSem.bestaetigt = true;
                            studiumSem.StudentSeminar = studentSeminar;
                        }
                        else
                        {
                            studiumSem = new StudiumSem
                            {
                                abgesagt = false,
                                bestaetigt = true,
                                KURSKEY = kurskey,
                                SeminarTemplateID = semId,
                                STUDID = studid
                            };
                            // Adding the new plan entry through the registration's collection is
                            // enough to have it inserted, because it can be reached from the
                            // tracked registration.
                            studentSeminar.StudiumSems.Add(studiumSem);
                        }

                        // This branch runs only for form 5 dates when bookNachpruefungKlausur is
                        // true. A form 5 date with that flag false falls through to the event fee
                        // branch below.
                        if (bookNachpruefungKlausur && seminarEinheit.SeminarFormID == 5)
                        {
                            // The conditional inside the predicate treats exams without an LZ
                            // record as non-matching. Only exams of LZForm 2 for this student and
                            // course are marked as registered and tied to the new StudentSeminar.
                            a1VerwaltungContext.StudiumLZs.Include(l => l.StudiumLZSemEinheit).Where(l => l.STUDID == studid && l.Kurskey == kurskey && l.KRLZ.LZDetail.LZ != null ? l.KRLZ.LZDetail.LZ.LZForm == (int)Lernzielform.Klausur : false).ToList().ForEach(klausur =>
                            {
                                // Every matching exam is set to registered, including exams that
                                // were already registered before.
                                klausur.angemeldet = true;
                                // Each exam holds at most one StudiumLZSemEinheit link. An
                                // existing link is re-pointed to the new registration instead of
                                // adding a second one.
                                if (klausur.StudiumLZSemEinheit == null)
                                {
                                    // A new link starts with eingeladen false and points at both
                                    // the exam and the new registration.
                                    var studiumLzSemEinheit = new StudiumLZSemEinheit()
                                    {
                                        eingeladen = false,
                                        StudentSeminarNavigation = studentSeminar,
                                        StudiumLZ = klausur,
                                    };
                                    klausur.StudiumLZSemEinheit = studiumLzSemEinheit;
                                }
                                else
                                {
                                    // Re-pointing keeps the existing link row and leaves its
                                    // eingeladen flag unchanged.
                                    klausur.StudiumLZSemEinheit.StudentSeminarNavigation = studentSeminar;
                                }
                            });
                            // No exam fee is created unless addPruefungsgebuehr is set, the
                            // programme has Pruefungsgebuehr true and GebuehrPruefung has a value.
                            // Unlike the event fee, this fee is not linked to the registration.
                            if (addPruefungsgebuehr)
                            {
                                if (studiengang.Pruefungsgebuehr)
                                {
                                    if (studiengang.GebuehrPruefung != null)
                                    {
                                        // The latest GebuehrArtID 1 payment, by ZahlDatSoll with a
                                        // missing date last, serves as the
                                        // template for address, payment form and SEPA type of the
                                        // new fee.
                                        var zahlung = a1VerwaltungContext.Zahlungs.Where(z => z.STUDID == studid && z.KURSKEY == kurskey && z.GebuehrArtID == 1).OrderByDescending(t => t.ZahlDatSoll).FirstOrDefault();
                                        // The zero amounts and today's dates are only initial
                                        // values. The amount and both dates are overwritten below.
                                        var extraZahlung = new Zahlung()
                                        {
                                            BetragIST = 0,
                                            BetragSoll = 0,
                                            ZahlDatSoll = DateTime.Today,
                                            FaelligkeitDat = DateTime.Today,
                                            einganggebucht = false,
                                        };
                                        if (zahlung != null)
                                        {
                                            extraZahlung.Adresse = zahlung.Adresse;
                                            extraZahlung.GebuehrArtID = 3;
                                            // Payment form 3 always produces an invoice; otherwise
                                            // the invoice flag is copied from the template
                                            // payment.
                                            extraZahlung.Rechnung = zahlung.ZahlformID == (int)Zahlformen.Überweisung ? true : zahlung.Rechnung;
                                            extraZahlung.SepaLastschriftArt = zahlung.SepaLastschriftArt;
                                            extraZahlung.ZahlformID = zahlung.ZahlformID;
                                        }
                                        else
                                        {
                                            // Without a template payment the fee uses fixed
                                            // values: ZahlformID 3, an invoice, and the
                                            // STA_Rechnung address or else the primary address.
                                            extraZahlung.GebuehrArtID = 3;
                                            extraZahlung.ZahlformID = 3;
                                            extraZahlung.Rechnung = true;
                                            extraZahlung.Adresse = studiengang.STA_Rechnung ?? studiengang.PrimaerAdresse;
                                        }
                                        // The amount comes from the programme's GebuehrPruefung,
                                        // not from the date's template price.
                                        extraZahlung.BetragSoll = studiengang.GebuehrPruefung;
                                        // AddMonths carries the year over. Booked on 28 December,
                                        // the due date is the 15th of January of the next year.
                                        // Booked exactly on the 23rd, it is still the 1st of next
                                        // month.
                                        var naechsterMonat = DateTime.Today.AddMonths(1);
                                        // Due date is the 1st of next month, or the 15th of next
                                        // month when booked after the 23rd. Booked on the 10th of
                                        // March gives the 1st of April; booked on the 24th of
                                        // March gives the 15th of April.
                                        var faelligkeit = DateTime.Today.Day > 23 ? new DateTime(naechsterMonat.Year, naechsterMonat.Month, 15) : new DateTime(naechsterMonat.Year, naechsterMonat.Month, 1);
                                        extraZahlung.FaelligkeitDat = faelligkeit;
                                        // With UseFaelligkeiten the target payment date is today
                                        // and only FaelligkeitDat carries the due date; otherwise
                                        // both use the computed due date.
                                        extraZahlung.ZahlDatSoll = verwaltungRepository.Settings.UseFaelligkeiten ? DateTime.Today : faelligkeit;
                                        extraZahlung.KURSKEY = kurskey;
                                        extraZahlung.STUDID = studid;
                                        a1VerwaltungContext.Zahlungs.Add(extraZahlung);
                                    }
                                }
                            }
                        }
                        else if (verwaltungRepository.Settings.UseKostenpflichtigeVeranstaltungen)
                        {
                            // Only a missing price skips the fee. A price of 0 still creates a fee
                            // row with a BetragSoll of 0.
                            if (seminarEinheit.Preis.HasValue)
                            {
                                var vertragbeginn = studiengang.Vertragbeginn;
                                // Event fees apply only to contracts starting after the cutoff
                                // date in the condition; earlier contracts and a missing
                                // Vertragbeginn create no fee.
                                if (vertragbeginn != null && vertragbeginn > new DateTime(2019, 10, 15))
                                {
                                    // Here the template payment supplies only the address and the
                                    // SEPA type. ZahlformID 3 and the invoice flag are set the
                                    // same way in both branches below.
                                    var zahlung = a1VerwaltungContext.Zahlungs.Where(z => z.STUDID == studid && z.KURSKEY == kurskey && z.GebuehrArtID == 1).OrderByDescending(t => t.ZahlDatSoll).FirstOrDefault();
                                    var extraZahlung = new Zahlung()
                                    {
                                        BetragIST = 0,
                                        BetragSoll = 0,
                                        ZahlDatSoll = DateTime.Today,
                                        FaelligkeitDat = DateTime.Today,
                                        einganggebucht = false,
                                    };
                                    // SingleOrDefault yields 0 when no fee type with GebuehrTyp 26
                                    // exists and throws when several do.
                                    var gebuehrArtLehrverbundspraktikum = a1VerwaltungContext.GebuehrArts.Where(a => a.GebuehrTyp == 26).Select(a => a.GebuehrArtID).SingleOrDefault();
                                    // With an earlier payment, the fee copies its address and SEPA
                                    // type. Without one, the address falls back to STA_Rechnung or
                                    // the primary address.
                                    if (zahlung != null)
                                    {
                                        extraZahlung.Adresse = zahlung.Adresse;
                                        extraZahlung.GebuehrArtID = gebuehrArtLehrverbundspraktikum;
                                        extraZahlung.Rechnung = true;
                                        extraZahlung.SepaLastschriftArt = zahlung.SepaLastschriftArt;
                                        extraZahlung.ZahlformID = 3;
                                    }
                                    else
                                    {
                                        extraZahlung.GebuehrArtID = gebuehrArtLehrverbundspraktikum;
                                        extraZahlung.ZahlformID = 3;
                                        extraZahlung.Rechnung = true;
                                        extraZahlung.Adresse = studiengang.STA_Rechnung ?? studiengang.PrimaerAdresse;
                                    }
                                    // The fee is linked to this registration so
                                    // DeleteTerminAnmeldung can find and remove it through
                                    // StudentSeminarID.
                                    extraZahlung.StudentSeminar = studentSeminar;
                                    extraZahlung.BetragSoll = seminarEinheit.Preis;
                                    // Event fees are due eight days after booking, for example
                                    // booked on the 3rd and due on the 11th.
                                    var faelligkeit = DateTime.Today.AddDays(8);
                                    extraZahlung.FaelligkeitDat = faelligkeit;
                                    extraZahlung.ZahlDatSoll = verwaltungRepository.Settings.UseFaelligkeiten ? DateTime.Today : faelligkeit;
                                    extraZahlung.KURSKEY = kurskey;
                                    extraZahlung.STUDID = studid;

                                    a1VerwaltungContext.Zahlungs.Add(extraZahlung);
                                }
                            }
                        }

                        // Nothing happens for the reference date unless the caller asks for it and
                        // the booked date actually has a reference id.
                        if (useReferenzSeminarEinheit && seminarEinheit.SeminarEinheitReferenzId.HasValue)
                        {
                            // When bookReferenzSeminarEinheit is true the linked reference date is
                            // booked as a confirmed registration. Otherwise only an unconfirmed
                            // study plan entry is added, and only if no open entry for the
                            // reference template exists yet.
                            if (bookReferenzSeminarEinheit)
                            {
                                // The reference registration is always confirmed and never marked
                                // NurUnterlagen, whatever onlyDokumente says.
                                var studentSeminarReferenz = new StudentSeminar
                                {
                                    Aktuell = true,
                                    bestaetigt = true,
                                    DatumBestaetigt = System.DateTime.Today,
                                    SeminarEinheit = seminarEinheit.SeminarEinheitReferenzId,
                                    teilgenommen = false,
                                    STUDID = studid,
                                    KURSKEY = kurskey
                                };

                                // As with the main date, an open plan entry for the reference
                                // template is reused. Several open entries make SingleOrDefault
                                // throw, and the method returns false.
                                var studiumSemReferenz = a1VerwaltungContext.StudiumSems.Where(s => s.STUDID == studid &&
                                s.KURSKEY == kurskey && s.SeminarTemplateID == seminarEinheit.ReferenzIDSeminarTemplate && (s.abgesagt ?? false) == false).SingleOrDefault();
                                if (studiumSemReferenz != null)
                                {
                                    studiumSemReferenz.abgesagt = false;
                                    studiumSemReferenz.bestaetigt = true;
                                    studiumSemReferenz.StudentSeminar = studentSeminarReferenz;
                                }
                                else
                                {
                                    studentSeminarReferenz.StudiumSems.Add(new StudiumSem
                                    {
                                        abgesagt = false,
                                        bestaetigt = true,
                                        KURSKEY = kurskey,
                                        STUDID = studid,
                                        SeminarTemplateID = seminarEinheit.ReferenzIDSeminarTemplate
                                    });
                                }

                                a1VerwaltungContext.StudentSeminars.Add(studentSeminarReferenz);
                            }
                            else
                            {
                                if (a1VerwaltungContext.StudiumSems.Where(s => s.STUDID == studid && s.KURSKEY == kurskey && s.SeminarTemplateID == seminarEinheit.ReferenzIDSeminarTemplate && (s.abgesagt ?? false) == false).SingleOrDefault() == null)
                                {
                                    var studiumSemReferenz = new StudiumSem
                                    {
                                        abgesagt = false,
                                        bestaetigt = false,
                                        KURSKEY = kurskey,
                                        STUDID = studid,
                                        SeminarTemplateID = seminarEinheit.ReferenzIDSeminarTemplate
                                    };

                                    // Added directly to the set because no registration exists
                                    // here that would carry it.
                                    a1VerwaltungContext.StudiumSems.Add(studiumSemReferenz);
                                }
                            }
                        }

                        // Mails exist only for forms 1, 2 and 10. Other forms send nothing. The
                        // mail is sent before SaveChangesAsync, so it still goes out if saving
                        // fails afterwards.
                        if (sendAutoMail && seminarEinheit.SeminarFormID.HasValue)
                        {
                            string aktion;
                            switch (seminarEinheit.SeminarFormID.Value)
                            {
                                case 1:
                                    // The documents-only mail is chosen from onlyDokumente alone,
                                    // even when UseAnmeldungNurUnterlagen is off and the
                                    // registration was stored as confirmed.
                                    aktion = onlyDokumente ? "TNCampusSeminarAnmeldungNurUnterlagen" : "TNCampusSeminarAnmeldung";
                                    break;
                                case 2:
                                    aktion = "TNCampusWebinarAnmeldung";
                                    break;
                                case 10:
                                    aktion = "TNCampusOnlineSeminarAnmeldung";
                                    break;
                                default: aktion = null; break;
                            }
                            if (!string.IsNullOrEmpty(aktion))
                            {
                                // The template receives the booked date's id under the key
                                // seminareinheitid, not the reference date's id.
                                var parameter = new Dictionary<string, string>();
                                parameter.Add("seminareinheitid", seminarEinheitId.ToString());
                                teilnehmerNotification.SendStudentAktionByUniqueName(studid, kurskey, aktion, null, null, null, parameter);
                            }
                        }
                        // All new and changed entities are saved together in one call, with change
                        // logging written to a separate Protokoll context.
                        await a1VerwaltungContext.SaveChangesAsync(a1ProtokollContextFactory.CreateDbContext(), A1VerwaltungContext.ProtokollTyp.None, sachbearbeiter);
                        // Reached only after the save has completed, so true means all changes of
                        // this booking were persisted.
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    // Reached when the event is not bookable for the course: an existing current
                    // registration must already be present and is only re-confirmed. Single throws
                    // when none or several exist, and the catch then returns false.
                    var studentSeminar = a1VerwaltungContext.StudentSeminars.Single(s => s.STUDID == studid && s.KURSKEY == kurskey && s.SeminarEinheit == seminarEinheitId && s.Aktuell == true);
                    // The re-confirm path changes only this registration. No plan entry, fee,
                    // reference booking or mail is touched.
                    studentSeminar.bestaetigt = true;
                    studentSeminar.teilgenommen = false;
                    // Uses DateTime.Now with the time of day, while new registrations above store
                    // DateTime.Today.
                    studentSeminar.DatumBestaetigt = System.DateTime.Now;
                    await a1VerwaltungContext.SaveChangesAsync(a1ProtokollContextFactory.CreateDbContext(), A1VerwaltungContext.ProtokollTyp.None, sachbearbeiter);
                    return true;
                }
            }
            catch
            {
                // Any failure, including a failed save, ends here.
                return false;
            }
        }


        /// <summary>
        /// A missing template id counts as not bookable. Otherwise the date is bookable if any of
        /// the three study plan sources lists the template.
        /// </summary>
        public async Task<bool> IsVeranstaltungBuchbar(string kursKey, int? seminarTemplateId)
        {
            if (seminarTemplateId == null)
            {
                return false;
            }
            // This context serves only the course key lookup. The three checks below open their
            // own.
            using var a1VerwaltungContext = a1VerwaltungContextFactory.CreateDbContext();

            a1VerwaltungContext.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;
            // The course is mapped to its programme key, which the two module checks need. The
            // course check uses the course key directly.
            var studiengangKey = a1VerwaltungContext.Kurs.Where(s => s.KURSKEY == kursKey).Select(a => a.STUDGANGKEY).FirstOrDefault();

            // The three tasks start here without being awaited, so their queries run concurrently.
            var modulBuchbar = IsStudiengangModulBuchbar(studiengangKey, seminarTemplateId.Value);
            var modulVersionBuchbar = IsStudiengangModulVersionBuchbar(studiengangKey, seminarTemplateId.Value);
            var seminarInKursBuchBar = IsKursSeminarBuchbar(kursKey, seminarTemplateId.Value);
            // Each check creates its own context because one DbContext cannot run concurrent
            // queries.
            await Task.WhenAll(modulBuchbar, modulVersionBuchbar, seminarInKursBuchBar);
            // All three tasks have finished by now, so reading Result does not block, and one true
            // result is enough.
            return modulBuchbar.Result || modulVersionBuchbar.Result || seminarInKursBuchBar.Result;
        }

        private async Task<bool> IsStudiengangModulBuchbar(string studgangkey, int seminarTemplateId)
        {
            using var a1VerwaltungContext = a1VerwaltungContextFactory.CreateDbContext();

            a1VerwaltungContext.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;
            // True if any module of the programme with SeminareBuchbar set lists a seminar whose
            // TemplateSeminarID equals the template.
            return await a1VerwaltungContext.TemplateStudiengangModules.Where(u => u.STUDGANGKEY == studgangkey && u.SeminareBuchbar == true)
                .SelectMany(m => m.Modul.ModulSeminares).AnyAsync(ms => ms.TemplateSeminarID == seminarTemplateId);
        }

        private async Task<bool> IsStudiengangModulVersionBuchbar(string studgangkey, int seminarTemplateId)
        {
            using var a1VerwaltungContext = a1VerwaltungContextFactory.CreateDbContext();

            a1VerwaltungContext.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;
            // Same rule as the module check, but it looks at seminars of the version modules
            // reached through ModulVersionStammModuls, so a template used only in a newer module
            // version also counts.
            return await a1VerwaltungContext.TemplateStudiengangModules.Where(u => u.STUDGANGKEY == studgangkey && u.SeminareBuchbar == true)
                .SelectMany(m => m.Modul.ModulVersionStammModuls.SelectMany(a => a.VersionModul.ModulSeminares)).AnyAsync(ms => ms.TemplateSeminarID == seminarTemplateId);
        }

        private async Task<bool> IsKursSeminarBuchbar(string kurskey, int seminarTemplateId)
        {
            using var a1VerwaltungContext = a1VerwaltungContextFactory.CreateDbContext();

            a1VerwaltungContext.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;
            // Only plan entries fixed to a template without a specific date count. Entries bound
            // to a SeminarEinheit do not make the template freely bookable.
            return await a1VerwaltungContext.KursrichtlinieSems.Where(k => k.KURSKEY == kurskey && k.Aktuell == true && k.SeminarTemplateID.HasValue && k.SeminarTemplateID == seminarTemplateId && k.SeminarEinheit.HasValue == false).AnyAsync();
        }
    }
}
