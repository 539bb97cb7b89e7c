/*
 * Replaces a participant's module with a fresh copy whose dates are rolled forward past today,
 * then resets any final document tied to that module. One database context loads the module with
 * its learning-goal modules and seminar links, deletes them and saves, then adds and saves a new
 * module row. The participant key, course key and shifted start date then drive the content
 * synchronisation and the final-document reset. Every outcome, including thrown exceptions, comes
 * back in a TeilnehmerSynchronizationResult rather than being rethrown.
 */
using Ical.Net.DataTypes;
using lorvirex.AcademyOne.Models.Core.Enums;
using lorvirex.AcademyOne.Models.Core.Verwaltung;
using Microsoft.EntityFrameworkCore;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Teilnehmer
{
    public partial class TeilnehmerSynchronizer
    {
        /// <summary>
        /// Synchronisiert Teilnehmer nach Änderung der Module
        /// </summary>
        public async Task<TeilnehmerSynchronizationResult> SynchronizeTeilnehmerOnChangedModul(Guid teilnehmerModulId, string sachbearbeiter)
        {
            // Filled step by step and returned on every path, including the catch block.
            TeilnehmerSynchronizationResult sync = new TeilnehmerSynchronizationResult();

            try
            {
                TeilnehmerModule? teilnehmerModul;
                await using (var context = a1VerwaltungContextFactory.CreateDbContext())
                {
                    // AsSplitQuery loads each included collection with its own query. The includes
                    // matter because the Remove steps below delete exactly these loaded children.
                    teilnehmerModul = await context.TeilnehmerModules
                        .AsSplitQuery()
                        .Include(s => s.StudiumLZModules)
                        .Include(s => s.StudiumSems)
                        .ThenInclude(s => s.StudentSeminar)
                        .SingleOrDefaultAsync(s => s.TeilnehmerModulID == teilnehmerModulId);

                    // A missing row and a row without AblaufDatum both go to the else branch,
                    // which reports the same "not found" message.
                    if (teilnehmerModul != null && teilnehmerModul.AblaufDatum != null)
                    {
                        var variante = await context.TeilnehmerModules
                            .Where(s => s.TeilnehmerModulID == teilnehmerModulId)
                            .Select(x => x.StudentKur.StudiengangVariante)
                            .SingleOrDefaultAsync();

                        // Validity in months comes from a type 1 template for this module. When
                        // variante is null the variant filter becomes true, so any variant's
                        // template matches and the first row returned wins. A null result leaves
                        // both dates unchanged.
                        var monate = await context.TemplateStudiengangModules
                            .Where(s =>
                                s.ModulID == teilnehmerModul.ModulID &&
                                s.ModulTypId == 1 &&
                                s.MonateGueltigkeit != null &&
                                (variante != null ? s.StudiengangVariante == variante :
                                true))
                            .Select(s => s.MonateGueltigkeit)
                            .FirstOrDefaultAsync();

                        var studid = teilnehmerModul.STUDID;
                        var kurskey = teilnehmerModul.KURSKEY;

                        // Without a StartDatum the start begins equal to AblaufDatum. Both dates
                        // then move by the same months, so the gap between them is kept.
                        var startDatum = teilnehmerModul.StartDatum ?? teilnehmerModul.AblaufDatum!.Value;
                        var ablaufDatum = teilnehmerModul.AblaufDatum!.Value;
                        var modul = teilnehmerModul.ModulID;

                        if (monate != null)
                        {
                            // Example: AblaufDatum is five months before today and monate is 3.
                            // Two passes shift both dates by six months, ending one month after
                            // today. An AblaufDatum of today or later is not shifted.
                            while (ablaufDatum < DateTime.Today)
                            {
                                startDatum = startDatum.AddMonths(monate.Value);
                                ablaufDatum = ablaufDatum.AddMonths(monate.Value);
                            }
                        }

                        // Set before any deletion, so the result still identifies the participant
                        // if a later step throws.
                        sync.Studid = teilnehmerModul.STUDID;
                        sync.KursKey = teilnehmerModul.KURSKEY;

                        // The version is formatted with one decimal, so 2 becomes "Version: 2.0".
                        // If no module matches, modulData is null and the interpolations below
                        // produce empty text.
                        var modulData = await context.Moduls.Where(s => s.IDModul == modul)
                            .Select(x => new
                            {
                                modulname = x.ModulName,
                                modulcode = x.ModulCode,
                                modulversion = x.ModulVersionVersionModul != null ? "Version: " + x.ModulVersionVersionModul.Version.ToString("0.0"): string.Empty
                            }).SingleOrDefaultAsync();

                        context.TeilnehmerModules.Remove(teilnehmerModul);
                        // Collected before the RemoveRange calls, so the seminars are read from
                        // the loaded StudiumSems graph.
                        var studentSeminarsToRemove = teilnehmerModul.StudiumSems.Where(s => s.StudentSeminarID != null).Select(x => x.StudentSeminar).ToList();
                        context.StudiumLZModules.RemoveRange(teilnehmerModul.StudiumLZModules);
                        context.StudentSeminars.RemoveRange(studentSeminarsToRemove);
                        context.StudiumSems.RemoveRange(teilnehmerModul.StudiumSems);
                        context.TeilnehmerModules.Remove(teilnehmerModul);


                        // The protocol text joins name, code and version with " | " and skips
                        // blank parts, e.g. "Name | C1 | Version: 2.0". Here the module text comes
                        // before "GELÖSCHT"; the insert below swaps the order, putting "NEU
                        // EINTRAG" first.
                        await context.SaveChangesAsync(new List<(int, string, DateTime, ProtokollArt, string, string, string)> { (studid, kurskey, DateTime.Now, ProtokollArt.ModulHinzugefuegt, sachbearbeiter, $"{modulData?.modulname}{(!string.IsNullOrWhiteSpace(modulData?.modulcode) ? $" | {modulData?.modulcode}" : "")}{(!string.IsNullOrWhiteSpace(modulData?.modulversion) ? $" | {modulData?.modulversion}" : "")}", "GELÖSCHT") });

                        // The replacement gets a new Guid and the shifted StartDatum. No
                        // AblaufDatum is set on it here.
                        context.TeilnehmerModules.Add(new TeilnehmerModule
                        {
                            TeilnehmerModulID = Guid.NewGuid(),
                            BerechnungManuell = false,
                            Gesperrt = false,
                            KURSKEY = kurskey,
                            STUDID = studid,
                            ModulID = modul,
                            ModulTypId = 1,
                            StartDatum = startDatum,
                        });

                        await context.SaveChangesAsync(new List<(int, string, DateTime, ProtokollArt, string, string, string)> { (studid, kurskey, DateTime.Now, ProtokollArt.ModulHinzugefuegt, sachbearbeiter, "NEU EINTRAG", $"{modulData?.modulname}{(!string.IsNullOrWhiteSpace(modulData?.modulcode) ? $" | {modulData?.modulcode}" : "")}{(!string.IsNullOrWhiteSpace(modulData?.modulversion) ? $" | {modulData?.modulversion}" : "")}") });


                        // Runs only after the new row has been saved, and receives the shifted
                        // start date.
                        await SynchronizeTeilnehmerWithModulInhalten(studid, kurskey, sachbearbeiter, startDatum);

                        // Runs synchronously and compares Modul as a nullable Guid. If more than
                        // one document matches, SingleOrDefault throws, and the catch block below
                        // handles it.
                        var abschlussModul = context.StudentKursAbschlussDokumentes
                            .Include(s => s.StudentKursAbschlussDokumenteDokument).SingleOrDefault(x => x.STUDID == studid && x.KURSKEY == kurskey && x.Modul == (Guid?)modul);

                        if (abschlussModul != null)
                        {
                            if(abschlussModul.StudentKursAbschlussDokumenteDokument != null)
                            {
                                // The archive date falls back from Druckdatum to BearbeitungDatum
                                // to now. It has to be read before the resets below clear those
                                // fields.
                                context.StudentKursAbschlussDokumenteArchivs.Add(new()
                                {
                                    Datum = abschlussModul.Druckdatum ?? abschlussModul.BearbeitungDatum ?? DateTime.Now,
                                    Dokument = abschlussModul.StudentKursAbschlussDokumenteDokument.Dokument,
                                    Sachbearbeiter = abschlussModul.Sachbearbeiter,
                                    VersandTypId = abschlussModul.VersandTypId,
                                    StudentKursAbschlussDokumentId = abschlussModul.StudentKursAbschlussDokumenteId
                                });

                                context.StudentKursAbschlussDokumenteDokuments.Remove(abschlussModul.StudentKursAbschlussDokumenteDokument);
                            }


                            // Clears the processing state so the document counts as unvalidated
                            // and unprinted. Its Lernzieldatum follows the new start date.
                            abschlussModul.Sachbearbeiter = null;
                            abschlussModul.VersandTypId = null;
                            abschlussModul.BearbeitungDatum = null;
                            abschlussModul.Validiert = false;
                            abschlussModul.Protokoll = string.Empty;
                            abschlussModul.Druckdatum = null;
                            abschlussModul.Lernzieldatum = startDatum;


                            await context.SaveChangesAsync(new List<(int, string, DateTime, ProtokollArt, string, string, string)> { (studid, kurskey, DateTime.Now, ProtokollArt.ModulHinzugefuegt, sachbearbeiter, "NEU EINTRAG", $"Abschlussdokument zurückgesetzt: {modulData?.modulname}{(!string.IsNullOrWhiteSpace(modulData?.modulcode) ? $" | {modulData?.modulcode}" : "")}{(!string.IsNullOrWhiteSpace(modulData?.modulversion) ? $" | {modulData?.modulversion}" : "")}") });
                        }

                        sync.Success = true;

                        return sync;
                    }
                    else
                    {
                        // Also reached when the module exists but has no AblaufDatum.
                        sync.Exception = new Exception("Teilnehmermodul konnte nicht gefunden werden!");
                        sync.Success = false;
                        return sync;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from the queries, saves or synchronisation call ends here and is
                // returned instead of rethrown.
                sync.Exception = ex;
                sync.Success = false;
                return sync;
            }
        }
    }
}
