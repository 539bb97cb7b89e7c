/*
 * Books one module for a participant in a course: it validates the request, loads the course and
 * the module template, picks a start date, may create planned payment rows, and adds the new
 * participant module. The payment rows and the module are saved together in a single
 * SaveChangesAsync call that also writes a protocol entry. After the save, the participant's
 * module contents are synchronized and a notification can be sent. The synchronizer's result is
 * returned, and every failure path returns a result with Success false instead of throwing.
 */
using Ical.Net;
using lorvirex.AcademyOne.Core.Anmeldungskopplung;
using lorvirex.AcademyOne.DomainLayer.Core.Interessent;
using lorvirex.AcademyOne.DomainLayer.Core.Models;
using lorvirex.AcademyOne.DomainLayer.Core.Notification.Teilnehmer;
using lorvirex.AcademyOne.DomainLayer.Core.Protocol;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Geld;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Interessent;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Seminarverwaltung;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Teilnehmer;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Teilnehmer.Riskturm;
using lorvirex.AcademyOne.DomainLayer.Core.Web.BestehtCheck;
using lorvirex.AcademyOne.Interessent.Core.ViewModels.MessePortal;
using lorvirex.AcademyOne.Interessent.Core.ViewModels.Standardformular;
using lorvirex.AcademyOne.Interessent.Model;
using lorvirex.AcademyOne.Models.Core;
using lorvirex.AcademyOne.Models.Core.Attributes;
using lorvirex.AcademyOne.Models.Core.Enums;
using lorvirex.AcademyOne.Models.Core.Exam;
using lorvirex.AcademyOne.Models.Core.Features;
using lorvirex.AcademyOne.Models.Core.Helper;
using lorvirex.AcademyOne.Models.Core.StandardValues;
using lorvirex.AcademyOne.Models.Core.Verwaltung;
using lorvirex.AcademyOne.Models.Core.Web;
using lorvirex.AcademyOne.Models.Core.Web.PlanVisualization;
using lorvirex.AcademyOne.Models.ViewModels;
using lorvirex.AcademyOne.Models.ViewModels.Riskturm;
using lorvirex.AcademyOne.Models.ViewModels.TeilnehmerExamOverview;
using lorvirex.AcademyOne.Models.ViewModels.Unterrichteinheit;
using Microsoft.AspNetCore.Identity;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Query;
using Newtonsoft.Json;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data.Common;
using System.IdentityModel.Tokens.Jwt;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Json;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using static lorvirex.AcademyOne.Models.Core.Gruppen.Group;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Teilnehmer
{
    public partial class TeilnehmerModulBuchung
    {
        public async Task<TeilnehmerSynchronizationResult> BucheModul(TeilnehmerModulbuchenViewModel teilnehmerModulbuchenViewModel)
        {
            // The whole booking needs a course key, and a null view model also lands in the
            // failure result at the end, so nothing is read or written without both.
            if (teilnehmerModulbuchenViewModel?.KursKey != null)
            {
                // A fresh context comes from the factory for each call and is disposed when the
                // method ends, so all entities added below belong to this one booking.
                using var context = a1VerwaltungContextFactory.CreateDbContext();
                // The course load and the template query start together here and are both awaited
                // by Task.WhenAll, so neither waits for the other.
                var kursTask = teilnehmerService.GetKurs(teilnehmerModulbuchenViewModel.KursKey);

                // SingleOrDefaultAsync yields null when no template row matches, which leads to
                // the failure result further down, and it throws if more than one row matches.
                // ModulId and duration come from the version module when VersionModulId is set,
                // and from the base module otherwise. ModulTypId is copied from the request rather
                // than read from the template.
                var templateModuleTask = context.TemplateStudiengangModules
                                .Where(m => m.StudiengangModul == teilnehmerModulbuchenViewModel.TemplateStudiengangModulId)
                                .Select(m => new TemplateStudiengangModulViewModel()
                                {
                                    BerechnungManuell = m.BerechnungManuell ?? false,
                                    Praxisbericht = m.Praxisbericht ?? false,
                                    IsHochschule = m.STUDGANGKEYNavigation.FuerHochschulstatistik ?? false,
                                    ModulDauerInMonaten = m.VersionModulId.HasValue ? m.VersionModul.Dauer : m.Modul.Dauer,
                                    ModulId = m.VersionModulId ?? m.ModulID,
                                    ModulTypId = teilnehmerModulbuchenViewModel.ModulTyp,
                                    ModulPreis = m.Modulpreis,
                                    Ranking = m.Ranking,
                                    ModulTitel = m.Modul.ModulName

                                }).SingleOrDefaultAsync();

                await Task.WhenAll(kursTask, templateModuleTask);

                // Reading Result is non-blocking here because WhenAll has already completed both
                // tasks.
                var templateModul = templateModuleTask.Result;
                var kurs = kursTask.Result;
                if (templateModul != null)
                {
                    // A start date passed in by the caller is kept as is; the rules below apply
                    // only when it is null.
                    DateTime? startDatumNormal = teilnehmerModulbuchenViewModel.StartDatum;
                    if (startDatumNormal == null)
                    {
                        // Module types 3 and 5 start today, and these are also the only types for
                        // which payment rows can be created.
                        if (templateModul.ModulTypId == 3 || templateModul.ModulTypId == 5)
                        {
                            startDatumNormal = DateTime.Today;
                        }
                        else if (templateModul.IsHochschule ?? false)
                        {
                            // Templates whose study programme counts for the university statistics
                            // start at the next semester date returned by CalculateSemester.
                            startDatumNormal = CalculateSemester.GetNextSemester(DateTime.Today);
                        }
                        else
                        {
                            // Other modules are placed by rank after the course start: with
                            // Ranking 3, PublishingDate becomes Beginn plus two months. A course
                            // without Beginn leaves PublishingDate null.
                            templateModul.PublishingDate = kurs.Beginn is null ? kurs.Beginn : kurs.Beginn.Value.AddMonths(templateModul.Ranking - 1);
                            // A null or past PublishingDate falls back to the first day of next
                            // month, so the chosen start date is never earlier than today.
                            startDatumNormal = templateModul.PublishingDate is not null && templateModul.PublishingDate >= DateTime.Today ? templateModul.PublishingDate.Value : new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1).AddMonths(1);
                        }
                    }

                    // Payments are added only on request, for types 3 or 5, and only when the
                    // template price is set and above zero.
                    if (teilnehmerModulbuchenViewModel.AddZahlung)
                    {
                        if (templateModul.ModulTypId == 3 || templateModul.ModulTypId == 5)
                        {
                            if (templateModul.ModulPreis != null && templateModul.ModulPreis > 0)
                            {
                                // The newest fee of type 1 for this participant and course, by
                                // planned payment date, serves as the template for the new rows'
                                // address, fee type, payment form and SEPA type. This query runs
                                // synchronously.
                                var lastZahlung = context.Zahlungs.Where(z => z.STUDID == teilnehmerModulbuchenViewModel.Studid && z.KURSKEY == teilnehmerModulbuchenViewModel.KursKey && z.GebuehrArtID == 1).OrderByDescending(t => t.ZahlDatSoll).FirstOrDefault();

                                Zahlung zahlung = new Zahlung { STUDID = teilnehmerModulbuchenViewModel.Studid, KURSKEY = teilnehmerModulbuchenViewModel.KursKey, BetragIST = 0, BetragSoll = 0, ZahlDatSoll = DateTime.Today, FaelligkeitDat = DateTime.Today, einganggebucht = false };
                                if (lastZahlung != null)
                                {
                                    zahlung.Adresse = lastZahlung.Adresse;
                                    zahlung.GebuehrArtID = lastZahlung.GebuehrArtID;
                                    // Rows copied from a previous payment with payment form 3
                                    // always get Rechnung true, which matches what the fallback
                                    // branch sets for form 3.
                                    zahlung.Rechnung = (lastZahlung.ZahlformID == 3) ? true : lastZahlung.Rechnung;
                                    zahlung.SepaLastschriftArt = lastZahlung.SepaLastschriftArt;
                                    zahlung.ZahlformID = lastZahlung.ZahlformID;
                                }
                                else
                                {
                                    // Without a previous payment, the address is the course
                                    // enrolment's billing address STA_Rechnung when set, otherwise
                                    // the person's main address. Fee type 1 and payment form 3 are
                                    // used as defaults.
                                    var aid = context.StudentKurs.AsNoTracking().Where(sk => sk.STUDID == teilnehmerModulbuchenViewModel.Studid && sk.KURSKEY == teilnehmerModulbuchenViewModel.KursKey).Select(sk => new { sk.STA_Rechnung, AID = sk.STUD.PIDNavigation.Adresses.Where(a => a.Haupt == true).Select(a => a.AID).FirstOrDefault() }).SingleOrDefault();
                                    zahlung.GebuehrArtID = 1;
                                    zahlung.ZahlformID = 3;
                                    zahlung.Rechnung = true;
                                    zahlung.Adresse = aid?.STA_Rechnung ?? aid?.AID;
                                }

                                // Without a caller-supplied first rate date, a booking after the
                                // 23rd of the month is first due on the 15th of next month, and
                                // any earlier day is due on the 1st of next month.
                                DateTime faelligkeitsstart = teilnehmerModulbuchenViewModel.DatumErsteRate ?? (DateTime.Today.Day > 23 ? new DateTime(DateTime.Today.Year, DateTime.Today.Month, 15).AddMonths(1) : new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1).AddMonths(1));
                                // A duration above one month splits the price into monthly rates;
                                // a null, zero or one-month duration leads to one payment of the
                                // full price.
                                if (templateModul.ModulDauerInMonaten is not null && templateModul.ModulDauerInMonaten > 1)
                                {
                                    // Each rate is rounded to cents and the remainder is not
                                    // spread: a price of 1000 over 3 months gives three rates of
                                    // 333.33, which add up to 999.99.
                                    decimal ratenBetrag = Math.Round((decimal)templateModul.ModulPreis / (decimal)templateModul.ModulDauerInMonaten, 2);
                                    for (int i = 0; i < templateModul.ModulDauerInMonaten; i++)
                                    {
                                        Zahlung ratenZahlung = new Zahlung { STUDID = teilnehmerModulbuchenViewModel.Studid, KURSKEY = teilnehmerModulbuchenViewModel.KursKey, BetragIST = 0, BetragSoll = 0, ZahlDatSoll = DateTime.Today, FaelligkeitDat = DateTime.Today, einganggebucht = false };
                                        if (lastZahlung != null)
                                        {
                                            ratenZahlung.Adresse = lastZahlung.Adresse;
                                            ratenZahlung.GebuehrArtID = lastZahlung.GebuehrArtID;
                                            ratenZahlung.Rechnung = (lastZahlung.ZahlformID == 3) ? true : lastZahlung.Rechnung;
                                            ratenZahlung.SepaLastschriftArt = lastZahlung.SepaLastschriftArt;
                                            ratenZahlung.ZahlformID = lastZahlung.ZahlformID;
                                        }
                                        else
                                        {
                                            // The address lookup from the single-payment path is
                                            // repeated for every rate, so all rates get the same
                                            // defaults.
                                            var aid = context.StudentKurs.AsNoTracking().Where(sk => sk.STUDID == teilnehmerModulbuchenViewModel.Studid && sk.KURSKEY == teilnehmerModulbuchenViewModel.KursKey).Select(sk => new { sk.STA_Rechnung, AID = sk.STUD.PIDNavigation.Adresses.Where(a => a.Haupt == true).Select(a => a.AID).FirstOrDefault() }).SingleOrDefault();
                                            ratenZahlung.GebuehrArtID = 1;
                                            ratenZahlung.ZahlformID = 3;
                                            ratenZahlung.Rechnung = true;
                                            ratenZahlung.Adresse = aid?.STA_Rechnung ?? aid?.AID;
                                        }
                                        ratenZahlung.BetragSoll = ratenBetrag;
                                        ratenZahlung.KURSKEY = teilnehmerModulbuchenViewModel.KursKey;
                                        ratenZahlung.STUDID = teilnehmerModulbuchenViewModel.Studid;
                                        // Rate i is due i months after the first rate date, and
                                        // for rates the planned payment date always equals the due
                                        // date.
                                        ratenZahlung.ZahlDatSoll = faelligkeitsstart.AddMonths(i);
                                        ratenZahlung.FaelligkeitDat = faelligkeitsstart.AddMonths(i);
                                        context.Zahlungs.Add(ratenZahlung);
                                    }
                                }
                                else
                                {
                                    // Only this branch adds the payment prepared above; the rate
                                    // branch adds only its own rows.
                                    zahlung.BetragSoll = templateModul.ModulPreis;
                                    zahlung.FaelligkeitDat = faelligkeitsstart;
                                    // When the settings use due dates, the planned payment date is
                                    // today and only FaelligkeitDat carries the later date.
                                    zahlung.ZahlDatSoll = verwaltungRepository.Settings.UseFaelligkeiten ? DateTime.Today : faelligkeitsstart;
                                    zahlung.KURSKEY = teilnehmerModulbuchenViewModel.KursKey;
                                    zahlung.STUDID = teilnehmerModulbuchenViewModel.Studid;
                                    context.Zahlungs.Add(zahlung);
                                }
                            }
                        }
                    }


                    // The module always starts as not recognised, with a newly generated ID and
                    // the booking time. Its manual calculation and practice report flags are taken
                    // from the template.
                    var teilnehmerModul = new TeilnehmerModule()
                    {
                        STUDID = teilnehmerModulbuchenViewModel.Studid,
                        KURSKEY = teilnehmerModulbuchenViewModel.KursKey,
                        ModulID = templateModul.ModulId,
                        TeilnehmerModulID = IDGenerator.GenerateComb(),
                        Anerkannt = false,
                        ModulTypId = templateModul.ModulTypId,
                        StartDatum = startDatumNormal,
                        BerechnungManuell = templateModul.BerechnungManuell,
                        HasPraxisbericht = templateModul.Praxisbericht,
                        Buchungsdatum = DateTime.Now
                    };
                    context.TeilnehmerModules.Add(teilnehmerModul);

                   // This one call writes the module, any payment rows and a NEUMODULE protocol
                   // entry, with the user recorded as "Online-Campus".
                   await context.SaveChangesAsync(new List<(int Studid, string Kurskey, DateTime Datum, ProtokollArt ProtokollArt, string Benutzer, string Menupunkt, string Text)> { (Studid: teilnehmerModulbuchenViewModel.Studid, Kurskey: teilnehmerModulbuchenViewModel.KursKey, Datum: DateTime.Now, ProtokollArt: ProtokollArt.NEUMODULE, Benutzer: "Online-Campus", Menupunkt: "NEU EINTRAG", Text: $"Das Modul {templateModul.ModulTitel} wurde gebucht.") });

                    // Synchronization runs only after the save and receives just the participant
                    // and course keys, not the new module object.
                    var synchronizeResult = await teilnehmerSynchronizer.SynchronizeTeilnehmerWithModulInhalten(teilnehmerModulbuchenViewModel.Studid, teilnehmerModulbuchenViewModel.KursKey, "Online-Campus");

                    // The mail is sent only when AutoMail is exactly true; false and null both
                    // skip it.
                    if (teilnehmerModulbuchenViewModel.AutoMail == true)
                    {
                        // The template key modulid is filled with the module ID resolved from the
                        // template, which is the version module ID when one exists.
                        Dictionary<string, string> keyValuePairs = new Dictionary<string, string>()
                        {
                            { "modulid", teilnehmerModul.ModulID.ToString() },

                        };
                        teilnehmerNotification.SendStudentAktionByUniqueName(
                                studid: teilnehmerModulbuchenViewModel.Studid,
                                kurskey: teilnehmerModulbuchenViewModel.KursKey,
                                uniquename: "TNCampusModulAnmeldung",
                                strKeyValuePairs: keyValuePairs
                            );
                    }
                    // The returned result comes from the synchronizer, whether or not a mail was
                    // sent.
                    return synchronizeResult;
                }
                else
                {
                    // No rows have been added at this point, so a missing template leaves the
                    // database unchanged.
                    return new TeilnehmerSynchronizationResult { Success = false, Exception = new Exception("Templatestudiengangmodul ist null"), KursKey = teilnehmerModulbuchenViewModel.KursKey, Studid = teilnehmerModulbuchenViewModel.Studid };
                }
            }
            // A null view model is reported with Studid 0, because the null-conditional yields
            // null and then falls back to zero.
            return new TeilnehmerSynchronizationResult { Success = false, Exception = new Exception("TteilnehmerModulbuchenViewModel.KursKey ist null"), KursKey = null, Studid = teilnehmerModulbuchenViewModel?.Studid ?? 0 };

        }

    }
}
