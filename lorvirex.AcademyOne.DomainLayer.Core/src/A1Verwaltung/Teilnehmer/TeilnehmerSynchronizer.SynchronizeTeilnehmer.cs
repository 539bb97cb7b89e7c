using lorvirex.AcademyOne.DomainLayer.Core.ViewModels;
using lorvirex.AcademyOne.Models.Core.Verwaltung;
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Teilnehmer;

/// <summary>
/// Synchronisiert die änderbaren Seminare der Teilnehmer mit dem Kurs
/// </summary>
public partial class TeilnehmerSynchronizer
{
    /// <summary>
    /// Synchronisiert die änderbaren Seminare eines Teilnehmers, d.h. es werden genau diese Seminare dem Teilnehmer zugewiesen, die mit der Konfiguration am Kurs übereinstimmen.
    /// <para>
    /// Synchronisiert die änderbaren Seminare eine Teilnehmers, d.h. es werden genau diese Seminare dem Teilnehmer zugewiesen, die mit der Konfiguration am Kurs übereinstimmen.
    /// Ausgenommen sind dabei Seminare, die fix im Studiengang konfiguriert wurden (kein änderbares Seminar) und Seminare, die dem Teilnehmer auf durchzubuchenden Modulterminen zugewiesen wurde, die
    /// im Studiengang fix eingestellt sind.
    /// </para>
    /// </summary>
    /// <param name="studid">Id des Studenten</param>
    /// <param name="kurskey">Kurskey des Kurses</param>
    /// <param name="sachbearbeiter">Sachbearbeitererkennung, z.B. unter der diese Aktion protokolliert wird</param>
    /// <returns>Synchronisierungsergebnis</returns>
    public async Task<TeilnehmerSynchronizationResult> SynchronizeTeilnehmerAsync(int studid, string kurskey, string? sachbearbeiter)
    {
        using var a1VerwaltungContext = a1VerwaltungContextFactory.CreateDbContext();
        // teilnehmer mit seinen bisherigen seminaren holen
        var teilnehmer = await this.GetBaseTeilnehmerForSynchronizationAsync(studid, kurskey);
        // festen konfigurierte, abweichende Modultermine holen
        var festeAbweichendeModulTermine = await this.GetFesteAbweichendeModulTermineStudiengangAsync(studid, kurskey, teilnehmer.StudiengangKey);
        var result = new TeilnehmerSynchronizationResult { Studid = teilnehmer.Studid, KursKey = teilnehmer.KursKey };

        var studiengang = await this.GetStudiengangAsync(teilnehmer.StudiengangKey);
        // The course key is set on the loaded study program so that later steps see this course.
        studiengang.KursKey = kurskey;
        // && binds tighter than ||, so express participants are always skipped, while externally
        // bookable courses are skipped only when the remaining-places setting is on. This returns
        // Success before anything is loaded or deleted.
        if (verwaltungRepository.Settings.UseRestplaetze && studiengang.ExternBuchbareVeranstaltungen || teilnehmer.IsExpress)
        {
            // gar keine seminare dem Teilnehmer zuweisen 
            result.Success = true;
            return result;
        }
        // studiensimanre des teilnehmers holen
        teilnehmer.StudiumSeminare = await this.GetTeilnehmerStudiumSeminareAsync(null, studid, kurskey);
        studiengang.KursRichtLinieSeminar = await this.GetKursrichtlinieSeminarAsync(kurskey);

        var dbSeminaren = teilnehmer.StudiumSeminare
            .Where(s => !s.IsModularDurchbuchen && s.IsFromKursrichtline && s.SeminarTemplateId.HasValue && s.CanSynchronize)
            .Select(t => t.SeminarTemplateId!.Value)
            .ToList();
        // Unlike dbSeminaren, this list has no CanSynchronize filter. An existing guideline
        // seminar that cannot be synchronized is therefore never added again, and it is also never
        // checked or deleted.
        var dbAdditionalSeminaren = teilnehmer.StudiumSeminare
            .Where(s => !s.IsModularDurchbuchen && s.IsFromKursrichtline && s.SeminarTemplateId.HasValue)
            .Select(t => t.SeminarTemplateId!.Value)
            .ToList();
        var kursrichtlineSeminareIds = studiengang.KursRichtLinieSeminar
            .Where(t => this.IsConfiguredKursrichtlinieSeminar(t, festeAbweichendeModulTermine))
            .Select(k => k.SeminarTemplateId!.Value)
            .ToList();

        // seminare die neu hinzugefügt werden müssen
        var seminareToAdd = kursrichtlineSeminareIds.Except(dbAdditionalSeminaren).ToList();
        // seminare die bereits vorhanden sind und geprüft werden müssen
        var seminareToCheck = kursrichtlineSeminareIds.Intersect(dbSeminaren).ToList();
        seminareToAdd.ForEach(this.AddSeminareToAdd);
        seminareToCheck.ForEach(this.AddSeminareToCheck);

        // seminar ids (next step)
        // Kursrichtliniesseminare löschen
        var seminareToDelete = dbSeminaren.Except(kursrichtlineSeminareIds).ToList();
        // Studiumseminare löschen
        var studiumSeminarIdsToDelete = teilnehmer.StudiumSeminare
            .Where(s => this.IsOutdatedStudiumSeminar(s, seminareToDelete))
            .Select(s => s.StudiumSeminarId).ToHashSet();
        // Studentseminare, d.h. die durchzuführenden Seminare eines Studenten löschen
        var studentSeminarIdsToDelete = teilnehmer.StudiumSeminare
            .Where(s => this.IsOutdatedStudiumSeminar(s, seminareToDelete))
            .Select(s => s.StudentSeminarId).ToHashSet();
        // These queries run synchronously. The HashSet becomes an IN clause, and an empty set
        // removes nothing.
        var studiumSeminareToDelete = a1VerwaltungContext.StudiumSems
            .Where(ss => studiumSeminarIdsToDelete.Contains(ss.ID))
            .ToList();
        a1VerwaltungContext.StudiumSems.RemoveRange(studiumSeminareToDelete);
        var studentSeminareToDelete = a1VerwaltungContext.StudentSeminars
            .Where(ss => studentSeminarIdsToDelete.Contains(ss.ID))
            .ToList();
        a1VerwaltungContext.StudentSeminars.RemoveRange(studentSeminareToDelete);
        try
        {
            // An audit log is written only when a log context factory exists and the operator is
            // not blank. Otherwise the changes are saved without an audit entry.
            if (this.a1ProtokollContextFactory != null && !string.IsNullOrWhiteSpace(sachbearbeiter))
            {
                await a1VerwaltungContext.SaveChangesAsync(a1ProtokollContextFactory.CreateDbContext(), A1VerwaltungContext.ProtokollTyp.TeilnehmersemSynchronisation, sachbearbeiter);
                result.Success = true;
            }
            else
            {
                await a1VerwaltungContext.SaveChangesAsync();
                result.Success = true;
            }
        }
        catch (Exception e)
        {
            result.Exception = e;
            result.Success = false;
        }
        return result;
    }
}
