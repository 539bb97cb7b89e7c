/*
 * Books a module for a student in a course and returns the result of the participant
 * synchronization that follows. When asked, it first adds a payment record for priced modules of
 * type 3 or 5, taking the payment form and address from the student's latest fee-type-1 payment or
 * from the course enrollment. It then adds the module booking, and one SaveChangesAsync call
 * stores the payment and the booking together with a protocol entry. Only after that save does it
 * synchronize the participant with module contents and, if requested, send a notification carrying
 * the module id.
 */
using lorvirex.A1.ModulDomain.Services;
using lorvirex.AcademyOne.DomainLayer.Core.Extensions;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Teilnehmer;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Verwaltung;
using lorvirex.AcademyOne.Infrastructure.Notifications;
using lorvirex.AcademyOne.Interessent.Model.Models;
using lorvirex.AcademyOne.ModulModel.Models;
using lorvirex.AcademyOne.ModulModel.Services;
using lorvirex.AcademyOne.Models.Core;
using lorvirex.AcademyOne.Models.Core.Enums;
using lorvirex.AcademyOne.Models.Core.Verwaltung;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Internal;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Teilnehmer
{
    public partial class TeilnehmerModulBuchung
    {
        /// <summary>
        /// Bucht ein Modul im AcademyOne und triggert die Synchronisation im OC 
        /// </summary>
        public async Task<TeilnehmerSynchronizationResult> AddTeilnehmerModulToStudent(TeilnehmerModulBaseViewModel teilnehmerModul, int studid, string kursKey, bool addZahlung = false, TemplateStudiengangModulViewModel templateStudiengangModul = null, DateTime? startDate = null, bool sendAutoMail = false)
        {
            // Without a template module the booking is built from the participant module given.
            templateStudiengangModul ??= new TemplateStudiengangModulViewModel { ModulId = teilnehmerModul.ModulId, ModulTypId = teilnehmerModul.ModulTypId, ModulTitel = teilnehmerModul.ModulTitel, Praxisbericht = teilnehmerModul.HatPraxisBericht, PublishingDate = teilnehmerModul.ModulStartDatum };

            // The context stays open until after synchronization and notification; nothing added
            // before the save below reaches the database earlier.
            using (var context = a1VerwaltungContextFactory.CreateDbContext())
            {
                if (addZahlung)
                {
                    // A payment is created only for module types 3 and 5 with a price above zero.
                    if (templateStudiengangModul.ModulTypId == 3 || templateStudiengangModul.ModulTypId == 5)
                    {
                        if (templateStudiengangModul.ModulPreis != null)
                        {
                            if (templateStudiengangModul.ModulPreis > 0)
                            {
                                // Only earlier payments of fee type 1 for the same student and
                                // course serve as a template, and the one with the latest target
                                // date wins.
                                var lastzahlung = context.Zahlungs.Where(t => t.STUDID == studid && t.KURSKEY == kursKey && t.GebuehrArtID == 1).OrderByDescending(t => t.ZahlDatSoll).FirstOrDefault();
                                    // Neue ZahlungSoll ohne Basis-Wert erzeugen
                                    var newzahlung = new Zahlung()
                                    {
                                        STUDID = studid,
                                        KURSKEY = kursKey,
                                        BetragIST = 0m,
                                        BetragSoll = 0m,
                                        ZahlDatSoll = DateTime.Today,
                                        FaelligkeitDat = DateTime.Today,
                                        einganggebucht = false,
                                    };
                                    // A previous payment supplies address, payment form and SEPA
                                    // kind, so the new charge is billed the same way as the last
                                    // one.
                                    if (lastzahlung != null)
                                    {
                                        newzahlung.Adresse = lastzahlung.Adresse;
                                        newzahlung.GebuehrArtID = lastzahlung.GebuehrArtID;
                                        // Payment form 3 always forces the invoice flag on; any
                                        // other form keeps the previous payment's flag.
                                        newzahlung.Rechnung = lastzahlung.ZahlformID == 3 ? true : lastzahlung.Rechnung;
                                        newzahlung.SepaLastschriftArt = lastzahlung.SepaLastschriftArt;
                                        newzahlung.ZahlformID = lastzahlung.ZahlformID;
                                    }
                                    else
                                    {

                                        // With no earlier payment, the enrollment is read without
                                        // tracking to get its invoice address and the AID of the
                                        // person's main address. SingleOrDefault yields null when
                                        // no enrollment matches and throws when more than one
                                        // does.
                                        var sk = context.StudentKurs.AsNoTracking().Where(t => t.STUDID == studid && t.KURSKEY == kursKey).Select(sk => new { sk.STA_Rechnung, AID = sk.STUD.PIDNavigation.Adresses.Where(a => a.Haupt == true).Select(a => a.AID).FirstOrDefault() }).SingleOrDefault();

                                        newzahlung.GebuehrArtID = 1;
                                        newzahlung.ZahlformID = 3; // Rechnung
                                        newzahlung.Rechnung = true;
                                        // The enrollment's invoice address is preferred over the
                                        // main address; without any enrollment row the address
                                        // stays null.
                                        newzahlung.Adresse = sk?.STA_Rechnung != null ? sk.STA_Rechnung : sk?.AID;
                                    }

                                    // Betrag setzen
                                    newzahlung.BetragSoll = templateStudiengangModul.ModulPreis;

                                    // FaelligkeitDat = 15. des Folgemonats nach dem 23. des Monats, sonst 1. des Folgemonats
                                    DateTime ZahlDatSoll;
                                    // Example: on 24 March the due date is 15 April, on 23 March
                                    // it is 1 April; on 28 December it becomes 15 January of the
                                    // next year, because AddMonths rolls the year over.
                                    if (DateTime.Today.Day > 23) { ZahlDatSoll = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 15).AddMonths(1); }
                                    else { ZahlDatSoll = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1).AddMonths(1); }

                                    newzahlung.FaelligkeitDat = ZahlDatSoll;
                                    // With UseFaelligkeiten the target date is today while the due
                                    // date keeps the computed date; otherwise both get the
                                    // computed date.
                                    newzahlung.ZahlDatSoll = verwaltungRepository.Settings.UseFaelligkeiten ? DateTime.Today : ZahlDatSoll;
                                    newzahlung.KURSKEY = kursKey;
                                    newzahlung.STUDID = studid;
                                    context.Zahlungs.Add(newzahlung);
                            }
                        }
                    }
                }

                // Modul einfügen
                var tem = new TeilnehmerModule
                {
                    STUDID = studid,
                    KURSKEY = kursKey,
                    ModulID = templateStudiengangModul.ModulId,
                    TeilnehmerModulID = IDGenerator.GenerateComb(),
                    Anerkannt = false,
                    ModulTypId = templateStudiengangModul.ModulTypId,
                    // Modulstart-Datum eingeben wenn eins angegeben wird (von reg anpassen lassen), ansonsten Startdatum des Angebotes
                    StartDatum = startDate == null ? templateStudiengangModul.PublishingDate : startDate,
                    BerechnungManuell = templateStudiengangModul.BerechnungManuell,
                    HasPraxisbericht = templateStudiengangModul.Praxisbericht,
                    Buchungsdatum = DateTime.Now
                };
                // The booking gets a newly generated comb id, and an explicit startDate takes
                // precedence over the template's publishing date.
                context.TeilnehmerModules.Add(tem);

                // This save also writes one module-booking protocol entry naming the module title,
                // with "Online-Campus" as source. If it throws, no synchronization or notification
                // follows.
                await context.SaveChangesAsync([
                    new(
                        studid,
                        kursKey,
                        DateTime.Now,
                        ProtokollArt.ModuleBuchung,
                        "Online-Campus",
                        "NEU EINTRAG",
                        $"Das Modul {templateStudiengangModul.ModulTitel} wurde gebucht.")
                ]);

                // Synchronization covers the whole student-course pair, not only the module just
                // booked, and runs only once the save has completed.
                var result = await teilnehmerSynchronizer.SynchronizeTeilnehmerWithModulInhalten(studid, kursKey, callerSource: "Online-Campus");

                if (sendAutoMail)
                {
                    // The notification's meta information holds only the module id as a string,
                    // keyed "modulid".
                    var metainfos = new Dictionary<string, string>();
                    metainfos.Add("modulid", tem.ModulID.ToString());
                    teilnehmerNotification.SendStudentAktionByUniqueName(studid, kursKey, "TNCampusModulAnmeldung", metaInfos: metainfos);
                }

                // The synchronizer's result is returned unchanged, whether or not a notification
                // was sent.
                return result;
            }
        }
    }
}
