/*
 * Loads read-only data for one course enrollment and projects it into view models: seminar
 * templates tied to a study program's modules, the program's and each module's final-document
 * flags, the course's guideline rows for teaching units, learning goals and seminars, and one
 * module's detail data. Each method creates its own context from a1VerwaltungContextFactory, turns
 * off change tracking and disposes the context when it returns. The methods therefore share no
 * context and can be called in any order. Most of the mapping runs inside the database query, so
 * related rows are joined by the database instead of being loaded as entities.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Query;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Security.Claims;
using System.Threading.Tasks;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels;
using lorvirex.AcademyOne.Models.Core.Verwaltung;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Teilnehmer;
public partial class TeilnehmerSynchronizer
{
    /// <summary>
    /// Collects the distinct seminar template IDs that a participant's modules in a course link
    /// through bookable learning-goal details, restricted to modules the study program template
    /// marks as not seminar-bookable.
    /// </summary>
    public async Task<HashSet<int>> GetFesteAbweichendeModulTermineStudiengangAsync(int studid, string kurskey, string studiengangKey)
    {
        // The using declaration disposes the context when the method returns, so nothing from it
        // may be kept afterwards.
        using var dbContext = a1VerwaltungContextFactory.CreateDbContext();
        // Only projections are read and nothing is saved, so tracking is switched off.
        dbContext.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;

        // ToHashSet runs this query at once and synchronously. A null SeminareBuchbar counts as
        // false, so template modules without the flag are included. The set is then used by
        // Contains in the next query.
        var templateModule = dbContext.TemplateStudiengangModules
            .Where(s =>
                s.STUDGANGKEY == studiengangKey &&
                (s.SeminareBuchbar ?? false) == false)
            .Select(x => x.ModulID)
            .ToHashSet();

        // A participant module matches either by its own ID or by the StammModulId of its module
        // version. Only details that are bookable and have both template IDs set are used.
        // SeminarTemplateId is still nullable after projection, so nulls are removed after loading
        // and the values are unwrapped. The set removes repeats: details pointing to templates 5,
        // 5 and 7 give {5, 7}.
        return (await dbContext.TeilnehmerModules
            .Where(s => s.STUDID == studid && s.KURSKEY == kurskey)
            .Where(s => templateModule.Contains(s.ModulID) || templateModule.Contains(s.Modul.ModulVersionVersionModul.StammModulId))
            .SelectMany(x =>
                x.Modul.ModulLZs.SelectMany(y =>
                    y.ModulLZDetails.Where(s => (s.Buchbar ?? false) && s.SeminarTemplateId.HasValue && s.SeminarTemplateDetailId.HasValue).Select(c => c.SeminarTemplateId)))
            .ToListAsync())
            .Where(s => s is not null)
            .Cast<int>()
            .ToHashSet();
    }

    /// <summary>
    /// Reads which final documents the course's study program provides. Any flag that is null on
    /// the program becomes false.
    /// </summary>
    private async Task<StudiengangViewModel> GetKursStudiengangAbschlussdokumenteAsync(string kurskey)
    {
        using var dbContext = a1VerwaltungContextFactory.CreateDbContext();
        dbContext.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;

        // SingleAsync throws when no course has this key and also when more than one does.
        return await dbContext.Kurs
            .Where(s => s.KURSKEY == kurskey)
            .Select(s => new StudiengangViewModel
            {
                StudiengangKey = s.STUDGANGKEY,
                HasAbschiedsbrief = s.STUDGANGKEYNavigation.Abschiedsbrief ?? false,
                HasAbschlussbescheinigung = s.STUDGANGKEYNavigation.Abschlussbescheinigung ?? false,
                HasDiplom = s.STUDGANGKEYNavigation.Diplom ?? false,
                HasLizenz = s.STUDGANGKEYNavigation.Lizenz ?? false,
                HasZertifikat = s.STUDGANGKEYNavigation.Zertifikat ?? false,
                HasZeugnis = s.STUDGANGKEYNavigation.Zeugnis ?? false,
            })
            .SingleAsync();
    }

    /// <summary>
    /// Returns every teaching-unit guideline row of the course. Unlike the learning-goal and
    /// seminar lookups, it does not filter on Aktuell; the flag comes from the linked LH and is
    /// false when null.
    /// </summary>
    private async Task<List<KursrichtlinieLhViewModel>> GetKursrichtlinieLhAsync(string kurskey)
    {
        using var dbContext = a1VerwaltungContextFactory.CreateDbContext();
        dbContext.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;

        return await dbContext.KursrichtlinieLHs
            .Where(s => s.KURSKEY == kurskey)
            .Select(klh => new KursrichtlinieLhViewModel
            {
                Aktuell = klh.LH.Aktuell ?? false,
                KursrichtlinieLhId = klh.KRLHID,
                ModulLehreinheitTemplateId = klh.LH.ModulLehreinheitTemplateID,
                TemplateLhId = klh.LH.templ_LHID,
                RegVersandDatum = klh.regVersanddatum,
            })
            .ToListAsync();
    }

    private async Task<List<KursrichtlinieLzViewModel>> GetKursrichtlinieLzAsync(string kurskey)
    {
        using var dbContext = a1VerwaltungContextFactory.CreateDbContext();
        dbContext.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;

        // Only rows whose aktuell is true are read, so Aktuell is true in every result. Because
        // minus binds tighter than ??, VorschlagMonat is the stored month minus one, or 1 when
        // none is stored: a stored 3 gives 2, a missing value gives 1. LzFormGruppe falls back to
        // 0 and EndnotenRelevant to false when their source is null.
        return await dbContext.KursrichtlinieLZs
            .Where(s => s.KURSKEY == kurskey && s.aktuell == true)
            .Select(klz => new KursrichtlinieLzViewModel
            {
                EndnotenRelevant = klz.LZDetail.templ_LZDetail.templ_LZ.Endnote ?? false,
                KursrichtlinieLzId = klz.KRLZID,
                LzFormGruppe = klz.LZDetail.templ_LZDetail.templ_LZ.LZFormNavigation.LZFormGruppe ?? 0,
                TemplateLzDetailId = klz.LZDetail.templ_LZDetailID,
                Aktuell = klz.aktuell ?? false,
                VorschlagMonat = klz.LZDetail.templ_LZDetail.VorschlagMonat - 1 ?? 1,
                WebTestId = klz.LZDetail.templ_LZDetail.WebtestID,
            })
            .ToListAsync();
    }

    private async Task<List<KursrichtlinieSeminarViewModel>> GetKursrichtlinieSeminarAsync(string kurskey)
    {
        using var dbContext = a1VerwaltungContextFactory.CreateDbContext();
        dbContext.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;

        // Filtered to rows with Aktuell true, so each result's Aktuell is true. Durchbuchen
        // becomes false when null.
        return await dbContext.KursrichtlinieSems
            .Where(s => s.KURSKEY == kurskey && s.Aktuell == true)
            .Select(krs => new KursrichtlinieSeminarViewModel
            {
                KursrichtlinieSeminarId = krs.KRSEMID,
                Aktuell = krs.Aktuell ?? false,
                SeminarEinheitId = krs.SeminarEinheit,
                SeminarTemplateId = krs.SeminarTemplateID,
                SeminarDurchbuchen = krs.Durchbuchen ?? false,
                TemplateStudiengModulId = krs.TemplateStudiengangModulId,
            })
            .ToListAsync();
    }

    /// <summary>
    /// Returns null when no module has this ID.
    /// </summary>
    private async Task<TeilnehmerModulViewModel> GetTeilnehmerModulDetailDataAsync(Guid modulId)
    {
        using var dbContext = a1VerwaltungContextFactory.CreateDbContext();
        dbContext.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;

        // ModulDokIds merges the document IDs of all teaching-unit templates and drops repeats.
        // The learning-goal details of all of the module's ModulLZs are flattened into one list.
        // Nullable flags become false, and a missing LernblitzKey becomes an empty string.
        return await dbContext.Moduls
            .Where(s => s.IDModul == modulId)
            .Select(lz => new TeilnehmerModulViewModel
            {
                ModulId = lz.IDModul,

                ModulDokIds = lz.ModulLehreinheitens
                    .SelectMany(s => s.ModulLehreinheitTemplate.ModulDokumentes)
                    .Select(d => d.IDDokument)
                    .ToHashSet(),

                ModulLehreinheiten = lz.ModulLehreinheitens
                    .Select(s => new ModulLehreineheitenViewModel
                    {
                        ModulLehreinheitId = s.ModulLehreinheitID,
                        ModulLehreinheitTemplateId = s.ModulLehreinheitTemplateID,
                        Monat = s.Monat,
                    })
                    .ToList(),

                ModulDetailLernziele = lz.ModulLZs
                    .SelectMany(m => m.ModulLZDetails)
                    .Select(m => new ModulLzDetailViewModel
                    {
                        Freigegeben = m.Freigegeben ?? false,
                        Lernblitz = m.Lernblitz ?? false,
                        LernblitzKey = m.LernblitzKey ?? string.Empty,
                        ModulLzDetailId = m.IDModulLZDetail,
                        ModulLzId = m.ModulLZID,
                        VorschlagMonat = m.VorschlagMonat,
                        SeminarVorlageId = m.SeminarTemplateId,
                        SeminarWorkshopId = m.SeminarTemplateDetailId,
                        SeminarBuchbar = m.Buchbar ?? false,
                    })
                    .ToList(),

                ModulSeminarTemplateIds = lz.ModulSeminares.Select(s => s.TemplateSeminarID).ToHashSet(),
            })
            .FirstOrDefaultAsync();
    }

    /// <summary>
    /// Gives one entry per participant module row in the course, or an empty list if there is none.
    /// </summary>
    private async Task<List<TeilnehmerModulViewModel>> GetTeilnehmerModulAbschlussdokumenteAsync(int studid, string kurskey)
    {
        using var dbContext = a1VerwaltungContextFactory.CreateDbContext();
        dbContext.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;

        // The Has flags come from the module and become false when null. The Print flags and
        // Anerkannt are copied from the participant module row unchanged. Each entry also lists
        // the module's final documents.
        return await dbContext.TeilnehmerModules
            .Where(s => s.STUDID == studid && s.KURSKEY == kurskey)
            .Select(lz => new TeilnehmerModulViewModel
            {
                StartDatum = lz.StartDatum,
                ModulId = lz.ModulID,
                Anerkannt = lz.Anerkannt,
                HasLizenz = lz.Modul.Lizenz ?? false,
                HasZertifikat = lz.Modul.Zertifikat ?? false,
                HasZeugnis = lz.Modul.Zeugnis ?? false,
                HasDiplom = lz.Modul.Diplom ?? false,
                PrintLizenz = lz.PrintLizenz,
                PrintZertifikat = lz.PrintZertifikat,
                PrintZeugnis = lz.PrintZeugnis,
                PrintDiplom = lz.PrintDiplom,

                ModulAbschlussdokumente = lz.Modul.ModulAbschlussDokumentes
                    .Select(a => new ModulAbschlussdokumente
                    {
                        IdMad = a.IdMad,
                        Name = a.Name,
                        TypId = a.Typ,
                    })
                    .ToList(),
            })
            .ToListAsync();
    }
}
