/*
 * Decides whether a participant module may go to its final exam. It loads the module without
 * tracking, then reads the module's completion criteria. For each editable criterion it compares
 * the attendance percentage from CalculateVeranstaltungsTeilnahme against the criterion's minimum.
 * The result starts valid and is turned invalid, with a German reason, only when the module is not
 * found or at the first criterion below its minimum. The criteria lookup and each attendance count
 * open their own context from a1VerwaltungContextFactory, so no tracked state is shared between
 * the steps.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Modulnotenberechnung;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Teilnehmer;
using lorvirex.AcademyOne.Models.Core.Enums;
using lorvirex.AcademyOne.Models.Core.Verwaltung;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Teilnehmer;

public partial class TeilnehmerLernziele
{
    public async Task<TeilnehmerValidierungsResultViewModel> CheckModulAbschlusspruefungVoraussetzungen(System.Guid teilnehmerModulId)
    {
        // Starting valid lets a module with no criteria, or with only non-editable ones, pass
        // without further checks.
        TeilnehmerValidierungsResultViewModel validationResult = new()
        {
            IsValid = true
        };

        using A1VerwaltungContext verwaltungsContext = a1VerwaltungContextFactory.CreateDbContext();

            
        verwaltungsContext.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;

        // Only modules linked to a study and known either as a module or as a course module are
        // considered.
        TeilnehmerModule? teilnehmerModul = await verwaltungsContext.TeilnehmerModules
            .Where(m => m.TeilnehmerModulID == teilnehmerModulId)
            .Where(m => m.TeilnehmerstudiumID != null)
            .Where(m =>
                verwaltungsContext.Moduls.Any(d => d.IDModul == m.ModulID) ||
                verwaltungsContext.StudiumModuls.Any(s => s.KURSKEY == m.KURSKEY && s.ModulID == m.ModulID))
            .AsNoTracking()
            .FirstOrDefaultAsync();

        // The error text is shown as is, so it stays in German like the other messages.
        if (teilnehmerModul is null)
        {
            validationResult.IsValid = false;
            validationResult.ErrorReason = "Teilnehmermodul nicht gefunden.";
            return validationResult;
        }


        // Criteria are looked up by the module's ModulID, so every participant of the same module
        // is checked against the same rows.
        List<ModulAbschlusskriterium> usedAbschlusskriterien =
            await GetModulAbschlusskriterien(teilnehmerModul.ModulID);
        if (usedAbschlusskriterien.Any())
        {
            // Only editable criteria are checked. The first one below its minimum stops the loop,
            // so only that reason is reported.
            foreach (ModulAbschlusskriterium abschlusskriteriumType in usedAbschlusskriterien.Where(s =>
                         s.ModulAbschlusskriteriumTypen.Bearbeitbar))
            {
                // Criterion types not handled below keep 100 and always pass.
                float criteriaResult = 100f;
                // A missing minimum defaults to 70, and the cast truncates, so 69.5 becomes 69.
                int criteriaPercent = (int)(abschlusskriteriumType.Mindestanwesenheit ?? 70);
                // The description is built from the truncated minimum, so a stored minimum of 69.5
                // is reported as 69%.
                string description = $"Erfüllungsgrad unter {criteriaPercent}%.";
                // Each handled type maps to the seminar form of the same name. Passing
                // TeilnehmerModulID limits the count to sessions of this participant module, so
                // attendance in other modules of the course does not help.
                switch (abschlusskriteriumType.ModulAbschlusskriteriumTypenID)
                {
                    case (int)Abschlusskriterium.Praesenz:
                        criteriaResult =
                            await CalculateVeranstaltungsTeilnahme(teilnehmerModul.STUDID, teilnehmerModul.KURSKEY,
                                SeminarFormen.Praesenz, teilnehmerModul.TeilnehmerModulID);

                        break;

                    case (int)Abschlusskriterium.Virtuell:
                        criteriaResult =
                            await CalculateVeranstaltungsTeilnahme(teilnehmerModul.STUDID, teilnehmerModul.KURSKEY,
                                SeminarFormen.Virtuell, teilnehmerModul.TeilnehmerModulID);

                        break;

                    case (int)Abschlusskriterium.Mobile:
                        criteriaResult =
                            await CalculateVeranstaltungsTeilnahme(teilnehmerModul.STUDID, teilnehmerModul.KURSKEY,
                                SeminarFormen.Mobile, teilnehmerModul.TeilnehmerModulID);

                        break;

                    case (int)Abschlusskriterium.Distance:
                        criteriaResult =
                            await CalculateVeranstaltungsTeilnahme(teilnehmerModul.STUDID, teilnehmerModul.KURSKEY,
                                SeminarFormen.Distance, teilnehmerModul.TeilnehmerModulID);

                        break;
                    case (int)Abschlusskriterium.Tag:
                        criteriaResult =
                            await CalculateVeranstaltungsTeilnahme(teilnehmerModul.STUDID, teilnehmerModul.KURSKEY,
                                SeminarFormen.Tag, teilnehmerModul.TeilnehmerModulID);

                        break;
                }

                // Only a result strictly below the minimum fails. With a minimum of 70, a result
                // of 70 passes and 66 (2 of 3 sessions) fails.
                if (criteriaResult < criteriaPercent)
                {
                    validationResult.IsValid = false;
                    // The reason joins the criterion type's Bezeichnung and the description with a
                    // line break.
                    validationResult.ErrorReason =
                        $"Veranstaltungsteilnahme \"{abschlusskriteriumType.ModulAbschlusskriteriumTypen.Bezeichnung}\":\n{description}";
                    break;
                }
            }
        }

        // Reached both after the loop ends and after the break, so a failed check still returns
        // the object with IsValid false.
        return validationResult;
    }
}
