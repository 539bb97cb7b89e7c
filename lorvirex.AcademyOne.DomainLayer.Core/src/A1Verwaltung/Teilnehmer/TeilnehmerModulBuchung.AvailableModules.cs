/*
 * Builds the module list offered for booking in a course. getAvailableModules gathers active
 * Buchungszeitraum rows, course data, ECTS totals and program settings, lets ValidateKursErrors
 * decide which modules are allowed, may narrow them through ValidateBuchungswunsch, and appends
 * ECTS summary rows and a hint as extra entries. ValidateModule adds period and template messages
 * to a caller's list. HandleBuchungswunsch picks the wished module and records an error when it
 * has an open status and no passed exam.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Teilnehmer;
using lorvirex.AcademyOne.Interessent.Model;
using lorvirex.AcademyOne.Models.Core;
using lorvirex.AcademyOne.Models.Core.Enums;
using lorvirex.AcademyOne.Models.Core.Verwaltung;
using Microsoft.EntityFrameworkCore;

#endregion Using Directives

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Teilnehmer
{
    public partial class TeilnehmerModulBuchung
    {
        public async Task<List<TemplateStudiengangModulViewModel>> getAvailableModules(bool isVerwaltung,int studid, string kursKey, string studiengangKey, int zieljahr)
        {
            using var a1VerwaltungContext = a1VerwaltungContextFactory.CreateDbContext();
            var bestanden = await a1Service.HatModulMitMindestensEinemLernzielStatusBestandenOderBewertung(kursKey);
            var zeitraum = await a1VerwaltungContext.Buchungszeitraums.Where(s => s.IsActive).ToListAsync();
            // Course data is only loaded outside administration; in administration an empty
            // KursBaseViewModel is passed on and also used for the ECTS sum below.
            var kurs = !isVerwaltung ? await a1Service.GetKursInformation(a1VerwaltungContext, kursKey) : new KursBaseViewModel();
            var ectsGesamt = await a1Service.GetKursECTSGesamt(kursKey);
            var erlaubteModule = await ValidateKursErrors(errors.CheckIfKursIsWhitelisted, a1VerwaltungContext, kurs, zeitraum, bestanden, ectsGesamt, true);
            var einstellungen = await GetSettingsForStudiengangAsync(studid, kursKey, studiengangKey, zieljahr);
            var erlaubteModuleFiltered = erlaubteModule;
            // The Master Spezialisierung entry is removed only for this program, and only the
            // ValidateBuchungswunsch branch below sees the filtered list.
            if (einstellungen.StudiengangKey == Constants.StudiengangKeys.MasterWirtschaftUndRechtSpezialisierung)
                erlaubteModuleFiltered = erlaubteModule.Where(m => m.ModulCode != "Master Spezialisierung").ToList();

            // Booking wishes are validated only for participants who have not submitted yet.
            // Administration and submitted states get the allowed modules directly, and the rows
            // added below go into whichever list is chosen here.
            var availableModules = !einstellungen.SubmitButton && !isVerwaltung
                ? ValidateBuchungswunsch(einstellungen, erlaubteModuleFiltered)
                : erlaubteModule;

            #region ECTS
            var ects = kurs.KursECTS + ectsGesamt;
            var gesamt = ects + einstellungen.TotalECTSForBuchung;
            // gesamt is computed before rounding, so both values are rounded to one decimal
            // separately. KursECTS 40, ectsGesamt 12.34 and TotalECTSForBuchung 8 give ects 52.3
            // and gesamt 60.3, and 52.3 + 8 passes the 60 check below.
            ects = Math.Round(ects, 1);
            gesamt = Math.Round(gesamt, 1);
            // The second test uses the settings' own KursECTS instead of the course sum and
            // applies only when the program name contains the Master Lehramt key.
            if (ects + einstellungen.TotalECTSForBuchung >= 60 || (einstellungen.KursECTS + einstellungen.TotalECTSForBuchung >= 60 && einstellungen.StudiengangName.Contains(Constants.StudiengangKeys.MasterLehramt)))
            {
                availableModules.Add(new TemplateStudiengangModulViewModel()
                {
                    ModulName = Constants.STATUS_O_K,
                    Bemerkung = "ECTS<br />" + ConvertToECTSString(einstellungen.TotalECTSForBuchung) + " (aktuell)<br />" + ConvertToECTSString(ects) + " (Summe)"
                });
            }
            // This summary row is always added; the de-DE "N" format gives two decimals with a
            // decimal comma, so 60.3 appears as 60,30.
            availableModules.Add(new TemplateStudiengangModulViewModel()
            {
                ModulName = einstellungen.TotalECTS.ToString("N", new CultureInfo("de-DE")) + " (neue ECTS)<br />"
                          + gesamt.ToString("N", new CultureInfo("de-DE")) + " (Gesamt)"
            });
            if (einstellungen.StudiengangKey == Constants.StudiengangKeys.ParallelstudiumUBW)
            {
                availableModules.Add(new TemplateStudiengangModulViewModel()
                {
                    ModulName = "Hinweis",
                    Bemerkung = "Bitte beachten Sie unser Anmeldeverfahren. Alle weiteren Informationen und Fristen finden Sie unter \"Lernplattform->My Studies->Im 2. Studiengang eingeschrieben\" und unter \"Lernplattform->trans-ferStudies->Bestätigung der Zulieferung\""
                });
            }
            #endregion ECTS
            return availableModules;
        }


        /// <summary>
        /// valid is never changed, so the method returns true whenever it completes; its effect is
        /// the rows it adds to existingModules.
        /// </summary>
        internal async Task<bool> ValidateModule(A1VerwaltungContext context, KursBaseViewModel kurs, List<Buchungszeitraum> ZeitraumList, List<TemplateStudiengangModul> templateModuls, bool hatBestanden, List<TemplateStudiengangModulViewModel> existingModules, StudiengangEinstellungViewModel einstellungen, double? ectsKurs)
        {
            var valid = true;

            #region Zeitraum
            // Zeitraum 
            if (ZeitraumList.Any())
            {
                // Period checks run only when at least one active period was given. Each returned
                // pair becomes a row with the key as name and the value as remark, added without a
                // duplicate check.
                var zeitraum = await CheckZeitraum(context, kurs, ZeitraumList);
                var wrongZeitraum = await ValidateZeitraum(kurs, templateModuls, ZeitraumList, zeitraum, einstellungen, einstellungen.SkipModulErstmaligBuchbar, ectsKurs);
                foreach (var item in wrongZeitraum)
                {
                    existingModules.Add(new TemplateStudiengangModulViewModel() { Bemerkung = item.Value, ModulName = item.Key });
                }
            }
            #endregion Zeitraum

            #region Template
            var modules = await ValidateTemplateModule(kurs, templateModuls, hatBestanden, einstellungen.SkipModulErstmaligBuchbar, ectsKurs, einstellungen.StudiengangKey, einstellungen.SkipKursMitBestimmtenStatus);
            foreach (var item in modules)
            {
                // Template messages are added only when no row of that name exists yet, so a
                // period message or an earlier entry with the same name takes precedence.
                var modul = existingModules.FirstOrDefault(m => m.ModulName == item.Key);
                if (modul == null)
                    existingModules.Add(new TemplateStudiengangModulViewModel() { Bemerkung = item.Value, ModulName = item.Key });
            }
            #endregion Template
            return valid;
        }


        private async Task<TemplateStudiengangModulViewModel?> HandleBuchungswunsch(StudiengangEinstellungViewModel einstellung, List<TemplateStudiengangModulViewModel> modules)
        {
            if (string.IsNullOrWhiteSpace(einstellung.Buchungswunsch))
                return null;

            var module = modules.Find(m => m.ModulName == einstellung.Buchungswunsch);
            if (module == null) return null;

            // The empty string is listed so that a module without a status is also treated as
            // open.
            string[] invalidstatus = ["", Constants.STATUS_K_N_I, Constants.STATUS_IN_WARTEN, Constants.STATUS_IN_PRUEFUNG];
            if (invalidstatus.Contains(module.Status))
            {
                var pruefungen = await GetPruefungenForTNModul(einstellung.StudID, einstellung.KursKey, module.ModulCode);
                // The error is recorded only when no exam for this module succeeded. The module is
                // returned either way, so callers must inspect Errors.
                if (pruefungen.Where(p => p.pruefungErfolg == true).Count() == 0)
                {
                    einstellung.Errors.Add(Constants.PRUEFUNG_MAXIMAL_ZULAESSIG, module.ModulName);
                }
            }

            return module;
        }
    }
}
