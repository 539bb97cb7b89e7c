/*
 * Brings a participant's StudiumDokumente rows for one StudID and KursKey in line with course
 * documents, module contents, or a certificate print date, writing every change through one EF
 * Core context per call. The first two methods load the participant's existing rows that have a
 * KursDokID and match source items to them by KursDokID. They update the fields of matching rows
 * and create new rows for the rest, then attach the new rows and save. Saving uses the logging
 * overload with a second context when a Protokoll factory exists and a Sachbearbeiter name is
 * given, and plain SaveChangesAsync otherwise. Exceptions thrown while saving are returned in
 * TeilnehmerSynchronizationResult with Success false, while exceptions raised before the try block
 * still reach the caller.
 */
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels;
using lorvirex.AcademyOne.Models.Core;
using lorvirex.AcademyOne.Models.Core.Repositories;
using lorvirex.AcademyOne.Models.Core.Verwaltung;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Teilnehmer;

public partial class TeilnehmerSynchronizer
{
    /// <summary>
    /// Syncs course documents into the participant's rows. A caller may pass teilnehmer and
    /// studiengang to skip loading them. Whether a document is present is decided on
    /// teilnehmer.StudiumDokumente, but the rows that are changed or deleted are the ones this
    /// method loads itself.
    /// </summary>
    public async Task<TeilnehmerSynchronizationResult> SynchronizeKursStudiumDokumente(
    int studid, string kursKey, string sachbearbeiter,
    TeilnehmerViewModel teilnehmer = null, StudiengangViewModel studiengang = null)
    {
        // The context is disposed when the method returns, so every entity it tracks has to be
        // saved inside this method.
        using var a1VerwaltungContext = a1VerwaltungContextFactory.CreateDbContext();
        var tnSyncResult = new TeilnehmerSynchronizationResult
        {
            Studid = studid,
            KursKey = kursKey
        };
        // The query is started without awaiting, so it runs while the participant and course
        // documents are fetched. Nothing else uses a1VerwaltungContext until it is awaited further
        // down.
        var dbStudiumDokumenteTask =
        a1VerwaltungContext.StudiumDokumentes.Where(s => s.STUDID ==
        studid && s.KURSKEY == kursKey && s.KursDokID != null).ToListAsync();
        // When no participant is passed, the base data and its StudiumDokumente are loaded in
        // parallel and joined, so the presence checks below have a list to work on.
        if (teilnehmer == null)
        {
            var teilnehmerTask = GetBaseTeilnehmerForSynchronizationAsync(studid, kursKey);
            var tnStudiumDokumenteTask = GetTeilnehmerStudiumDokumenteAsync(null, studid, kursKey);
            await Task.WhenAll(teilnehmerTask, tnStudiumDokumenteTask);
        teilnehmer = teilnehmerTask.Result;
        teilnehmer.StudiumDokumente = tnStudiumDokumenteTask.Result;
        }
        // Without a studiengang, a bare view model is built that carries only the course's
        // Kursdokumente, which is all this method reads from it.
        if (studiengang == null)
        {
            var kursdok = await GetKursDokumenteAsync(kursKey);
            studiengang = new StudiengangViewModel();
            studiengang.Kursdokumente = kursdok;
        }
        // From here on, dbStudiumDokumente is the working set. Rows created below are appended to
        // it, so the AttachRange call further down covers old and new rows together.
        await Task.WhenAll([dbStudiumDokumenteTask,]);
        var dbStudiumDokumente = dbStudiumDokumenteTask.Result;
        List<StudiumDokumente> deleteStudiumDokumente = new List<StudiumDokumente>();
        // Documents tied to a variant are considered only for participants that have a
        // VariantenId. With a null VariantenId this whole block is skipped.
        if (teilnehmer.VariantenId != null)
        {
        studiengang.Kursdokumente.Where(s =>
        s.VarianteId != null).ToList().ForEach(kursdokument =>
        {
        // Example with VariantenId 2: a variant-2 document not yet present is created, a present
        // variant-3 document is deleted, and a present variant-2 document is updated. An absent
        // variant-3 document is left alone.
        if (!teilnehmer.StudiumDokumente.Any(u => u.KursDokId != null &&
        u.KursDokId == kursdokument.KursDokumentId) &&
        kursdokument.VarianteId == teilnehmer.VariantenId.Value)
        {
        // With UseVertragsbeginnInsteadOfKursbeginn off, DatumBis is the course document's Bis.
        // With it on, DatumBis is the participant's BetreuungszeitEnde, or Bis when that is null.
        StudiumDokumente studiumDokumente = new StudiumDokumente()
        {
        KursDokID = kursdokument.KursDokumentId,
        Datei = kursdokument.Datei,
        DatumBis = !verwaltungRepository.Settings.UseVertragsbeginnInsteadOfKursbeginn ?
        kursdokument.Bis : teilnehmer.BetreuungszeitEnde ?? kursdokument.Bis,
        DatumVon = kursdokument.Von,
        DokumentenTyp = kursdokument.DokumentenTyp,
        Lernblitz = kursdokument.Lernblitz,
        LernblitzKey = kursdokument.LernblitzKey,
        LHID = kursdokument.LehreinheitId,
        KURSKEY = teilnehmer.KursKey,
        STUDID = teilnehmer.Studid,
        Titel = kursdokument.Titel,
        OCVisible = true
        };
        dbStudiumDokumente.Add(studiumDokumente);
        }
        else if (teilnehmer.StudiumDokumente.Any(u => u.KursDokId != null &&
        u.KursDokId == kursdokument.KursDokumentId) &&
        kursdokument.VarianteId != teilnehmer.VariantenId.Value)
        {
        // First throws when the KursDokId appears in teilnehmer.StudiumDokumente but not among the
        // rows loaded above. This runs outside the try block, so that exception reaches the caller
        // instead of landing in the result.
        StudiumDokumente studiumDokumente = dbStudiumDokumente.First(t => t.STUDID == teilnehmer.Studid
        && t.KURSKEY == teilnehmer.KursKey && t.KursDokID == kursdokument.KursDokumentId);
        deleteStudiumDokumente.Add(studiumDokumente);
        }
        else if (teilnehmer.StudiumDokumente.Any(u => u.KursDokId != null &&
        u.KursDokId == kursdokument.KursDokumentId))
        {
        // A present document whose variant matches is refreshed in place with the course
        // document's current values. The same DatumBis rule applies as for new rows.
        StudiumDokumente studiumDokumente = dbStudiumDokumente.First(t => t.STUDID == teilnehmer.Studid
        && t.KURSKEY == teilnehmer.KursKey && t.KursDokID == kursdokument.KursDokumentId);
        studiumDokumente.Datei = kursdokument.Datei;
        studiumDokumente.DatumVon = kursdokument.Von;
        studiumDokumente.DatumBis = !verwaltungRepository.Settings.UseVertragsbeginnInsteadOfKursbeginn ?
        kursdokument.Bis : teilnehmer.BetreuungszeitEnde ?? kursdokument.Bis;
        studiumDokumente.DokumentenTyp = kursdokument.DokumentenTyp;
        studiumDokumente.Lernblitz = kursdokument.Lernblitz;
        studiumDokumente.LernblitzKey = kursdokument.LernblitzKey;
        studiumDokumente.LHID = kursdokument.LehreinheitId;
        studiumDokumente.Titel = kursdokument.Titel;
        }
        });
        }
        // Documents without a variant apply to every participant, whatever its VariantenId, and
        // are either created or refreshed.
        studiengang.Kursdokumente.Where(s => s.VarianteId == null)
        .ToList().ForEach(kursdokument =>
        {
        if (!teilnehmer.StudiumDokumente.Any(u => u.KursDokId != null &&
        u.KursDokId == kursdokument.KursDokumentId))
        {
        StudiumDokumente studiumDokumente = new StudiumDokumente()
        {
        KursDokID = kursdokument.KursDokumentId,
        Datei = kursdokument.Datei,
        DatumBis = !verwaltungRepository.Settings.UseVertragsbeginnInsteadOfKursbeginn ?
        kursdokument.Bis : teilnehmer.BetreuungszeitEnde ?? kursdokument.Bis,
        DatumVon = kursdokument.Von,
        DokumentenTyp = kursdokument.DokumentenTyp,
        Lernblitz = kursdokument.Lernblitz,
        LernblitzKey = kursdokument.LernblitzKey,
        LHID = kursdokument.LehreinheitId,
        KURSKEY = teilnehmer.KursKey,
        STUDID = teilnehmer.Studid,
        Titel = kursdokument.Titel,
        OCVisible = true
        };
        dbStudiumDokumente.Add(studiumDokumente);
        }
        else
        {
        // As above, this lookup expects the row to be among the loaded rows and throws outside the
        // try block if it is not.
        StudiumDokumente studiumDokumente = dbStudiumDokumente.First(t => t.STUDID == teilnehmer.Studid
        && t.KURSKEY == teilnehmer.KursKey &&
        t.KursDokID == kursdokument.KursDokumentId);
        studiumDokumente.Datei = kursdokument.Datei;
        studiumDokumente.DatumVon = kursdokument.Von;
        studiumDokumente.DatumBis = !verwaltungRepository.Settings.UseVertragsbeginnInsteadOfKursbeginn ?
        kursdokument.Bis : teilnehmer.BetreuungszeitEnde ?? kursdokument.Bis;
        studiumDokumente.DokumentenTyp = kursdokument.DokumentenTyp;
        studiumDokumente.Lernblitz = kursdokument.Lernblitz;
        studiumDokumente.LernblitzKey = kursdokument.LernblitzKey;
        studiumDokumente.LHID = kursdokument.LehreinheitId;
        studiumDokumente.Titel = kursdokument.Titel;
        }
        });
        // New instances enter the context's tracking here. Rows from the query are tracked by this
        // context already, so their edited properties are picked up on save.
        a1VerwaltungContext.AttachRange(dbStudiumDokumente);
        // Rows marked for removal are deleted by the same SaveChanges call that stores the
        // additions and updates.
        a1VerwaltungContext.RemoveRange(deleteStudiumDokumente);
        try
        {
        // The logging overload is used only when both the Protokoll factory and a non-blank
        // Sachbearbeiter are available. A null, empty or whitespace name saves without it.
        if (a1ProtokollContextFactory is not null && !string.IsNullOrWhiteSpace(sachbearbeiter))
        await a1VerwaltungContext.SaveChangesAsync(a1ProtokollContextFactory.CreateDbContext(),
        A1VerwaltungContext.ProtokollTyp.Teilnehmer, sachbearbeiter);
        else
        await a1VerwaltungContext.SaveChangesAsync();
        tnSyncResult.Success = true;
        return tnSyncResult;
        }
        catch (Exception error)
        {
        // A failed save is reported through the result rather than thrown, so callers must check
        // Success.
        tnSyncResult.Success = false;
        tnSyncResult.Exception = error;
        return tnSyncResult;
        }
    }

    /// <summary>
    /// Gehört ein Teilnehmer zu einem Modul dann werden automatisch die Projekte des Moduls als Dokumente hinzugefügt, sofern
    ///  diese in den Systemeinstellungen so hinterlegt sind und einen Stichtag definiert haben. Der Stichtag fügt ein Dokument nur
    ///  dann hinzu, wenn der Stichtag im aktuellen Zeitpunkt liegt (also nicht in der Zukunft liegt). Ist kein Stichtag hinterlegt
    ///  wird das Projekt dort automatisch hinzugefügt. 
    /// </summary>
    /// <param name="studid">StudID des Teilnehmers</param>
    /// <param name="kursKey">Kursschlüssel des Teilnehmers</param>
    /// <param name="sachbearbeiter">Sachbearbeiter Name</param>
    /// <param name="stichtag">Optional: Stichtag</param>
    public async Task<TeilnehmerSynchronizationResult> SynchronizeTeilnehmerWithModulInhalten(
        int studid, string kursKey, string sachbearbeiter, DateTime? stichtag = null)
    {
        // Passes null for modulIds, so the modules are derived from the participant's own
        // assignments.
        return await SynchronizeTeilnehmerWithModulInhalten(null, studid, kursKey, sachbearbeiter, stichtag);
    }

    /// <summary>
    /// Gehört ein Teilnehmer zu einem Modul dann werden automatisch die Projekte des Moduls als Dokumente hinzugefügt, sofern
    ///  diese in den Systemeinstellungen so hinterlegt sind und einen Stichtag definiert haben. Der Stichtag fügt ein Dokument nur
    ///  dann hinzu, wenn der Stichtag im aktuellen Zeitpunkt liegt (also nicht in der Zukunft liegt). Ist kein Stichtag hinterlegt
    ///  wird das Projekt dort automatisch hinzugefügt. 
    /// </summary>
    /// <param name="modulIds">Sofern vorhanden, Module die der Teilnehmer zugeordnet ist, ansonsten NULL / Information,
    ///         wird dies ermittelt</param>
    /// <param name="studid">StudID des Teilnehmers</param>
    /// <param name="kursKey">Kursschlüssel des Teilnehmers</param>
    /// <param name="sachbearbeiter">Sachbearbeiter Name</param>
    /// <param name="stichtag">Optional: Stichtag</param>
    public async Task<TeilnehmerSynchronizationResult> SynchronizeTeilnehmerWithModulInhalten(
        HashSet<Guid> modulIds, int studid, string kursKey, string sachbearbeiter, DateTime? stichtag = null)
    {
        // Syncs module contents and other module contents into the participant's rows. It only
        // adds or updates rows and never deletes any.
        using var a1VerwaltungContext = a1VerwaltungContextFactory.CreateDbContext();
        var tnSyncResult = new TeilnehmerSynchronizationResult
        {
            Studid = studid,
            KursKey = kursKey
        };
        var dbStudiumDokumenteTask =
        a1VerwaltungContext.StudiumDokumentes.Where(s => s.STUDID ==
        studid && s.KURSKEY == kursKey && s.KursDokID != null).ToListAsync();
        // The single query is awaited right away, so unlike the course document sync nothing
        // overlaps with it.
        await Task.WhenAll([dbStudiumDokumenteTask,]);
        var dbStudiumDokumente = dbStudiumDokumenteTask.Result;
        List<StudiumDokumente> deleteStudiumDokumente = new List<StudiumDokumente>();
        // The participant is needed for its Studid and KursKey in the module lookup and for
        // KURSKEY on the new rows.
        var teilnehmer = await GetBaseTeilnehmerForSynchronizationAsync(studid, kursKey);
        
        ConcurrentBag<ProjektZugangsdatenViewModel> projektZugangsdatenForStudid = new ConcurrentBag<ProjektZugangsdatenViewModel>();
        // If the module lookup returns null, modulIds stays null and no content is synced. A
        // passed empty set has the same effect, and the save below then has nothing to write.
        if (modulIds == null)
        {
            var baseModuleTask = GetTeilnehmerModulAsync(studid, kursKey);
            await Task.WhenAll(baseModuleTask);
            var baseModuleList = baseModuleTask.Result;
            if (baseModuleList != null)
            {
                modulIds = new HashSet<Guid>();
                foreach (var baseModule in baseModuleList)
                    modulIds.Add(baseModule.ModulId);
            }
        }
        if (modulIds != null && modulIds.Count > 0)
        {
            // The three lookups run concurrently and are joined before any row is touched.
            var baseModuleTask = GetModuleWithInhaltendAsync(modulIds.ToList(), teilnehmer.Studid, teilnehmer.KursKey);
            var zugangTask = GetTeilnehmerProjektZugangsdatenAsync(teilnehmer.Studid, null, null, false);
            var moduleOtherInhaltTask = GetModuleOtherInhalteAsync(modulIds.ToList());
            await Task.WhenAll(baseModuleTask, zugangTask, moduleOtherInhaltTask);
            var baseModuleList = baseModuleTask.Result;
            var zugangList = zugangTask.Result;
            foreach (var zug in zugangList)
                projektZugangsdatenForStudid.Add(zug);
            var moduleOtherInhalte = moduleOtherInhaltTask.Result;
            foreach (var baseModule in baseModuleList)
            {
                foreach (var inhalt in baseModule.ModulInhaltViewModels)
                {
                    // Presence is checked against dbStudiumDokumente, which grows as rows are
                    // added. A KursDokId that appears in two modules therefore creates one row and
                    // then updates that same row.
                    if (dbStudiumDokumente.Any(u => u.KursDokID != null &&
                    u.KursDokID == inhalt.KursDokId))
                    {
                        // The loaded rows are already filtered to studid and kursKey, so this
                        // match in practice reduces to KursDokID.
                        StudiumDokumente studiumDokumente = dbStudiumDokumente.First(t => t.STUDID == studid
                        && t.KURSKEY == kursKey && t.KursDokID == inhalt.KursDokId);
                        studiumDokumente.Datei = inhalt.Datei;
                        studiumDokumente.DatumVon = inhalt.Von;
                        // A missing Bis falls back to Von, so content with only a Von gets an
                        // entry that starts and ends at the same moment.
                        studiumDokumente.DatumBis = inhalt.Bis ?? inhalt.Von;
                        // The type is always set to Dokument, including on existing rows that had
                        // another type.
                        studiumDokumente.DokumentenTyp = A1DokumentenTyp.Dokument;
                        studiumDokumente.LernblitzKey = inhalt.LernblitzKey;
                        studiumDokumente.LHID = inhalt.LehreinheitId;
                        studiumDokumente.Titel = inhalt.Titel;
                    }
                    else
                    {
                        // Content that is not present yet is added only if it passes the
                        // Stichtag rule. Without a Stichtag, all content is taken. With one, only
                        // content whose Von falls on or before the Stichtag's day is taken, and the
                        // time of day is ignored. Example: Von at 18:00 and the Stichtag at 08:00
                        // on the same day still qualifies. Content with Von null is skipped when a
                        // Stichtag is given.
                        if (!stichtag.HasValue || inhalt.Von.HasValue && inhalt.Von.Value.Date <= stichtag.Value.Date)
                        {
                            StudiumDokumente studiumDokumente = new StudiumDokumente()
                            {
                                KursDokID = inhalt.KursDokId,
                                Datei = inhalt.Datei,
                                DatumBis = inhalt.Bis ?? inhalt.Von,
                                DatumVon = inhalt.Von,
                                DokumentenTyp = A1DokumentenTyp.Dokument,
                                LernblitzKey = inhalt.LernblitzKey,
                                LHID = inhalt.LehreinheitId,
                                KURSKEY = teilnehmer.KursKey,
                                STUDID = studid,
                                Titel = inhalt.Titel,
                                OCVisible = true
                            };
                            dbStudiumDokumente.Add(studiumDokumente);

                        }
                    }
                }
            }
            // Other module contents are added without the Stichtag rule. They are handled after
            // the module contents, so for a KursDokId found in both lists the values from this
            // loop win.
            foreach (var moduleOtherInhalt in moduleOtherInhalte)
            {
                if (dbStudiumDokumente.Any(u => u.KursDokID != null &&
                u.KursDokID == moduleOtherInhalt.KursDokId))
                {
                    StudiumDokumente studiumDokumente = dbStudiumDokumente.First(t => t.STUDID == studid
                    && t.KURSKEY == kursKey && t.KursDokID == moduleOtherInhalt.KursDokId);
                    studiumDokumente.Datei = moduleOtherInhalt.Datei;
                    studiumDokumente.DatumVon = moduleOtherInhalt.Von;
                    studiumDokumente.DatumBis = moduleOtherInhalt.Bis ?? moduleOtherInhalt.Von;
                    studiumDokumente.DokumentenTyp = A1DokumentenTyp.Dokument;
                    studiumDokumente.LernblitzKey = moduleOtherInhalt.LernblitzKey;
                    studiumDokumente.LHID = moduleOtherInhalt.LehreinheitId;
                    studiumDokumente.Titel = moduleOtherInhalt.Titel;
                }
                else
                {
                    StudiumDokumente studiumDokumente = new StudiumDokumente()
                    {
                        KursDokID = moduleOtherInhalt.KursDokId,
                        Datei = moduleOtherInhalt.Datei,
                        DatumBis = moduleOtherInhalt.Bis ?? moduleOtherInhalt.Von,
                        DatumVon = moduleOtherInhalt.Von,
                        DokumentenTyp = A1DokumentenTyp.Dokument,
                        LernblitzKey = moduleOtherInhalt.LernblitzKey,
                        LHID = moduleOtherInhalt.LehreinheitId,
                        KURSKEY = teilnehmer.KursKey,
                        STUDID = studid,
                        Titel = moduleOtherInhalt.Titel,
                        OCVisible = true
                    };
                    dbStudiumDokumente.Add(studiumDokumente);
                }
            }
        }

        // Only rows created above are new to the context. The others were loaded by it and are
        // saved with their changed fields.
        a1VerwaltungContext.AttachRange(dbStudiumDokumente);
        a1VerwaltungContext.RemoveRange(deleteStudiumDokumente);
        try
        {
            // Same logging rule as in the course document sync: protocol only with a factory and a
            // non-blank Sachbearbeiter.
            if (a1ProtokollContextFactory is not null && !string.IsNullOrWhiteSpace(sachbearbeiter))
                await a1VerwaltungContext.SaveChangesAsync(a1ProtokollContextFactory.CreateDbContext(),
                A1VerwaltungContext.ProtokollTyp.Teilnehmer, sachbearbeiter);
            else
                await a1VerwaltungContext.SaveChangesAsync();
            tnSyncResult.Success = true;
            return tnSyncResult;
        }
        catch (Exception error)
        {
            tnSyncResult.Success = false;
            tnSyncResult.Exception = error;
            return tnSyncResult;
        }
    }

    /// <summary>
    /// Synchronisiert den Teilnehmereintrag in der Zertifikatsverwaltung, falls dieser vorhanden ist,
    /// indem das Ausdruck- und Druckdatum auf den Zeitpunkt in der verwendeten Verwaltung gesetzt wird.
    /// Wird der Teilnehmer nicht in Zertifikatsverwaltung gefunden dann wird er / sie nicht aktualisiert,
    /// </summary>
    public async Task<TeilnehmerSynchronizationResult> SynchronizeTeilnehmerAbschlussdokumentePrintDateAsync(int studid, string kurskey, string sachbearbeiter)
    {
        // The result is created before the query, but the query itself runs outside the try block,
        // so a database error while reading is thrown to the caller.
        var result = new TeilnehmerSynchronizationResult
        {
            Studid = studid,
            KursKey = kurskey,
        };

        using var a1VerwaltungContext = a1VerwaltungContextFactory.CreateDbContext();
        // Takes the first Zeugnis row of the participant in this course. There is no OrderBy, so
        // with several such rows the database decides which one is used.
        var item = await a1VerwaltungContext.StudiumDokumentes.Where(s => s.KURSKEY == kurskey && s.STUDID == studid &&
        s.DokumentenTyp == A1DokumentenTyp.Zeugnis).FirstOrDefaultAsync();
        try
        {
            // Without a Zeugnis row nothing is changed or saved, and the call still reports
            // success.
            if (item != null)
            {
                DateTime now = DateTime.Now;
                // Datei gets a fresh Guid string on every call, so each sync gives the row a new
                // value even when nothing else differs.
                item.Datei = Guid.NewGuid().ToString();
                item.DatumVon = now;
                // With the setting on, DatumBis is the linked StudentenInKursen BETREUUNGSZEIT.
                // The query does not Include that navigation, and DatumBis falls back to now
                // whenever it or the value is null.
                item.DatumBis = verwaltungRepository.Settings.UseVertragsbeginnInsteadOfKursbeginn ?
                    (item.StudentenInKursen?.BETREUUNGSZEIT ?? now) : now;
                a1VerwaltungContext.StudiumDokumentes.Attach(item);

                if (a1ProtokollContextFactory is not null && !string.IsNullOrWhiteSpace(sachbearbeiter))
                    await a1VerwaltungContext.SaveChangesAsync(a1ProtokollContextFactory.CreateDbContext(),
                        A1VerwaltungContext.ProtokollTyp.Teilnehmer, sachbearbeiter);
                else
                    await a1VerwaltungContext.SaveChangesAsync();
            }
            // Success is true both after a save and when no Zeugnis row was found.
            result.Success = true;
            return result;
        }
        catch(Exception error)
        {
            // Exceptions thrown while saving are stored in the result instead of being rethrown.
            result.Success = false;
            result.Exception = error;
            return result;
        }
    }
}
