/*
 * Collects the document entries of one participant in one course, optionally limited to a set of
 * module IDs, as input for synchronisation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using lorvirex.AcademyOne.Models.Core.Verwaltung;
using Microsoft.EntityFrameworkCore;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels;
using Microsoft.EntityFrameworkCore.ChangeTracking;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Teilnehmer;

public partial class TeilnehmerSynchronizer
{
    /// <summary>
    /// A null modulIds skips the module filter, while an empty set matches nothing. Assessment
    /// documents are matched through ModulLZDetail.ModulLZ.ModulID and teaching-unit documents
    /// directly by ModulID, and only the latter carry a LehreinheitId. The result lists assessment
    /// documents first, then teaching-unit documents.
    /// </summary>
    private async Task<List<StudiumDokumenteViewModel>> GetTeilnehmerStudiumDokumenteAsync(HashSet<Guid>? modulIds,
        int studid,
        string kurskey)
    {
        await using var context = a1VerwaltungContextFactory.CreateDbContext();
        context.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;

        var lzDok = await context.StudiumLztexts
            .Where(se => se.STUDID == studid && se.KURSKEY == kurskey &&
                         (modulIds == null || modulIds.Contains(se.ModulLZDetail.ModulLZ.ModulID)))
            .Select(ss =>
                new StudiumDokumenteViewModel
                {
                    IsLzDokument = true,
                    DokumentID = ss.DokumentID,
                    Freigegeb = ss.Freigegeben
                })
            .ToListAsync();

        var lehreneinheitDoks = await context.TeilnehmerModuleDokumentes
            .Where(se => se.STUDID == studid && se.KURSKEY == kurskey &&
                         (modulIds == null || modulIds.Contains(se.ModulID)))
            .Select(ss =>
                new StudiumDokumenteViewModel
                {
                    IsLzDokument = false,
                    DokumentID = ss.DokumentID,
                    Freigegeb = ss.Freigegeben,
                    LehreinheitId = ss.ModulLehreinheitTemplateID
                })
            .ToListAsync();


        return [.. lzDok, .. lehreneinheitDoks];
    }
}
