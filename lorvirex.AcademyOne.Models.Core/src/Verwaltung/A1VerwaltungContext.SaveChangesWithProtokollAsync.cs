/*
 * Writes change-log rows for a batch of saved entities, one row per module. For each change, the
 * entity's type decides which module it belongs to and what label describes it. Changed values are
 * turned into old/new text, collected, and grouped by module. All texts for one module are joined
 * into a single row, which is passed to the SaveChangesAsync overload that takes these tuples.
 */
using lorvirex.AcademyOne.Models.Core;
using lorvirex.AcademyOne.Models.Core.Enums;
using lorvirex.AcademyOne.Models.Core.Protokoll;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using ProtokollArt = lorvirex.AcademyOne.Models.Core.Enums.ProtokollArt;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

public partial class A1VerwaltungContext : DbContext
{
    public async Task SaveChangesWithProtokollAsync(List<SaveWithProtokollChanges> changes, A1_ProtokollContext context, string sachbearbeiter)
    {
        // A null or empty batch returns before anything is written.
        if (changes == null || !changes.Any())
        {
            return;
        }

        // Step 1: Collect unique log entries in a HashSet
        var eintraege = new HashSet<(Guid modulGuid, DateTime datum, ProtokollArt art, string sacb, string alt, string neu)>();

        // Entity types not listed in the switch get a null module id and produce no entry. Several
        // branches follow navigation properties (ModulLZ, ModulPruefung, StammModul), so those
        // must be set on the entity or the lookup throws.
        void handleProtokoll(SaveWithProtokollChanges change)
        {
            (Guid? modulGuid, string cellName, ProtokollArt protokollArt) = change.EntryAfterSave.Entity switch
            {
                Modul modul => (modul.IDModul, $"Modul: {modul.IDModul}", ProtokollArt.Stammdaten),
                ModulAbschlussDokumente abschlussDokumente => (abschlussDokumente.Modul, $"Abschlussdokument: {abschlussDokumente.Name} ({abschlussDokumente.IdMad})", ProtokollArt.Stammdaten),
                ModulAbschlusskriterium abschlusskriterium => (abschlusskriterium.ModulId, $"Prüfungskriterium: {this.GetNameFromPropertyByEntity(change.EntryAfterSave.Entity, "Kriterium", abschlusskriterium.Kriterium)} ({abschlusskriterium.ModulAbschlusskriteriumID})", ProtokollArt.Stammdaten),
                ModulDozent dozent => (dozent.ModulId, $"Dozent: {this.GetNameFromPropertyByEntity(change.EntryAfterSave.Entity, "SemDozId", dozent.SemDozId)} ({dozent.ModulDozentId})", ProtokollArt.Stammdaten),
                ModulLehreinheiten lehreinheit => (lehreinheit.ModulID, $"Lehreinheit: {this.GetNameFromPropertyByEntity(change.EntryAfterSave.Entity, "ModulLehreinheitTemplateID", lehreinheit.ModulLehreinheitTemplateID)} ({lehreinheit.ModulLehreinheitID})", ProtokollArt.Stammdaten),
                ModulLZ lernziel => (lernziel.ModulID, $"Lernziel: {lernziel.Bezeichnung} ({lernziel.IDModulLZ})", ProtokollArt.Stammdaten),
                ModulLZDetail lernzielDetail => (lernzielDetail.ModulLZ.ModulID, $"Lernzieldetail: {lernzielDetail.Bezeichnung} ({lernzielDetail.IDModulLZDetail})", ProtokollArt.Stammdaten),
                ModulPruefung pruefung => (pruefung.ModulId, $"Prüfung: {pruefung.Name} ({pruefung.ModulPruefungId})", ProtokollArt.Stammdaten),
                ModulPruefungAnhang pruefungAnhang => (pruefungAnhang.ModulPruefung.ModulId, $"Prüfungsanhang: {pruefungAnhang.ModulPruefung.Name} ({pruefungAnhang.ModulPruefungId})", ProtokollArt.Stammdaten),
                ModulPruefungKataloge pruefungKataloge => (pruefungKataloge.ModulPruefung.ModulId, $"Prüfungskatalog: {pruefungKataloge.KatalogName} ({pruefungKataloge.ModulPruefungKatalogeId})", ProtokollArt.Stammdaten),
                ModulVersion version => (version.StammModulId, $"Version: {version.StammModul.ModulName} ({version.VersionModulId})", ProtokollArt.Stammdaten),
                ModulSeminare modulSeminar => (modulSeminar.ModulID, $"Seminar: {this.GetNameFromPropertyByEntity(change.EntryAfterSave.Entity, "TemplateSeminarID", modulSeminar.TemplateSeminarID)} ({modulSeminar.ModulSeminarID})", ProtokollArt.Stammdaten),
                _ => ((Guid?)null, string.Empty, ProtokollArt.None)
            };

            // Every matched type yields Stammdaten, so each collected entry, and so each row,
            // carries that kind.
            if (modulGuid.HasValue)
            {
                // The label in cellName is passed along so the generated old/new text can say
                // which record changed.
                var (alt, neu) = this.CreateProtokollFromEntityChange(change, cellName);

                // Add to HashSet to ensure uniqueness
                eintraege.Add((modulGuid.Value, DateTime.Now, protokollArt, sachbearbeiter, alt, neu));
            }
        }

        // Changes are handled in list order, and each one reads DateTime.Now on its own. The
        // HashSet treats two entries as equal only if all six fields match, including that time.
        foreach (SaveWithProtokollChanges change in changes)
        {
            handleProtokoll(change);
        }

        // Step 2: Group entries by modulGuid
        var groupedByGuid = eintraege.GroupBy(e => e.modulGuid);
        var modulProtokolle = new List<(Guid, DateTime, ProtokollArt, string, string, string)>();

        // Each group becomes exactly one row, so a batch that touches three modules writes three
        // rows.
        foreach (var guidGroup in groupedByGuid)
        {
            var guid = guidGroup.Key; // Current modulGuid
            // The list is taken once so the group is not enumerated again for each of the later
            // reads.
            var entriesForGuid = guidGroup.ToList(); // Entries for this specific guid

            // Find the first value of 'datum', sorted by 'datum'
            var firstDatum = entriesForGuid.OrderBy(e => e.datum).Select(e => e.datum).First();

            // Concatenate all non-empty 'alt' and 'neu' values for this guid
            var combinedAlt = new StringBuilder();
            // Texts are joined in the group's enumeration order, not sorted by time.
            var combinedNeu = new StringBuilder();

            foreach (var entry in entriesForGuid)
            {
                // Empty texts are skipped, but every kept text gets a separator after it. For
                // example, old values "A", "" and "B" become "A-----------B-----------".
                if (!string.IsNullOrEmpty(entry.alt))
                {
                    combinedAlt.Append(entry.alt);
                    combinedAlt.Append("-----------");
                }

                if (!string.IsNullOrEmpty(entry.neu))
                {
                    combinedNeu.Append(entry.neu);
                    combinedNeu.Append("-----------");
                }
            }

            // Step 3: one module protocol row per module, dated with its first entry
            modulProtokolle.Add((guid, firstDatum, entriesForGuid.First().art, sachbearbeiter, combinedAlt.ToString(), combinedNeu.ToString()));
        }

        // Only the grouped module rows are handed on; the individual entries are not written on
        // their own.
        await SaveChangesAsync(modulProtokolle);
    }
}
