/*
 * Registers a participant of a course for an exam date held in a seminar unit. It first loads the
 * fee and payment defaults for the student's course and the seminar unit's date and location. Then
 * it optionally books an exam fee, and either marks all open exam learning goals or one module
 * learning goal as registered, linking them to a new StudentSeminar. It saves the tracked changes,
 * then the collected protocol entries, and can send a notification. The result is true only when
 * both lookups succeed and no step throws.
 */
using lorvirex.AcademyOne.Interessent.Model;
using lorvirex.AcademyOne.Models.Core;
using lorvirex.AcademyOne.Models.Core.Verwaltung;
using lorvirex.AcademyOne.NSurvey.Model;
using Microsoft.Extensions.Http;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Net.Http;
using System.Security.Claims;
using System.Threading.Tasks;
using lorvirex.AcademyOne.Models.Core.Enums;
using Microsoft.EntityFrameworkCore;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Http;
using static System.Runtime.InteropServices.JavaScript.JSType;
using System.Web;
using System.Drawing.Printing;
using System.Net.Mail;
using System.Net.Mime;
using Microsoft.AspNetCore.Identity;
using Microsoft.EntityFrameworkCore.Query;
using Microsoft.JSInterop.Infrastructure;
using Microsoft.Azure.NotificationHubs;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Teilnehmer
{
    public partial class TeilnehmerPrüfungsanmeldung
    {
        public async Task<bool> TreatTeilnehmerPrüfungsanmeldungAsync(int studid, string kurskey, int seminarEinheitId, int? workshopId, int? modulLZDetailID, bool addPruefungsGebuehr, string sachbearbeiter, bool sendAutoMail = false)
        {
            try
            {
                // One context per call; every entity added or changed below is tracked here and
                // written together by the save further down.
                using var context = a1VerwaltungContextFactory.CreateDbContext();
                // Log entries are only collected during the work and written after the main save
                // has succeeded.
                var protokollliste = new List<(int studid, string kurskey, DateTime dt, ProtokollArt protokollArt, string UserID, string strName1, string strName2)>();

                // Address, payment form and direct-debit kind come from the payment with the
                // latest target date among those that have both an address and a target date.
                // Without any payments, the person's main address and the course's own payment
                // form are used, and the debit kind is null. A missing course fee becomes 0. More
                // than one matching row makes SingleOrDefault throw, and the catch turns that into
                // false.
                var studentkurs = context.StudentKurs.Where(s => s.STUDID == studid && s.KURSKEY == kurskey).Select(x => new { GebuehrPruefung = x.KURSKEYNavigation.STUDGANGKEYNavigation.GebuehrPruefung ?? 0, Adresse = x.Zahlungs.Any() ? x.Zahlungs.OrderByDescending(x => x.ZahlDatSoll).Where(s => s.Adresse.HasValue && s.ZahlDatSoll.HasValue).Select(s => s.Adresse).FirstOrDefault() : x.STUD.PIDNavigation.Adresses.Where(s => (s.Haupt ?? false) == true).Select(a => a.AID).FirstOrDefault(), Zahlform = x.Zahlungs.Any() ? x.Zahlungs.OrderByDescending(x => x.ZahlDatSoll).Where(s => s.Adresse.HasValue && s.ZahlDatSoll.HasValue).Select(s => s.ZahlformID).FirstOrDefault() : x.ZahlformID, LastschriftArt = x.Zahlungs.Any() ? x.Zahlungs.OrderByDescending(x => x.ZahlDatSoll).Where(s => s.Adresse.HasValue && s.ZahlDatSoll.HasValue).Select(s => s.SepaLastschriftArt).FirstOrDefault() : null }).SingleOrDefault();
                var seminareinheit = context.SeminarEinheits.Where(s => s.SemEinheitID == seminarEinheitId).Select(x => new { x.DatumVon, x.SeminarFormID, x.SeminarTitel, x.Ort.Strasse, x.Ort.PLZ, x.Ort.Ort }).SingleOrDefault();

                // If either record is missing, nothing is saved and the method ends with false.
                if (studentkurs != null && seminareinheit != null)
                {
                    #region Prüfungsgebühr
                    // On the exam path the fee is added only on request. Module registrations book
                    // their fee further down, under stricter conditions.
                    if (!modulLZDetailID.HasValue && addPruefungsGebuehr)
                    {
                        var zahlung = new Zahlung { BetragIST = 0m, BetragSoll = 0m, ZahlDatSoll = DateTime.Today, FaelligkeitDat = DateTime.Today, einganggebucht = false };
                        zahlung.BetragSoll = studentkurs.GebuehrPruefung;
                        // The due date is the first of the month in which the seminar starts, so a
                        // start on the 17th gives the 1st of that month. A null start date falls
                        // back to DateTime.MinValue.
                        zahlung.ZahlDatSoll = new DateTime(seminareinheit.DatumVon!.GetValueOrDefault().Year, seminareinheit.DatumVon!.GetValueOrDefault().Month, 1);
                        zahlung.FaelligkeitDat = zahlung.ZahlDatSoll;
                        zahlung.Adresse = studentkurs.Adresse;
                        zahlung.ZahlformID = studentkurs.Zahlform;
                        zahlung.GebuehrArtID = 3; // Gebühr
                        zahlung.einganggebucht = false;
                        zahlung.KURSKEY = kurskey;
                        zahlung.Rechnung = true;
                        zahlung.SepaLastschriftArt = studentkurs.LastschriftArt;
                        zahlung.STUDID = studid;
                        zahlung.umsatzgebucht = false;
                        context.Zahlungs.Add(zahlung);
                    }
                    #endregion

                    #region Klausur
                    // Without a module detail id, all open exam learning goals of the course are
                    // registered to this seminar unit.
                    if (!modulLZDetailID.HasValue)
                    {
                        // Only exams not yet taken are included (Teilnahme null or false). The
                        // link entity is loaded so that an existing link can be reused instead of
                        // duplicated.
                        var klausuren = context.StudiumLZs.Include(s => s.StudiumLZSemEinheit).Where(lz => lz.STUDID == studid && lz.Kurskey == kurskey && lz.KRLZ.LZDetail.LZ.LZForm == (int)Lernzielform.Klausur && (lz.Teilnahme ?? false) == false).ToList();
                        // With no open exams, no seminar or protocol entry is created, but a fee
                        // added above is still saved and the method returns true.
                        if (klausuren.Any())
                        {
                            // The exam date is kept in the single grade row per student and
                            // course; it is created if absent and overwritten otherwise.
                            var studenten_noten = context.StudentKursNotes.Where(a => a.STUDID == studid && a.KURSKEY == kurskey).SingleOrDefault();
                            if (studenten_noten == null)
                            {
                                context.StudentKursNotes.Add(new StudentKursNote() { KURSKEY = kurskey, STUDID = studid, PruefDatum = seminareinheit.DatumVon });
                            }
                            else
                            {
                                studenten_noten.PruefDatum = seminareinheit.DatumVon;
                            }

                            // A single StudentSeminar, with its confirmed StudiumSem, is shared by
                            // every exam registered in the loop below.
                            StudentSeminar studentSeminar = new StudentSeminar { Aktuell = true, bestaetigt = true, DatumBestaetigt = DateTime.Today, SeminarEinheit = seminarEinheitId, STUDID = studid, KURSKEY = kurskey, teilgenommen = false };
                            studentSeminar.StudiumSems.Add(new StudiumSem { abgesagt = false, bestaetigt = true, STUDID = studid, KURSKEY = kurskey });
                            context.StudentSeminars.Add(studentSeminar);
                            foreach (var klausur in klausuren)
                            {
                                klausur.angemeldet = true;
                                klausur.LZDatum = seminareinheit.DatumVon;
                                // An exam without a link gets a new one, while an existing link is
                                // moved to the new seminar record.
                                if (klausur.StudiumLZSemEinheit == null)
                                {
                                    klausur.StudiumLZSemEinheit = new StudiumLZSemEinheit { eingeladen = false, StudiumLZID = klausur.ID, StudentSeminarNavigation = studentSeminar };
                                }
                                else
                                {
                                    klausur.StudiumLZSemEinheit.StudentSeminarNavigation = studentSeminar;
                                }

                                // The learning goal name is read with one extra query per exam,
                                // for the protocol text only.
                                var lzbez = context.StudiumLZs.Where(s => s.ID == klausur.ID).Select(x => x.KRLZ.LZDetail.Bez).FirstOrDefault();
                                // string.Join puts spaces between street, postal code and town;
                                // null parts become empty strings.
                                string text1 = $"Anmeldung: {lzbez} - {seminareinheit.SeminarTitel} - {string.Join(" ", seminareinheit.Strasse, seminareinheit.PLZ, seminareinheit.Ort)}";

                                // On this path the workshop only appears in the protocol text; no
                                // TeilnehmerWorkshop record is created.
                                if (workshopId.HasValue)
                                {
                                    var workshop = context.SeminarEinheitDetails.Where(s => s.SEDID == workshopId.Value).Select(x => new { x.Von, x.Bis, x.Titel }).SingleOrDefault();
                                    if (workshop is not null)
                                    {
                                        text1 = $"{text1} Workshop: {workshop.Titel} | [{workshop.Von!.GetValueOrDefault()} - {workshop.Bis!.GetValueOrDefault()}]";
                                    }
                                }

                                // One protocol entry is written per registered exam.
                                protokollliste.Add((studid, kurskey, DateTime.Now, ProtokollArt.NEWTEILHAUSARBEIT, sachbearbeiter, "NEU EINTRAG", text1));
                            }
                        }
                    }
                    else
                    {
                        // On the module path exactly one learning goal module row is expected;
                        // more than one throws and leads to false.
                        var klausur = context.StudiumLZModules.Where(x => x.STUDID == studid && x.KURSKEY == kurskey && x.ModulLZDetailID == modulLZDetailID).SingleOrDefault();

                        // If no row is found, no seminar or protocol entry is created, but the fee
                        // condition below is still checked.
                        if (klausur != null)
                        {
                            StudentSeminar studentSeminar = new StudentSeminar { Aktuell = true, bestaetigt = true, DatumBestaetigt = DateTime.Today, SeminarEinheit = seminarEinheitId, STUDID = studid, KURSKEY = kurskey, teilgenommen = false };
                            studentSeminar.StudiumSems.Add(new StudiumSem { abgesagt = false, bestaetigt = true, STUDID = studid, KURSKEY = kurskey });

                            klausur.Angemeldet = true;
                            klausur.LZDatum = seminareinheit.DatumVon;
                            klausur.StudentSeminar = studentSeminar;

                            if (workshopId.HasValue)
                            {
                                // Unlike the exam path, the chosen workshop is stored as a
                                // participation record with Teilgenommen false.
                                studentSeminar.TeilnehmerWorkshops.Add(new TeilnehmerWorkshop { WorkshopID = workshopId.Value, Teilgenommen = false });
                            }

                            context.StudentSeminars.Add(studentSeminar);

                            var lzbez = context.ModulLZDetails.Where(s => s.IDModulLZDetail == modulLZDetailID).Select(x => x.Bezeichnung).FirstOrDefault();

                            string text1 = $"Anmeldung: {lzbez} - {seminareinheit.SeminarTitel} - {string.Join(" ", seminareinheit.Strasse, seminareinheit.PLZ, seminareinheit.Ort)}";

                            if (workshopId.HasValue)
                            {
                                var workshop = context.SeminarEinheitDetails.Where(s => s.SEDID == workshopId.Value).Select(x => new { x.Von, x.Bis, x.Titel }).SingleOrDefault();
                                if (workshop is not null)
                                {
                                    text1 = $"{text1} Workshop: {workshop.Titel} | [{workshop.Von!.GetValueOrDefault()} - {workshop.Bis!.GetValueOrDefault()}]";
                                }
                            }

                            protokollliste.Add((studid, kurskey, DateTime.Now, ProtokollArt.NEWTEILHAUSARBEIT, sachbearbeiter, "NEU EINTRAG", text1));
                        }

                        // On the module path a fee is booked only for the institute with the short
                        // name "dorbedex" (compared in lower case), only on request, and only for
                        // seminar form 8. Its values are built the same way as on the exam path.
                        if ((a1VerwaltungRepository.Institut?.InstKurz ?? "").ToLower() == "dorbedex" && addPruefungsGebuehr && seminareinheit.SeminarFormID == 8)
                        {
                            var zahlung = new Zahlung { BetragIST = 0m, BetragSoll = 0m, ZahlDatSoll = DateTime.Today, FaelligkeitDat = DateTime.Today, einganggebucht = false };
                            zahlung.BetragSoll = studentkurs.GebuehrPruefung;
                            zahlung.ZahlDatSoll = new DateTime(seminareinheit.DatumVon!.GetValueOrDefault().Year, seminareinheit.DatumVon!.GetValueOrDefault().Month, 1);
                            zahlung.FaelligkeitDat = zahlung.ZahlDatSoll;
                            zahlung.Adresse = studentkurs.Adresse;
                            zahlung.ZahlformID = studentkurs.Zahlform;
                            zahlung.GebuehrArtID = 3; // Gebühr
                            zahlung.einganggebucht = false;
                            zahlung.KURSKEY = kurskey;
                            zahlung.Rechnung = true;
                            zahlung.SepaLastschriftArt = studentkurs.LastschriftArt;
                            zahlung.STUDID = studid;
                            zahlung.umsatzgebucht = false;
                            context.Zahlungs.Add(zahlung);
                        }
                    }

                    #endregion

                    // The tracked entities are written first; this overload also receives a new
                    // protocol context and the clerk.
                    await context.SaveChangesAsync(a1ProtokollContextFactory.CreateDbContext(), default, sachbearbeiter);

                    // Runs only after the first save succeeded, so the collected entries are not
                    // written if the main changes fail.
                    await context.SaveChangesAsync(protokollliste);

                    // Notifications are sent only after both saves have finished.
                    if (sendAutoMail)
                    {
                        if (modulLZDetailID.HasValue)
                        {
                            // A null workshop id turns into an empty string here, because ToString
                            // on an empty nullable returns "".
                            Dictionary<string, string> parameter = new()
                            {
                                { "seminareinheitid", seminarEinheitId.ToString() },
                                { "seminareinheitdetailid", workshopId.ToString() },
                                { "modullzdeteailid", modulLZDetailID.Value.ToString() }
                            };

                            // Module registrations use the "AnmeldungPruefung" action, identified
                            // only by these parameters.
                            teilnehmerNotification.SendStudentAktionByUniqueName(studid: studid, kurskey: kurskey, uniqueName: "AnmeldungPruefung", parameter: parameter);
                        }
                        else
                        {
                            Dictionary<string, string> parameter = new()
                            {
                                { "seminareinheitid", seminarEinheitId.ToString() }
                            };

                            // All exam learning goals of the course are counted, including ones
                            // already taken. More than one selects the text for two exam sessions,
                            // otherwise the one-exam text.
                            var text = context.StudiumLZs.Where(s => s.STUDID == studid && s.Kurskey == kurskey && s.KRLZ != null && s.KRLZ.LZDetail.LZ.LZForm == (int)Lernzielform.Klausur).Count() > 1 ? "Die erste Klausur beginnt um 09:45 Uhr und endet um 11:45 Uhr. Die zweite Klausur wird von 12:30 Uhr bis 14:30 Uhr geschrieben." : "Die Klausur beginnt um 09:45 Uhr und endet um 11:45 Uhr.";

                            // These placeholders fill the "TNCampusPruefungsanmeldung" template.
                            // The fee is formatted as currency with two decimals in the current
                            // culture, and is shown even when no fee payment was booked.
                            NameValueCollection platzhalter = new()
                            {
                                { "Termine", text },
                                { "Gebuehr", studentkurs.GebuehrPruefung.ToString("c2") }
                            };

                            teilnehmerNotification.SendStudentAktionByUniqueName(studid: studid, kurskey: kurskey, uniqueName: "TNCampusPruefungsanmeldung", tnNvc: platzhalter, parameter: parameter);
                        }
                    }

                    // Also returned when the exam path found no open exams and registered nothing.
                    return true;
                }
            }
            catch
            {
                // Any exception from queries, saves or notification is swallowed and reported only
                // as false. Changes not yet saved are discarded together with the context.
                return false;
            }

            // Reached only when the course enrolment or the seminar unit was not found.
            return false;
        }
    }
}
