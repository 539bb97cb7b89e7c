/*
 * Reads and updates a course participant's records, identified by STUDID and KURSKEY, through
 * a1VerwaltungContextFactory. Each method opens its own context, so no state is shared between
 * calls apart from the injected fields. SetTeilnehmerBetreuungszeitraum builds on
 * GetCurrentZahlung to take over the address and SEPA type of an existing payment. It then saves
 * the new care period, an optional invoice payment, a status change and protocol entries in one
 * SaveChangesAsync. The remaining methods cover booking windows, module evaluations, push settings
 * and bulk deletion of remarks.
 */
using lorvirex.AcademyOne.Models.Core;
using lorvirex.AcademyOne.Models.Core.Enums;
using lorvirex.AcademyOne.Models.Core.Repositories;
using lorvirex.AcademyOne.Models.Core.Verwaltung;
using lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Aktionen;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Teilnehmer;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Teilnehmer
{
    public partial class TeilnehmerService
    {
        /// <summary>
        /// Finds the payment most relevant to today, searching only rows that have a ZahlDatSoll
        /// and an address. It tries three queries in turn: the earliest payment due in the current
        /// month, then the earliest one due after today, then the latest one due before today.
        /// Example: today is 15 March and payments are due 1 Jan, 10 March and 20 April, so 10
        /// March is returned. Without the March row, 20 April is returned. Returns null when no row
        /// qualifies.
        /// </summary>
        public async Task<Zahlung?> GetCurrentZahlung(int studid, string kurskey)
        {
            using (var context = a1VerwaltungContextFactory.CreateDbContext())
            {
                // The query is read-only, so tracking is turned off.
                context.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;
                return await context.Zahlungs
                    .Where(s => s.STUDID == studid
                    && s.KURSKEY == kurskey
                    && s.ZahlDatSoll.HasValue).OrderBy(z => z.ZahlDatSoll)
                    .FirstOrDefaultAsync(z => z.ZahlDatSoll.Value.Year == DateTime.Today.Year
                    && z.ZahlDatSoll.Value.Month == DateTime.Today.Month
                    && z.Adresse.HasValue)
                    ?? await context.Zahlungs
                    .Where(s => s.STUDID == studid
                    && s.KURSKEY == kurskey
                    && s.ZahlDatSoll.HasValue).OrderBy(z => z.ZahlDatSoll)
                    .FirstOrDefaultAsync(z => z.ZahlDatSoll.Value > DateTime.Today
                    && z.Adresse.HasValue)
                    ?? await context.Zahlungs
                    .Where(s => s.STUDID == studid
                    && s.KURSKEY == kurskey
                    && s.ZahlDatSoll.HasValue).OrderByDescending(z => z.ZahlDatSoll)
                    .FirstOrDefaultAsync(z => z.ZahlDatSoll.Value < DateTime.Today
                    && z.Adresse.HasValue);
            }
        }

        public async Task<List<Buchungszeitraum>> GetBuchungszeitraeume()
        {
            using (var context = a1VerwaltungContextFactory.CreateDbContext())
            {
                // Returns every booking window, untracked and unfiltered.
                context.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;
                return await context.Buchungszeitraums.ToListAsync();
            }
        }

        /// <summary>
        /// Projects each window's day and month onto the current year. Von drops its time of day,
        /// and Bis keeps its hour and minute with seconds forced to 59. Now must be strictly after
        /// Von and at or before Bis. Example: a window of 1 Sep to 30 Sep 23:59 in any year becomes
        /// 1 Sep 00:00:00 to 30 Sep 23:59:59 of this year. An empty list returns false.
        /// </summary>
        public bool IsInBuchungszeitraum(List<Buchungszeitraum> buchungszeitraeume)
        {
            List<Buchungszeitraum> bz = new List<Buchungszeitraum>();
            buchungszeitraeume.ForEach(b =>
            {
                bz.Add(new Buchungszeitraum { Id = b.Id, Von = new DateTime(DateTime.Today.Year, b.Von.Month, b.Von.Day), Bis = new DateTime(DateTime.Today.Year, b.Bis.Month, b.Bis.Day, b.Bis.Hour, b.Bis.Minute, 59) });
            });
            return bz.Any(z => DateTime.Now > z.Von && DateTime.Now <= z.Bis);
        }

        /// <summary>
        /// Setzt die neuen Betreuungszeiträume und eine Zahlung für den Kursteilnehmer.
        /// </summary>
        /// <param name="studid">StudentID.</param>
        /// <param name="kurskey">kurskey.</param>
        /// <param name="betreuungBeginn">Neuer Beginn des Betreuungszeitraumes.</param>
        /// <param name="betreuungEnde">Neues Ende des Betreuungszeitraumes.</param>
        /// <param name="umsatzDat">Umsatzdatum der neuen Zahlung.</param>
        /// <param name="addZahlung">Flag für das Anlegen einer neuen Zahlung.</param>
        /// <param name="price">Wert des neuen Rechnungsbtrages.</param>  
        /// <param name="sachbearbeiter">Sachbearbeiter.</param>
        [Obsolete("Muss noch getestet werden")]
        public async Task<bool> SetTeilnehmerBetreuungszeitraum(int studid, string kurskey, DateTime betreuungBeginn, DateTime betreuungEnde, DateTime? umsatzDat, bool addZahlung, decimal price, string sachbearbeiter, bool sendAutoMail = false)
        {
            try
            {
                using (var context = a1VerwaltungContextFactory.CreateDbContext())
                {
                    // GetCurrentZahlung opens its own context, so the two queries can run
                    // concurrently without sharing one DbContext. SingleAsync throws unless
                    // exactly one enrolment matches, and the catch below turns that into false.
                    var teilnehmerTask = context.StudentKurs.Include(s => s.StudiumDokumentes).SingleAsync(s => s.STUDID == studid && s.KURSKEY == kurskey);
                    var currentZahlungTask = GetCurrentZahlung(studid, kurskey);
                    await Task.WhenAll(teilnehmerTask, currentZahlungTask);
                    var teilnehmer = teilnehmerTask.Result;
                    var currentZahlung = currentZahlungTask.Result;
                    //Bisherige Daten speichern
                    var detDatumVon = teilnehmer.BetreuungBeginn;
                    var detDatumBis = teilnehmer.BetreuungEnde;
                    //Neue Daten setzen
                    teilnehmer.BetreuungBeginn = betreuungBeginn;
                    teilnehmer.BetreuungEnde = betreuungEnde;
                    if (addZahlung)
                    {
                        // Today is the default for both dates and is kept when umsatzDat is null.
                        Zahlung zahlung = new Zahlung { BetragIST = 0, BetragSoll = 0, ZahlDatSoll = DateTime.Today, FaelligkeitDat = DateTime.Today, einganggebucht = false };
                        // Document end dates follow the new care end only when a payment is added.
                        teilnehmer.StudiumDokumentes.ToList().ForEach(d => d.DatumBis = betreuungEnde);
                        if (umsatzDat.HasValue)
                        {
                            // With UseFaelligkeiten, the target payment date stays today, and
                            // umsatzDat only sets the due date.
                            zahlung.ZahlDatSoll = verwaltungRepository.Settings.UseFaelligkeiten ? DateTime.Today : umsatzDat;
                            zahlung.FaelligkeitDat = umsatzDat;
                        }
                        zahlung.BetragSoll = price;
                        zahlung.STUDID = studid;
                        zahlung.KURSKEY = kurskey;
                        zahlung.einganggebucht = false;
                        // Address and SEPA debit type are copied from the payment chosen by
                        // GetCurrentZahlung. Without one, the student's main address (Haupt true)
                        // is used, or null if there is none.
                        if (currentZahlung != null)
                        {
                            zahlung.Adresse = currentZahlung.Adresse;
                            zahlung.SepaLastschriftArt = currentZahlung.SepaLastschriftArt;
                        }
                        else
                        {
                            // The Any check and the AID lookup run as two separate database
                            // queries.
                            zahlung.Adresse = context.Students.Where(s => s.STUDID == studid).SelectMany(x => x.Adresses).Where(s => s.Haupt ?? false).Any()
                                ? context.Students.Where(s => s.STUDID == studid).SelectMany(x => x.Adresses).Where(s => s.Haupt ?? false).Select(s => s.AID).FirstOrDefault()
                                : null;
                        }
                        zahlung.Rechnung = true;
                        zahlung.ZahlformID = 3;
                        zahlung.GebuehrArtID = 14;
                        context.Zahlungs.Add(zahlung);
                    }
                    // A status change also appends a matching StatusVerlauf row with a generated
                    // ID and the current time.
                    if (teilnehmer.StatusID == "o")
                    {
                        teilnehmer.StatusID = "p";
                        teilnehmer.StatusVerlaufs.Add(new StatusVerlauf()
                        {
                            ID = IDGenerator.GenerateNextShallowID(),
                            Beginn = DateTime.Now,
                            StatusID = "p",
                            STUDID = studid,
                            KURSKEY = kurskey
                        });
                    }
                    // Protocol entries are written only when a clerk name is given. They record
                    // the old and new period as dd.MM.yyyy plus a fixed note, and they go through
                    // the SaveChangesAsync overload that takes the log tuples.
                    if (!string.IsNullOrWhiteSpace(sachbearbeiter))
                    {
                        var alt = $"BetreuungBeginn: {detDatumVon:dd.MM.yyyy} {" ~ "} BetreuungEnde: {detDatumBis:dd.MM.yyyy}";
                        var neu = $"BetreuungBeginn: {betreuungBeginn:dd.MM.yyyy} {" ~ "} BetreuungEnde: {betreuungEnde:dd.MM.yyyy}";
                        _ = await context.SaveChangesAsync(new List<(int, string, DateTime, ProtokollArt, string, string, string)>
                        {
                            (studid, kurskey, DateTime.Now, ProtokollArt.Systemprotokoll, sachbearbeiter, alt, neu),
                            (studid, kurskey, DateTime.Now, ProtokollArt.Systemprotokoll, sachbearbeiter, "NEU EINTRAG", "Der Betreuungszeitraum wurde verlängert.")
                        });
                    }
                    else
                    {
                        await context.SaveChangesAsync();
                    }
                    // The mail is sent only after the changes are saved. Any exception before this
                    // point, including a failed save, makes the method return false.
                    if (sendAutoMail)
                    {
                        teilnehmerNotification.SendStudentAktionByUniqueName(studid, kurskey, "TNCampusAutoMailBetreuungszeitraumVerlaengert");
                    }
                    return true;
                }
            }
            catch
            {
                return false;
            }
        }
        public async Task<TeilnehmerModulEvaluationViewModel> GetNewTeilnehmerModulEvaluation(int studid, string kurskey, Guid modulId)
        {
            using var a1VerwaltungContext = a1VerwaltungContextFactory.CreateDbContext();

            var evaluation = new TeilnehmerModulEvaluationViewModel() { Kurskey = kurskey, Studid = studid, ModulId = modulId };

            // Uses the variant's training flag when StudiengangVariante is set, and the study
            // programme's flag otherwise. The result is null when no enrolment matches.
            var isAusbildungsbetrieb = a1VerwaltungContext.StudentKurs.Where(s => s.STUDID == studid && s.KURSKEY == kurskey).Select(s => s.StudiengangVariante.HasValue ? s.StudiengangVarianteNavigation.Ausbildungsstudiengang : s.KURSKEYNavigation.STUDGANGKEYNavigation.Ausbildungsstudiengang).FirstOrDefault();

            // Keeps released questions whose wizard step is active. Step 6 is excluded unless the
            // enrolment is a training programme, and a null flag counts as false. Missing type,
            // mandatory flag, ranking and step fall back to 0, false, 9999 and 1.
            evaluation.Fragen = await a1VerwaltungContext.ModulEvaluationFrages
                .Where(s => s.Freigabe == true && s.WizardStepNavigation.Aktiv == true && (((isAusbildungsbetrieb ?? false) || s.WizardStep != 6)))
                .Select(s => new ModulEvaluationFrageViewModel
                {
                    Frage = s.Frage,
                    FrageId = s.ModulEvaluationFrageId,
                    ModulEvaluationFrageTypId = s.ModulEvaluationFrageTypId ?? 0,
                    Plicht = s.Pflicht ?? false,
                    Ranking = s.Ranking ?? 9999,
                    WizardStep = s.WizardStep ?? 1,
                    WizardStepText = s.WizardStepNavigation.Titel,
                    WizardStepRanking = s.WizardStepNavigation.Ranking ?? 9999
                }).ToListAsync();

            return evaluation;
        }
        public async Task<bool> SaveModulEvaluation(TeilnehmerModulEvaluationViewModel evaluation)
        {
            using var a1VerwaltungContext = a1VerwaltungContextFactory.CreateDbContext();

            // Creates one evaluation with a timestamp and one answer row per question in the view
            // model. Both are inserted together through the navigation collection.
            var studentModulEvaluation = new StudentKursModulEvaluation()
            {
                Datum = DateTime.Now,
                KURSKEY = evaluation.Kurskey,
                ModulId = evaluation.ModulId,
                STUDID = evaluation.Studid,
                ModulEvaluationAntwortens = evaluation.Fragen.Select(s => new ModulEvaluationAntworten
                {
                    Antwort = s.Antwort,
                    ModulEvaluationFrageId = s.FrageId
                }).ToList()
            };
            a1VerwaltungContext.StudentKursModulEvaluations.Add(studentModulEvaluation);

            // True when at least one row was written.
            return await a1VerwaltungContext.SaveChangesAsync() > 0;
        }

        public async Task<bool> InsertOrUpdatePushSetting(TeilnehmerPushItem teilnehmerPushItem)
        {
            using var context = a1VerwaltungContextFactory.CreateDbContext();

            // Without a PushSettingId a new setting is inserted. Otherwise the existing row is
            // updated.
            if (!teilnehmerPushItem.PushSettingId.HasValue)
            {
                var userSetting = new PushSetting()
                {
                    Active = teilnehmerPushItem.TeilnehmerSettingActive,
                    ActiveDate = teilnehmerPushItem.TeilnehmerSettingActive ? DateTime.Now : null,
                    PushId = teilnehmerPushItem.PushId,
                    Studid = teilnehmerPushItem.Studid
                };
                context.PushSettings.Add(userSetting);
            }
            else
            {
                var userSetting = context.PushSettings.SingleOrDefault(p => p.PushsettingId == teilnehmerPushItem.PushSettingId);
                // If the id matches no row, nothing changes, SaveChangesAsync writes nothing and
                // the method returns false.
                if (userSetting != null)
                {
                    userSetting.Active = teilnehmerPushItem.TeilnehmerSettingActive;
                    userSetting.ActiveDate = teilnehmerPushItem.TeilnehmerSettingActive ? DateTime.Now : null;
                }
            }
            return await context.SaveChangesAsync() > 0;
        }

        /// <summary>
        /// Löscht alle Bemerkungen zu einem Teilnehmer
        /// </summary>
        /// <param name="studid"></param>
        /// <param name="kurskey"></param>
        /// <returns></returns>
        private async Task<bool> DeleteBemerkungen(int studid, string kurskey)
        {
            try
            {
                using (var context = a1VerwaltungContextFactory.CreateDbContext())
                {
                    // ExecuteDeleteAsync deletes the rows directly in the database without loading
                    // or tracking them, so no SaveChangesAsync is needed. The method returns true
                    // even when no rows matched, and false only on an exception.
                    await context.TeilnehmerBemerkungens.Where(s => s.Studid == studid && s.Kurskey == kurskey).ExecuteDeleteAsync();
                    return true;
                }
            }
            catch (Exception ex)
            {
                return false;
            }
        }

    }
}
