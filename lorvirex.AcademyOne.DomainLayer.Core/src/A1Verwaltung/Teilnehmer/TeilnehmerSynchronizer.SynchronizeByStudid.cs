/*
 * Loads one participant's base record, study data, grade and module completion documents for a
 * studid and kurskey concurrently, along with that course's unprinted completion documents from a
 * new administration context. It attaches the loaded parts to the participant and then saves the
 * context. Only exceptions thrown while saving are returned in the result.
 */
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels;
using lorvirex.AcademyOne.Models.Core.Verwaltung;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Teilnehmer;

public partial class TeilnehmerSynchronizer
{
    public async Task<TeilnehmerSynchronizationResult> SynchronizeByStudid(int studid, string kurskey, string? sachbearbeiter)
    {
        var a1VerwaltungContext = a1VerwaltungContextFactory.CreateDbContext();

        // These tasks start before any await, so they run concurrently. A failure in them surfaces
        // at the WhenAll outside the try and reaches the caller rather than the result.
        var taskGetTeilnehmer = GetBaseTeilnehmerAsync(studid, kurskey);
        var taskGetTeilnehmerStudiumLz = GetTeilnehmerStudiumLzAsync(studid, kurskey);
        var taskGetTeilnehmerNote = GetTeilnehmerNoteAsync(studid, kurskey);
        var taskGetTeilnehmerModulAbschlussdokumente = GetTeilnehmerModulAbschlussdokumenteAsync(studid, kurskey);

        // A missing Druckdatum selects only documents that have not been printed yet.
        var taskGetStudentKursAbschlussauswertungList = a1VerwaltungContext.StudentKursAbschlussDokumentes
                    .Where(s => s.STUDID == studid && s.KURSKEY == kurskey && !s.Druckdatum.HasValue)
                    .ToListAsync();

        await Task.WhenAll(taskGetTeilnehmer, taskGetTeilnehmerStudiumLz, taskGetTeilnehmerNote, taskGetStudentKursAbschlussauswertungList, taskGetTeilnehmerModulAbschlussdokumente);

        var result = new TeilnehmerSynchronizationResult()
        {
            Studid = studid,
            KursKey = kurskey
        };

        // WhenAll has finished every task, so Result returns without blocking.
        var teilnehmer = taskGetTeilnehmer.Result;
        teilnehmer.StudiumLz = taskGetTeilnehmerStudiumLz.Result;
        teilnehmer.TeilnehmerModule = taskGetTeilnehmerModulAbschlussdokumente.Result;
        teilnehmer.StudentNote = taskGetTeilnehmerNote.Result;

        taskGetStudentKursAbschlussauswertungList.Result.ForEach(x =>
        {
        });

        try
        {
            // The protocol save needs a factory and a non-blank sachbearbeiter; a value of "  "
            // takes the plain save.
            if(a1ProtokollContextFactory is not null && !string.IsNullOrWhiteSpace(sachbearbeiter))
            {
                await a1VerwaltungContext.SaveChangesAsync(a1ProtokollContextFactory.CreateDbContext(), A1VerwaltungContext.ProtokollTyp.Bearbeiten, sachbearbeiter);
            }
            else
            {
                await a1VerwaltungContext.SaveChangesAsync();
            }

            result.Success = true;
            return result;
        }
        catch (Exception ex)
        {
            result.Exception = ex;
            result.Success = false;
            return result;
        }
    }
}
