/*
 * Checks a module's minimum credit-point prerequisite for a participant's program variant. It
 * opens its own no-tracking context, looks up the StudGangVarianteModules row for program, module
 * and variant that has Voraussetzungkreditpunkte set, and compares that value with the credit
 * points passed in.
 */
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Teilnehmer;
using lorvirex.AcademyOne.Models.Core.Enums;
using lorvirex.AcademyOne.Models.Core.Repositories;
using lorvirex.AcademyOne.Models.Core.Verwaltung;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Teilnehmer;

public partial class TeilnehmerLernziele
{
    public async Task<bool> ModulVoraussetzungMindestCPErfuellt(int studid, string kursKey, string studgangkey, int? variante, Guid modulId, double? creditPoints)
    {
        using var verwaltungsContext = a1VerwaltungContextFactory.CreateDbContext();
        verwaltungsContext.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;

        var jahrespruefung = await verwaltungsContext.StudGangJahrespruefungs.FirstOrDefaultAsync(j => j.StudiengangKey == studgangkey &&
        j.STUDID == studid && j.ParentKursKey == kursKey && j.ModulID == modulId);

        var voraussetzungkreditpunkte = await verwaltungsContext.StudGangVarianteModules.FirstOrDefaultAsync(m => m.StudiengangKey == studgangkey &&
        m.Modulid == modulId && m.VarianteId == variante && m.Voraussetzungkreditpunkte.HasValue);

        // Missing credit points, no matching row or no prerequisite value all count as met.
        // Otherwise the prerequisite must not exceed the given points: with prerequisite 30,
        // passing 30 returns true and passing 29.5 returns false.
        if (!creditPoints.HasValue || voraussetzungkreditpunkte is null || !voraussetzungkreditpunkte.Voraussetzungkreditpunkte.HasValue
            || voraussetzungkreditpunkte.Voraussetzungkreditpunkte <= creditPoints) { return true; }

        return false;
    }
}
