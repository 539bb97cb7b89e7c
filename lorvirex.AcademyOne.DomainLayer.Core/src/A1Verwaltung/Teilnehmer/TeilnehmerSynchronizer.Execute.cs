/*
 * Brings a participant's stored modules, learning-goal rows, registration (LH) rows, seminars and
 * documents into line with a study-programme template. All changes go through one
 * A1VerwaltungContext, and each is mirrored in the collections of the TeilnehmerViewModel. The
 * first Execute clears pending additional-change and seminar rows and then takes one of two paths.
 * One path is a full template match: it adds modules, fills in dates, and creates or updates
 * registrations, seminars and learning goals. The other path only removes stale entries. Both end
 * in a single SaveChangesAsync. The second Execute builds StudiengangViewModels from external
 * study-year and module queries, merges template data into them and passes the first one to the
 * first Execute.
 */
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels;
using lorvirex.AcademyOne.Models.Core;
using lorvirex.AcademyOne.Models.Core.Verwaltung;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Teilnehmer
{
    public partial class TeilnehmerSynchronizer
    {
        /// <summary>
        /// Synchronisiert die TeilnehmerData mit den LernzielViewModels aus dem Studiengangviewmodel
        /// </summary>
        /// <param name="studiengang"></param>
        /// <param name="teilnehmer"></param>
        /// <returns></returns>
        public async Task<bool> Execute(StudiengangViewModel studiengang, TeilnehmerViewModel teilnehmer, DateTime? stichtag = null)
        {
            // A missing programme or participant ends the call with false before any context is
            // opened, so nothing is read or written.
            if (studiengang == null || teilnehmer == null)
                return false;

            // The context lives for the whole run. Rows added, changed or removed below stay
            // pending until a SaveChangesAsync; the final one is at the end of the block, the only
            // earlier one is in the seminar step.
            using (var a1VerwaltungContext = new A1VerwaltungContext())
            {
                // Decides the branch taken further down: true runs the full template match, false
                // runs only the removal of stale registrations, learning goals and documents.
                bool weiterleiten = true;

                #region Zuerst Seminare löschen
                // Selects every additional-change row of this participant by course key and
                // student id. They are always removed; the seminar save below writes the removal
                // when seminars exist, otherwise the final save does.
                var data1 = a1VerwaltungContext.StudiumZusatzAends.Where(s => s.KURSKEY == teilnehmer.KursKey).Where(s => s.STUDID == teilnehmer.Studid);
                if (data1.Any())
                {
                    a1VerwaltungContext.StudiumZusatzAends.RemoveRange(data1);
                }
                // The participant's seminar rows. They are enumerated several times below, once to
                // drive the removal and again in the checks that follow the save.
                var data2 = a1VerwaltungContext.StudiumSeminars.Where(s => s.KURSKEY == teilnehmer.KursKey).Where(s => s.STUDID == teilnehmer.Studid).AsEnumerable();
                if (data2.Any())
                {
                    // Only seminars that have no SEMVERSANDDATUM are mapped to view models and
                    // taken out of teilnehmer.StudiumSeminare. The value returned by
                    // ToDelegateList becomes the new branch flag.
                    weiterleiten = data2.Where(s => s.SEMVERSANDDATUM.HasValue == false).ToDelegateList(seminar => teilnehmer.StudiumSeminare.Remove(seminar.MapToTeilnehmerSeminarViewModel()));
                    a1VerwaltungContext.StudiumSeminars.RemoveRange(data2);
                    // This save runs before the early return below. The seminar and
                    // additional-change removals are therefore written even when the method then
                    // reports false.
                    await a1VerwaltungContext.SaveChangesAsync();
                }
                // A seminar in data2 without a SEMVERSANDDATUM ends the run with false. This
                // happens before module handling and before the final save, so only what the
                // earlier save wrote persists.
                if (data2.Where(s => !s.SEMVERSANDDATUM.HasValue).Any())
                {
                    return false;
                }
                // An accepted seminar that was already sent, or any seminar linked to a
                // STUDENTSEMINARID, switches off the full template match. Only the removal branch
                // then runs.
                if (data2.Where(s => (s.Anerkannt == true && s.SEMVERSANDDATUM.HasValue) || s.STUDENTSEMINARID.HasValue).Any())
                {
                    weiterleiten = false;
                }
                #endregion
                #region Zusatzmodule

                // The Ersatzmodule tuples from this result are read twice. The loop below uses
                // Item1 as the module that may carry results and Item2 as the module it affects.
                // The end of the method sets manual calculation on Item1.
                AdditionalModuleResult additionalModuleResult = GetCustomModulData(teilnehmer, a1VerwaltungContext);
                #endregion

                TeilnehmerModulManager modulManager = new TeilnehmerModulManager();
                // The manager must finish loading before AvailableModules is read; the ids
                // collected next feed every available(...) check in this method.
                await modulManager.LoadAvailableModulesAsync();
                // Materialised once so every available(availableModuleIds, ...) call below tests
                // against the same list of module ids.
                var availableModuleIds = modulManager.AvailableModules.Select(m => m.ModulId).ToList();

                #region Teilnehmermodule löschen
                // A set, because the same participant module can be marked both by the
                // learning-goal check and by the replacement-module loop; the id is then held only
                // once.
                HashSet<Guid> tnModuleToDelete = new HashSet<Guid>();

                // Each participant module is matched to its template module by ModulId. Only
                // modules that have a template entry can be marked for deletion here.
                foreach (var teilnehmermodul in teilnehmer.TeilnehmerModule)
                {
                    var studiengangmodul = studiengang.TemplatestudiengangModuleViewModels.FirstOrDefault(t => t.ModulId == teilnehmermodul.ModulId);
                    // FirstOrDefault returns null when a participant module has no matching
                    // template module; such a module is skipped and not marked for deletion.
                    if (studiengangmodul == null)
                        continue;
                    // These learning-goal detail ids of the template module decide whether the
                    // participant has done any work in this module.
                    var lernziele = studiengangmodul.ModulLzDetailIds;

                    // A module is kept if at least one of its learning goals has a rating, a
                    // booked event or attempts. Without any of these, its TeilnehmerModulId is
                    // marked for deletion.
                    if (!teilnehmer.StudiumLzModule.Any(lzm => lernziele.Contains(lzm.ModulLzDetailId) && (lzm.Bewertung.HasValue || lzm.HasVeranstaltungGebucht || lzm.HasVersuche)))
                    {
                        // Only marked here; the actual deletion happens in the full match branch
                        // through RemoveTnModulHandling, so in the other branch marked modules
                        // stay.
                        tnModuleToDelete.Add(teilnehmermodul.TeilnehmerModulId);
                    }
                }

                #endregion

                #region Ersatzmodule infomation speichern
                // Collects the Item2 module ids that must not be added from the template later,
                // because their Item1 counterpart already has results.
                List<Guid> ignoreErsatzModul = new List<Guid>();
                additionalModuleResult.Ersatzmodule.ForEach(ersatzModul =>
                {
                    // The participant's module for Item1, if any; it counts as having results when
                    // it carries ECTS or a grade.
                    var teilnehmerMod = teilnehmer.TeilnehmerModule.FirstOrDefault(s => s.ModulId == ersatzModul.Item1);
                    // The condition also holds without a participant module, as soon as a
                    // learning-goal row of the Item1 module has a rating.
                    if ((teilnehmerMod != null && (teilnehmerMod.ECTS.HasValue || teilnehmerMod.Note.HasValue)) ||
                        teilnehmer.StudiumLzModule.Any(lzm => lzm.ModulId == ersatzModul.Item1 && lzm.Bewertung.HasValue == true))
                    {
                        // Item2 is excluded from template additions whatever happens to its
                        // participant module below.
                        ignoreErsatzModul.Add(ersatzModul.Item2);

                        var teilnehmerMod2 = teilnehmer.TeilnehmerModule.FirstOrDefault(s => s.ModulId == ersatzModul.Item2);
                        // An existing Item2 participant module is only marked for deletion while
                        // it has neither ECTS nor a grade. One with results is kept.
                        if (teilnehmerMod2 != null && (teilnehmerMod2.ECTS.HasValue == false && teilnehmerMod2.Note.HasValue == false))
                        {
                            tnModuleToDelete.Add(teilnehmerMod2.TeilnehmerModulId);
                        }
                    }
                });
                #endregion
                var stichtageModule = teilnehmer.TeilnehmerModule.Where(s => s.Anerkannt == true && s.StartDatum < stichtag.Value);

                // True: full template match, which adds and updates modules, registrations,
                // seminars and learning goals. False: only stale registrations, learning goals and
                // documents are removed.
                if (weiterleiten)
                {
                    //anerkannte module aus aktueller variante nach externe module übernehmen
                    // anerkannte module, die aktueller variante angehören aber nicht mehr im sim exportiert werden
                    // anerkannte module die stichtagsmodule sind - einfach übernehmen aus dem sim

                    teilnehmer.TeilnehmerModule.Where(s => ((s.Anerkannt == true) && s.StartDatum >= stichtag) && s.AnerkannteVarianteId != null).Where(s => !a1VerwaltungContext.TeilnehmerModules.Any(t => t.TeilnehmerModulID == s.TeilnehmerModulId)).ToDelegateList(s =>
                    {
                        // Accepted modules starting on or after the key date that carry an
                        // AnerkannteVarianteId and have no stored row get one. It reuses the view
                        // model's TeilnehmerModulId, so row and view model stay linked by that id.
                        a1VerwaltungContext.TeilnehmerModules.Add(new TeilnehmerModule()
                        {
                            TeilnehmerModulID = s.TeilnehmerModulId,
                            STUDID = teilnehmer.Studid,
                            KURSKEY = teilnehmer.KursKey,
                            ModulID = s.ModulId,
                            ModulTypId = s.ModulTypId,
                            Anerkannt = getSynchronizationStatusOfRecognitionModule(s, modulManager),
                            BerechnungManuell = s.BerechnungManuell,
                            CreditPoints = s.ECTS
                        });
                    });
                    //übernehme Module die nicht in der Variantenliste enthalten sind vom SIM, deren Status wenstens einmal auf Angerechnet war
                    var module = teilnehmer.TeilnehmerModule.Where(s => !available(availableModuleIds, s.ModulId) && s.ECTS.HasValue).ToList();
                    // Covers modules outside the available catalogue that carry ECTS. Only rows
                    // that already exist are updated; a missing row is not created here.
                    foreach (var modul in module)
                    {
                        // SingleOrDefault throws if two rows share this TeilnehmerModulID and
                        // gives null if none exists, which skips the module.
                        var mod = a1VerwaltungContext.TeilnehmerModules.Where(s => s.TeilnehmerModulID == modul.TeilnehmerModulId).SingleOrDefault();
                        if (mod != null)
                        {
                            mod.Anerkannt = getSynchronizationStatusOfImportedNonCatalogModule(modul, modulManager);
                            mod.CreditPoints = modul.ECTS;
                        }
                    }

                    #region Abgleich mit Template

                    // Löschen vorhandener Module bzw. setzen auf angerechnet
                    var teilnehmermodule = teilnehmer.TeilnehmerModule.Where(s => available(availableModuleIds, s.ModulId) && (s.StartDatum < stichtag || !stichtag.HasValue) && s.AnerkannteVarianteId == null);
                    // Ids of catalogue modules without a recognising variant that start before the
                    // key date, or all of them when no key date is given. They are passed on to
                    // getModuleNichtsynchronisieren.
                    List<Guid> vorhandeneModulIds = teilnehmermodule.Select(s => s.ModulId).ToList();
                    var vorhandeneModuleNichtSynchronisieren = getModuleNichtsynchronisieren(a1VerwaltungContext, vorhandeneModulIds);
                    // Catalogue modules without a recognising variant that are not credited, or
                    // credited but starting on or after the key date. Their registrations and
                    // learning goals are kept by the two cleanup steps below.
                    var vorhandeneModuleIdsNichtAngerechnet = teilnehmer.TeilnehmerModule.Where(s => available(availableModuleIds, s.ModulId) && s.AnerkannteVarianteId == null && (!s.Anerkannt || (s.Anerkannt && s.StartDatum >= stichtag))).Select(s => s.ModulId).ToList();

                    // Reg Versand - einfach entfernen da diese immer vom System gruppiert werden müssen
                    teilnehmer.StudiumLhModule.Where(u =>
                        !vorhandeneModuleNichtSynchronisieren.Contains(u.ModulId.GetValueOrDefault())
                        && !vorhandeneModuleIdsNichtAngerechnet.Contains(u.ModulId.GetValueOrDefault()) && !u.VerschicktDatum.HasValue &&
                        (!teilnehmer.KuendigungsDatum.HasValue || (teilnehmer.KuendigungsDatum.HasValue && u.VersandDatum > teilnehmer.KuendigungsDatum.Value))).ToList().ForEach(u =>
                        {

                            // Nicht zum LZ gehörend
                            var orphanedContentIds = a1VerwaltungContext.ModulInhaltes.Where(mi => mi.ModulID == u.ModulId && !mi.ModulLZDetailID.HasValue).Select(mi => mi.ModulLEInhaltTemplateID);
                            // Only registrations whose teaching-unit template is module content
                            // not tied to any learning goal are removed. Registrations belonging
                            // to a learning goal stay.
                            if (!vorhandeneModuleNichtSynchronisieren.Contains(u.ModulId.GetValueOrDefault()) && orphanedContentIds.Contains(u.ModulLehreinheitTemplateID))
                            {
                                // Removes the stored row and the view model entry together, and
                                // only when a row exists for this teaching-unit template.
                                RemoveRegistrationHandling(a1VerwaltungContext, teilnehmer, u);
                            }
                        });

                    //  Module, die nicht mehr die Anerkennungskriterien erfüllen //
                    teilnehmer.StudiumLzModule.Where(u =>
                        !vorhandeneModuleIdsNichtAngerechnet.Contains(u.ModulId) &&
                        !u.Bestanden && !u.Bewertung.HasValue && !u.EinreichungsDatum.HasValue && !u.KorrekturDatum.HasValue && !u.PrintDatum.HasValue && !u.HasVeranstaltungGebucht && !u.HasVersuche
                    ).ToDelegateList(u => RemoveLzModulHandling(a1VerwaltungContext, teilnehmer, u));

                    // Seminare prüfen
                    teilnehmer.StudiumSeminare.Where(s => s.SeminarTemplateId.HasValue && !s.StudentSeminarId.HasValue && (s.IsFromKursrichtline ? !s.KursrichtlinieSeminarId.HasValue : true) && !studiengang.SeminarTemplates.Any(t => t.SeminarTemplateId == s.SeminarTemplateId.Value)).ToDelegateList(s =>
                    {
                        // All stored seminar rows of this participant for the same seminar
                        // template are removed, not just one. The view model entry follows on the
                        // next line.
                        a1VerwaltungContext.StudiumSeminars.Where(s2 => s2.STUDID == teilnehmer.Studid && s2.KURSKEY == teilnehmer.KursKey && s2.SEMINARTEMPLATEID == s.SeminarTemplateId.Value).ToDelegateList(s2 => a1VerwaltungContext.StudiumSeminars.Remove(s2));
                        teilnehmer.StudiumSeminare.Remove(s);
                    });

                    //Dokumente prüfen
                    teilnehmer.StudiumDokumente.Where(d => !studiengang.ModulLehreinheitenTemplates.Any(l => l.ModulLehreinheitTemplateId == d.ModulLehreinheitTemplateId)).ToDelegateList(d =>
                    {
                        // Documents whose teaching-unit template no longer appears among the
                        // programme's templates lose every stored row with that template id, and
                        // then their view model entry.
                        a1VerwaltungContext.StudiumDokumentes.Where(s => s.STUDID == teilnehmer.Studid && s.KURSKEY == teilnehmer.KursKey && s.ModulLEInhaltTemplateID == d.ModulLehreinheitTemplateId).ToDelegateList(s => a1VerwaltungContext.StudiumDokumentes.Remove(s));
                        teilnehmer.StudiumDokumente.Remove(d);
                    });

                    // Vorhandene Module löschen //
                    teilnehmer.TeilnehmerModule.Where(s => tnModuleToDelete.Contains(s.TeilnehmerModulId)).ToList().ForEach(s => RemoveTnModulHandling(a1VerwaltungContext, teilnehmer, s));

                    #region Alle TM - Templatemodule hinzufügen //

                    // Taken after the deletions above. A module whose view model was just removed
                    // is no longer listed here, so the template step can add it again as a fresh
                    // module.
                    var tnModulTemplateIds = teilnehmer.TeilnehmerModule.Select(s => s.ModulId).ToList();

                    // Candidates are template modules of type Immsnile in the participant's
                    // variant, or in any variant when none is set. They must be active, neither a
                    // framework module nor an elective block, not already held, and not excluded
                    // as an Item2 replacement target.
                    var identified = studiengang.TemplatestudiengangModuleViewModels.Where(t => (t.VarianteId == teilnehmer.VariantenId || teilnehmer.VariantenId == null) && t.ModulTypId == TemplatestudiengangModulTypes.Immsnile && t.ModulTypId != TemplatestudiengangModulTypes.Ersatzmodul && t.Modul.IsAktiv && !t.Modul.IsRahmenmodul && !t.Modul.IsWpFachblock && !tnModulTemplateIds.Contains(t.ModulId) && !ignoreErsatzModul.Contains(t.ModulId));

                    // Conditions: if only identifyable modules exists and there are more than one available then all other identify modules will not be considered as valid
                    if (identified.Any() && taget(identified, x => x.IsIdentifyable && x.Ranking >= 0).Where(ide => ide.IsIdentifyable && ide.Ranking >= 0).Count() > 1)
                    {
                        // Narrows the candidates when more than one identifiable module with a
                        // non-negative ranking remains after taget. For example, with three
                        // candidates of which two are identifiable with rankings 1 and 2, only
                        // those two are added.
                        identified = identified.Where(x => x.IsIdentifyable && x.Ranking >= 0).ToList();
                    }

                    // Candidates must also be in the loaded catalogue. Each remaining template
                    // module id yields one new participant module.
                    identified.Where(s => available(availableModuleIds, s.ModulId)).Select(t => t.ModulId).ToDelegateList(tm =>
                    {
                        // First cannot miss here, because every candidate came from this list
                        // under the same variant condition. The first match per ModulId wins when
                        // several variants are allowed.
                        var modul = studiengang.TemplatestudiengangModuleViewModels.First(t => t.ModulId == tm && (teilnehmer.VariantenId == null ? true : t.VarianteId == teilnehmer.VariantenId));

                        // New rows get a fresh id and no credit points. The stored ModulID is the
                        // version module when one is set, otherwise the template module.
                        var tnModul = new TeilnehmerModule()
                        {
                            TeilnehmerModulID = Guid.NewGuid(),
                            STUDID = teilnehmer.Studid,
                            KURSKEY = teilnehmer.KursKey,
                            ModulID = modul.VersionModulId ?? modul.ModulId,
                            Anerkannt = getSynchronizationStatusOfCatalogModule(modul.ModulId, teilnehmer.Studid, teilnehmer.KursKey, modulManager),
                            ModulTypId = modul.ModulTypId,
                            BerechnungManuell = modul.BerechnungManuell,
                            HasPraxisbericht = modul.Praxisbericht,
                            CreditPoints = null,
                        };

                        // Added only to the context; the row is written by the final save and is
                        // visible until then through the set's Local view.
                        a1VerwaltungContext.TeilnehmerModules.Add(tnModul);

                        var tnModulTask = GetTeilnehmerModulDetailDataAsync(tnModul.ModulID);
                        // The detail load is waited on synchronously because this code runs inside
                        // a non-async lambda; an exception from it surfaces here and aborts the
                        // run.
                        tnModulTask.Wait();
                        var tnModulVM = tnModulTask.Result;
                        // The loaded detail view model gets the id and flags of the new row, so
                        // later steps that look up rows by TeilnehmerModulId find it.
                        tnModulVM.TeilnehmerModulId = tnModul.TeilnehmerModulID;
                        tnModulVM.Anerkannt = tnModul.Anerkannt;
                        tnModulVM.BerechnungManuell = tnModul.BerechnungManuell ?? false;
                        tnModulVM.ECTS = tnModul.CreditPoints;
                        tnModulVM.HatPraxisBericht = tnModul.HasPraxisbericht ?? false;
                        tnModulVM.ModulTypId = tnModul.ModulTypId;
                        tnModulVM.Note = null;
                        teilnehmer.TeilnehmerModule.Add(tnModulVM);
                    });
                    #endregion

                    // Neue Lehrheiten und Dozenten template hinzufügen
                    teilnehmer.TeilnehmerModule.ToList().ForEach(tnModul =>
                    {
                        // Template data for every participant module, old and new, is looked up by
                        // ModulId within the participant's variant.
                        var templateStudiengangModul = studiengang.TemplatestudiengangModuleViewModels
                            .Where(tsm => teilnehmer.VariantenId == null ? true : tsm.VarianteId == teilnehmer.VariantenId)
                            .FirstOrDefault(s => s.ModulId == tnModul.ModulId);

                        if (templateStudiengangModul == null)
                        {
                            // Fallback by VersionModulId, needed for modules added above, whose
                            // stored ModulID is the version module id rather than the template
                            // module id.
                            templateStudiengangModul = studiengang.TemplatestudiengangModuleViewModels
                                .Where(tsm => teilnehmer.VariantenId == null ? true : tsm.VarianteId == teilnehmer.VariantenId && tsm.VarianteId == teilnehmer.VariantenId)
                                .FirstOrDefault(s => s.VersionModulId == tnModul.ModulId);
                        }

                        // Checks the database first and then the Local view. Rows added in this
                        // run are not in the database yet but can be found in Local.
                        var tntnModul = a1VerwaltungContext.TeilnehmerModules.SingleOrDefault(s => s.TeilnehmerModulID == tnModul.TeilnehmerModulId) ?? a1VerwaltungContext.TeilnehmerModules.Local.SingleOrDefault(s => s.TeilnehmerModulID == tnModul.TeilnehmerModulId);

                        // Parameter für das Modul nachladen, wenn es im Template vorhanden ist //
                        if (templateStudiengangModul != null && tntnModul != null)
                        {
                            // Each value is written to both the view model and the tracked row, so
                            // the final save and the caller's view stay consistent.
                            if (!tnModul.ModulTypId.HasValue)
                            {
                                tnModul.ModulTypId = templateStudiengangModul.ModulTypId;
                                tntnModul.ModulTypId = templateStudiengangModul.ModulTypId;
                            }

                            if (!tnModul.StartDatum.HasValue)
                            {
                                // The start is derived from the template ranking: ranking 1 gives
                                // basisDatum itself, ranking 4 gives basisDatum plus three months.
                                tnModul.StartDatum = basisDatum.AddMonths(templateStudiengangModul.Ranking - 1);
                                tntnModul.StartDatum = basisDatum.AddMonths(templateStudiengangModul.Ranking - 1);
                            }
                            if (tnModul.StartDatum.HasValue && !tnModul.AblaufDatum.HasValue)
                            {
                                if (templateStudiengangModul.GueltigkeitMonate.HasValue)
                                {
                                    // Validity ends one day before the same day GueltigkeitMonate
                                    // later. A start on the first of a month with 12 months of
                                    // validity ends on the last day of the eleventh month after
                                    // the start month.
                                    tnModul.AblaufDatum = tnModul.StartDatum.Value.AddMonths(templateStudiengangModul.GueltigkeitMonate.Value).AddDays(-1);
                                    tntnModul.AblaufDatum = tnModul.StartDatum.Value.AddMonths(templateStudiengangModul.GueltigkeitMonate.Value).AddDays(-1);
                                }
                            }

                            // Framework modules never get a practice report; all others take the
                            // template's flag. This overwrites the previous value each run.
                            tnModul.HatPraxisBericht = tnModul.ModulTypId != TemplatestudiengangModulTypes.Rahmenmodul ? templateStudiengangModul.Praxisbericht : false;
                            tntnModul.HasPraxisbericht = tnModul.ModulTypId != TemplatestudiengangModulTypes.Rahmenmodul ? templateStudiengangModul.Praxisbericht : false;
                            tnModul.BerechnungManuell = templateStudiengangModul.BerechnungManuell;
                            tntnModul.BerechnungManuell = templateStudiengangModul.BerechnungManuell;
                        }

                        #region Anmeldemails berücksichtigen: Anfang

                        // Registrations are handled only when no key date is given or the module
                        // starts on or after it; modules without a start date are skipped when a
                        // key date exists.
                        if (stichtag == null || (tnModul.StartDatum != null && tnModul.StartDatum >= stichtag))
                        {
                            // Registrations can go out from the first of next month at the
                            // earliest, or from the first of the month after that when at most 10
                            // days remain. On day 25 of a 30-day month, 5 days remain, so the
                            // first day two months ahead is used.
                            DateTime nextPossibleVersanddatum = (DateTime.DaysInMonth(DateTime.Today.Year, DateTime.Today.Month) - DateTime.Today.Day) <= 10 ? new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1).AddMonths(2) : new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1).AddMonths(1);
                            tnModul.ModulLehreinheiten.ForEach(modulLehreinheit =>
                            {
                                // The predefinition entry for this teaching unit, or null.
                                // SingleOrDefault throws when two entries share the template id.
                                var versandDatum = teilnehmer.KursrichtlinieLhs.SingleOrDefault(k => k.ModulLehreinheitTemplateId == modulLehreinheit.ModulLehreinheitTemplateId);


                                // PAT-485
                                // Fall 1: für das Modul gibt es in der Predefinition einen Eintrag, aber noch nicht in der Studentendefinition  --> Aktualisieren
                                // Fall 2: für das Modul existiert ein Eintrag in der Predefinition und es gibt einen Eintrag in der Studentendefinition, der aber noch nicht versandt wurde -->  Aktualisieren
                                // Fall 3: für das Modul existiert ein Eintrag in der Predefinition und es gibt ein versandter Eintrag in der Studentendefinition, der ist jetzt aktuell --> Löschen
                                // Fall 4: für das Modul gibt es in der Predefinition einen Eintrag, aber gelöscht, es gibt ein versandter Eintrag in der Studentendefinition --> Löschen
                                // Fall 5: für das Modul gibt es in der Predefinition maximal einen Eintrag, der schon mal versandt wurde, es gibt aber zusätzlich Einträge, die noch nicht versandt sind --> Löschen
                                // Fall 6: für das Modul gibt es in der Predefinition maximal einen Eintrag, der noch nicht versandt wurde, es gibt aber zusätzlich Einträge, die noch nicht versandt sind --> Löschen

                                // Fall 1
                                if (versandDatum != null && !a1VerwaltungContext.StudiumLHModuls.Any(s => s.STUDID == teilnehmer.Studid && s.KURSKEY == teilnehmer.KursKey && s.ModulLehreinheitTemplateID == modulLehreinheit.ModulLehreinheitTemplateId))
                                {
                                    // Only a predefinition whose first day is already past leads
                                    // to a row dated today. Without a past first day nothing is
                                    // created, and the return still skips the remaining cases for
                                    // this teaching unit.
                                    if (versandDatum.ErsterTag != null && versandDatum.ErsterTag < DateTime.Today && ((modulLehreinheit.RelativesVersandDatum.HasValue && modulLehreinheit.RelativesVersandDatum >= 0) || (modulLehreinheit.RelativesVersandDatum == null && modulLehreinheit.AbsolutesAnmeldedatum.HasValue && modulLehreinheit.AbsolutesAnmeldedatum < DateTime.Today)))
                                    {
                                        //das LH-Datum ist in der Vergangenheit. Das muss vorher einen vorigen Ersatzmodul-Workflow gehabt haben. Aber mit diesem The sind wir hier nicht konfrontiert.
                                        //wir nehmen also den heutigen Tag.
                                        var newLHModul = new StudiumLHModul()
                                        {
                                            STUDID = teilnehmer.Studid,
                                            KURSKEY = teilnehmer.KursKey,
                                            MANUELLGEPRUEFT = false,
                                            ModulLehreinheitTemplateID = modulLehreinheit.ModulLehreinheitTemplateId,
                                            ModulID = tnModul.ModulId,
                                            POSITIONID = modulLehreinheit.PositionId,
                                            VersandAusstehend = false,
                                            LEHREINHEITID = modulLehreinheit.LehreinheitId,
                                            ModulLZDetailID = modulLehreinheit.ModulLzDetail?.ModulLzDetailId,
                                            VersandDatum = DateTime.Today,
                                            LasteVersion = DateTime.Now
                                        };

                                        a1VerwaltungContext.StudiumLHModuls.Add(newLHModul);
                                        teilnehmer.StudiumLhModule.Add(newLHModul.MapModulLhModulViewModel(true));
                                    }
                                    // Inside this lambda, return only moves on to the next
                                    // teaching unit, not out of the method.
                                    return;
                                }

                                // Every stored registration for this teaching unit, loaded once so
                                // the following cases can count sent and unsent rows.
                                var data = a1VerwaltungContext.StudiumLHModuls.Where(s => s.STUDID == teilnehmer.Studid && s.KURSKEY == teilnehmer.KursKey && s.ModulLehreinheitTemplateID == modulLehreinheit.ModulLehreinheitTemplateId).ToList();

                                // Fall 5
                                if (versandDatum?.ErsterTag == null && data.Any(d => d.VersandDatum.HasValue))
                                {
                                    // With no predefined first day and at least one sent row,
                                    // every unsent row is removed from the context and the view
                                    // model.
                                    data.Where(d => !d.VersandDatum.HasValue).ToDelegateList(d =>
                                    {
                                        a1VerwaltungContext.StudiumLHModuls.Remove(d);
                                        teilnehmer.StudiumLhModule.Remove(d.MapModulLhModulViewModel(true));
                                    });
                                }
                                // Fall 6
                                else if (versandDatum?.ErsterTag == null && data.Any(d => !d.VersandDatum.HasValue))
                                {
                                    // Keeps the first unsent row and removes the rest; with three
                                    // unsent rows, Skip(1) leaves one and removes two.
                                    data.Where(d => !d.VersandDatum.HasValue).Skip(1).ToDelegateList(d =>
                                    {
                                        a1VerwaltungContext.StudiumLHModuls.Remove(d);
                                        teilnehmer.StudiumLhModule.Remove(d.MapModulLhModulViewModel(true));
                                    });

                                    // The kept unsent row is updated in place below. It exists
                                    // whenever this case is reached, and the null check only
                                    // guards the lookup.
                                    var updateable = data.FirstOrDefault(s => !s.VersandDatum.HasValue);

                                    if (updateable == null)
                                    {
                                        return;
                                    }

                                    // Ausnahmeregelung -> Wenn aktuell ein Ersatzmodul aktiv, welches vormals nicht angerechnet worden ist, dann jetzt einen Termin hinzufügen, falls es noch nicht versandt wurde
                                    var ersatzmodule = studiengang.TemplatestudiengangModuleViewModels.Where(s => s.ModulTypId == TemplatestudiengangModulTypes.Ersatzmodul && s.Modul != null && (teilnehmer.VariantenId == null ? true : s.VarianteId == teilnehmer.VariantenId)).Select(t => new { VersionModulId = (Guid?)t.VersionModulId ?? t.ModulId, t.SekundaerModulIdDesErsatzes }).ToList();
                                    var ersatzmodulILS = ersatzmodule.Where(s => s.SekundaerModulIdDesErsatzes.HasValue && available(availableModuleIds, s.VersionModulId)).ToList();

                                    // When this module is such a replacement and the participant
                                    // already has a registration for the replaced module with the
                                    // same teaching-unit template, the pending row is dated today.
                                    if (!updateable.VersandDatum.HasValue && ersatzmodulILS.Any(t => t.VersionModulId == tnModul.ModulId && teilnehmer.StudiumLhModule.Any(u => u.ModulId == t.SekundaerModulIdDesErsatzes && u.ModulLehreinheitTemplateID == updateable.ModulLehreinheitTemplateID)))
                                    {
                                        // Ausnahme
                                        updateable.VersandDatum = DateTime.Today;
                                        updateable.LasteVersion = DateTime.Now;
                                    }
                                    else
                                    {
                                        // A missing predefined first day, or one already in the past, is not
                                        // reused. For LEHREINHEITTYP 2 the check day is the last
                                        // day of the month, otherwise the 1st; if today is that
                                        // check day and not the next possible date, the next
                                        // possible date is used, else today. A first day still
                                        // ahead is taken over as is.
                                        updateable.VersandDatum = versandDatum?.ErsterTag == null || versandDatum.ErsterTag.Value < DateTime.Today ? ((Func<lorvirex.AcademyOne.Models.Core.Verwaltung.StudiumLHModul, DateTime>)(ull => ((ull.LEHREINHEITTYP == 2 ? (Func<DateTime, int>)((DateTime x) => DateTime.DaysInMonth(x.Year, x.Month)) : (Func<DateTime, int>)((DateTime x) => 1))(DateTime.Today) == DateTime.Today.Day && DateTime.Today != nextPossibleVersanddatum ? nextPossibleVersanddatum : DateTime.Today))).Invoke(updateable) : versandDatum.ErsterTag;
                                        updateable.LasteVersion = DateTime.Now;
                                        // The newly dated row is flagged as not manually checked.
                                        updateable.MANUELLGEPRUEFT = false;

                                        // Prüfung nach Datum auf den Modulstatus durchführen. Startdatum muss vorhanden sein.
                                        tnModul.EnsureModulStatesSaved();
                                        // Runs the async state update synchronously; the module's
                                        // EndDatum, or the default DateTime when it has none, is
                                        // passed on.
                                        Task.Run(async () => await UpdateTeilnehmerModulStateAsync(teilnehmer.Studid, tnModul.ModulId, teilnehmer.KursKey, tnModul.EndDatum.GetValueOrDefault())).GetAwaiter().GetResult();
                                    }

                                    // VersandDatum is set in both branches above, so Value is
                                    // available; the teaching unit in the view model takes the
                                    // same date.
                                    modulLehreinheit.VersandDatum = updateable.VersandDatum.Value;
                                    // Without a predefinition entry the teaching unit keeps its
                                    // own position id.
                                    if (versandDatum != null) modulLehreinheit.POSITIONID = versandDatum.PositionId;
                                    return;
                                }

                                // Content with no predefinition entry is treated like an entry
                                // without a student id.
                                if (((versandDatum == null || !versandDatum.STUDID.HasValue) && !data.Any()) || tnModul.Anmeldungsverschiebung)
                                {
                                    // The date comes from the predefined first day, otherwise from
                                    // basisDatum plus the relative months, otherwise it stays
                                    // null. Anmeldungsverschiebung forces a new row even when rows
                                    // already exist.
                                    var newLHModul = new StudiumLHModul()
                                    {
                                        STUDID = teilnehmer.Studid,
                                        KURSKEY = teilnehmer.KursKey,
                                        MANUELLGEPRUEFT = false,
                                        ModulLehreinheitTemplateID = modulLehreinheit.ModulLehreinheitTemplateId,
                                        ModulID = tnModul.ModulId,
                                        POSITIONID = modulLehreinheit.PositionId,
                                        VersandAusstehend = false,
                                        LEHREINHEITID = modulLehreinheit.LehreinheitId,
                                        ModulLZDetailID = modulLehreinheit.ModulLzDetail?.ModulLzDetailId,
                                        VersandDatum = versandDatum?.ErsterTag != null ? versandDatum.ErsterTag.Value : modulLehreinheit.RelativesVersandDatum.HasValue ? basisDatum.AddMonths(modulLehreinheit.RelativesVersandDatum.Value) : (DateTime?)null,
                                        LasteVersion = DateTime.Now
                                    };

                                    // Updates the Teilnehmer Module State
                                    Task.Run(async () => await UpdateTeilnehmerModulStateAsync(teilnehmer.Studid, newLHModul.ModulID, teilnehmer.KursKey, tnModul.EndDatum.GetValueOrDefault())).GetAwaiter().GetResult();

                                    // The new row and its mapped view model are added together, so
                                    // context and view model hold the same registration.
                                    a1VerwaltungContext.StudiumLHModuls.Add(newLHModul);

                                    teilnehmer.StudiumLhModule.Add(newLHModul.MapModulLhModulViewModel(true));
                                }
                            });
                        }
                        #endregion Anmeldemails berücksichtigen: Ende

                        // Seminare einfügen
                        tnModul.ModulSeminarTemplateIds.ToList().ForEach(st =>
                        {
                            // SingleOrDefault throws when two seminar rows share this template;
                            // when there is no row, nothing is linked.
                            var data = a1VerwaltungContext.StudiumSeminars.SingleOrDefault(s => s.STUDID == teilnehmer.Studid && s.KURSKEY == teilnehmer.KursKey && s.SEMINARTEMPLATEID == st);
                            if (data != null)
                            {
                                data.MODULTEMPLATEID = tnModul.TemplateId;
                                data.MODULID = tnModul.ModulId;
                                // Single throws if the view model holds no seminar with this id;
                                // each stored seminar is expected to have a view model
                                // counterpart.
                                teilnehmer.StudiumSeminare.Where(s => s.StudiumSeminarId == data.STUDSEMINARID).Single().ModulTemplateId = tnModul.TemplateId;
                                teilnehmer.StudiumSeminare.Where(s => s.StudiumSeminarId == data.STUDSEMINARID).Single().ModulId = tnModul.ModulId;
                            }
                        });

                        // Lernziele
                        tnModul.ModulDetailLernziele.ForEach(modulLZ =>
                        {
                            // Teaching-material modules of the programme that cover this
                            // learning-goal detail. Their presence decides whether a new row
                            // counts as creditable.
                            var lehrstoffModule = studiengang.StudiengangLehrstoffModule.Where(slm => slm.Lehrstoffmodul.ModulLzDetailId == modulLZ.ModulLzDetailId).ToList();

                            //Versionsdings
                            var modulId = tnModul.ModulId;
                            // Looks for the participant's row of this module and learning-goal
                            // detail, using the participant module's own ModulId, which may be a
                            // version module id.
                            var data = a1VerwaltungContext.StudiumLZModules.SingleOrDefault(s => s.STUDID == teilnehmer.Studid && s.KURSKEY == teilnehmer.KursKey && s.MODULID == modulId && s.ModulLZDetailID == modulLZ.ModulLzDetailId);
                            if (data == null)
                            {
                                // A missing row is created with Anrechenbar set when at least one
                                // teaching-material module covers the goal. No view model entry is
                                // added for it here.
                                a1VerwaltungContext.StudiumLZModules.Add(new StudiumLZModule()
                                {
                                    STUDID = teilnehmer.Studid,
                                    KURSKEY = teilnehmer.KursKey,
                                    MODULID = modulId,
                                    ModulLZDetailID = modulLZ.ModulLzDetailId,
                                    Anrechenbar = lehrstoffModule.Any()
                                });
                            }
                            else
                            {
                                // When the row exists, it is copied once for each
                                // teaching-material module under that module's id and goal detail,
                                // unless the participant already holds such a learning-goal entry.
                                lehrstoffModule.ToDelegateList(mod2 =>
                                {
                                    if (teilnehmer.StudiumLzModule.Any(s => s.ModulId == mod2.Lehrstoffmodul.ModuleId && s.ModulLzDetailId == mod2.Lehrstoffmodul.ModulLzDetailId))
                                        return;
                                    var newLZ = data.MapModulLzModulViewModel();
                                    // The copy needs its own id, otherwise it would share the
                                    // source row's StudiumLzModuleId.
                                    newLZ.StudiumLzModuleId = CreateUniqueLongID();
                                    newLZ.ModulLzDetailId = mod2.Lehrstoffmodul.ModulLzDetailId;
                                    newLZ.ModulId = mod2.Lehrstoffmodul.ModuleId;
                                    var entity = newLZ.MapModulLzModulEntity(teilnehmer.Studid, teilnehmer.KursKey);
                                    a1VerwaltungContext.StudiumLZModules.Add(entity);
                                    teilnehmer.StudiumLzModule.Add(entity.MapModulLzModulViewModel());
                                });
                            }
                        });
                    });
                    #endregion
                }
                else
                {
                    // löschvorgänge die nicht abhängig sind von Bearbeitungsmodus. - StudiumLhModule, StudiumLzModule, StudiumDokumente
                    #region StudiumLhModule - Regversand

                    // Reg Versand - einfach entfernen da diese immer vom System gruppiert werden müssen
                    teilnehmer.StudiumLhModule.Where(u => !u.VerschicktDatum.HasValue && (!teilnehmer.KuendigungsDatum.HasValue || (teilnehmer.KuendigungsDatum.HasValue && u.VersandDatum > teilnehmer.KuendigungsDatum.Value))).ToList().ForEach(u =>
                    {
                        // Nicht zum LZ gehörend
                        var orphanedContentIds = a1VerwaltungContext.ModulInhaltes.Where(mi => mi.ModulID == u.ModulId && !mi.ModulLZDetailID.HasValue).Select(mi => mi.ModulLEInhaltTemplateID);
                        // Only registrations whose teaching-unit template is module content
                        // without a learning goal are removed; here this applies to every unsent
                        // registration not after a cancellation.
                        if (orphanedContentIds.Contains(u.ModulLehreinheitTemplateID))
                        {
                            // Removes every stored row of this participant with the same
                            // teaching-unit template before dropping the view model entry.
                            a1VerwaltungContext.StudiumLHModuls.Where(s => s.STUDID == teilnehmer.Studid && s.KURSKEY == teilnehmer.KursKey && s.ModulLehreinheitTemplateID == u.ModulLehreinheitTemplateID).ToDelegateList(s => a1VerwaltungContext.StudiumLHModuls.Remove(s));
                            teilnehmer.StudiumLhModule.Remove(u);
                        }
                    });
                    #endregion
                    #region StudiumLhModule - VorhandeneModule
                    // Einfach entfernen - nicht nach ErsatzModulregeln - denn hier ist klar wiso entfernen notwendig ist
                    teilnehmer.StudiumLhModule.Where(u => u.VersandDatum > DateTime.Now.Date && u.ModulTypId == 1).ToDelegateList(s =>
                    {
                        // Registrations dated after today on modules of type 1 are removed from
                        // the context, together with their view model entries.
                        a1VerwaltungContext.StudiumLHModuls.Where(s2 => s2.STUDID == s.StudiumId && s2.KURSKEY == s.KursKey && s2.ModulLehreinheitTemplateID == s.ModulLehreinheitTemplateID).ToDelegateList(s2 => a1VerwaltungContext.StudiumLHModuls.Remove(s2));
                        teilnehmer.StudiumLhModule.Remove(s);
                    });
                    #endregion
                    #region StudiumLzModule
                    //  Module, die nicht mehr die Anerkennungskriterien erfüllen //
                    teilnehmer.StudiumLzModule.Where(u => !u.Bestanden && !u.Bewertung.HasValue && !u.EinreichungsDatum.HasValue && !u.KorrekturDatum.HasValue && !u.PrintDatum.HasValue && !u.HasVeranstaltungGebucht && !u.HasVersuche).ToDelegateList(u =>
                    {
                        // The stored rows are matched by learning-goal detail alone, so rows of
                        // that detail under any module of the participant are removed.
                        a1VerwaltungContext.StudiumLZModules.Where(s => s.STUDID == teilnehmer.Studid && s.KURSKEY == teilnehmer.KursKey && s.ModulLZDetailID == u.ModulLzDetailId).ToDelegateList(s => a1VerwaltungContext.StudiumLZModules.Remove(s));
                        teilnehmer.StudiumLzModule.Remove(u);
                    });
                    #endregion

                    #region StudiumDokumente
                    // Dokumente nicht in Templates: sollten diese in ohne Templates sein? Ja wenn teilnehmer aus VarianteA in VarianteB aufgestiegen ist
                    var orphanedModulLehreinheitTemplateIDs = teilnehmer.StudiumDokumente.Where(t => !studiengang.ModulLehreinheitenTemplates.Any(m => m.ModulLehreinheitTemplateId == t.ModulLehreinheitTemplateId && m.VarianteId == teilnehmer.VariantenId)).Select(x => x.ModulLehreinheitTemplateId).ToList();
                    // Document ids whose combination of document and teaching-unit template no
                    // longer exists among the variant's module documents.
                    var orphanedModulDokIDs = teilnehmer.StudiumDokumente.Where(t => !studiengang.ModulLehreinheitenTemplates.Where(m => m.VarianteId == teilnehmer.VariantenId).SelectMany(m => m.ModulDokumente).Any(x => x.ModulDokumenteId == t.ModulDokId && t.ModulLehreinheitTemplateId == x.ModulLehreinheitTemplateId)).Select(x => x.ModulDokId.Value).ToList();

                    if (orphanedModulDokIDs.Any())
                    {
                        // Each orphaned document that still has a stored row loses its view model
                        // entry here; the stored rows are removed below.
                        orphanedModulDokIDs.ForEach(tnDokId =>
                        {
                            var studModul = a1VerwaltungContext.StudiumDokumentes.FirstOrDefault(x => x.STUDID == teilnehmer.Studid && x.KURSKEY == teilnehmer.KursKey && x.ModulDokID == tnDokId);

                            if (studModul != null)
                                teilnehmer.StudiumDokumente.Remove(teilnehmer.StudiumDokumente.FirstOrDefault(x => x.STUDID == studModul.STUDID && x.KURSKEY == studModul.KURSKEY && x.ModulDokId == studModul.ModulDokID));
                        });
                    }

                    // Removes stored documents by template id and then by document id. The view
                    // model entries of both kinds follow in the next two lines.
                    orphanedModulLehreinheitTemplateIDs.ForEach(s => a1VerwaltungContext.StudiumDokumentes.Where(s2 => s2.STUDID == teilnehmer.Studid && s2.KURSKEY == teilnehmer.KursKey && s2.ModulLEInhaltTemplateID == s).ToDelegateList(s2 => a1VerwaltungContext.StudiumDokumentes.Remove(s2)));
                    orphanedModulDokIDs.ForEach(s => a1VerwaltungContext.StudiumDokumentes.Where(s2 => s2.STUDID == teilnehmer.Studid && s2.KURSKEY == teilnehmer.KursKey && s2.ModulDokID == s).ToDelegateList(s2 => a1VerwaltungContext.StudiumDokumentes.Remove(s2)));
                    teilnehmer.StudiumDokumente.Where(t => orphanedModulLehreinheitTemplateIDs.Contains(t.ModulLehreinheitTemplateId)).ToDelegateList(t => teilnehmer.StudiumDokumente.Remove(t));
                    teilnehmer.StudiumDokumente.Where(t => t.ModulDokId.HasValue && orphanedModulDokIDs.Contains(t.ModulDokId.Value)).ToDelegateList(t => teilnehmer.StudiumDokumente.Remove(t));

                    #endregion
                }

                // Sonderfall teilnehmer.Abschlussdatum.HasValue gibt es eine API die liefert neue Module. Diese sollen aber mit anerkannt = false gespeichert werden.
                if (teilnehmer.Abschlussdatum.HasValue)
                {
                    // The programme data for the completion date is loaded synchronously; the
                    // module ids it returns decide which stored rows lose recognition.
                    var newModuleTask = GetTeilnehmerData(teilnehmer.Studid, teilnehmer.KursKey, teilnehmer.VariantenId, null, teilnehmer.Abschlussdatum);
                    newModuleTask.Wait();
                    var newModule = newModuleTask.Result;
                    var newModulleIds = newModule.TeilnehmerModule.Select(x => x.ModulId);

                    // Rows of those modules are set to not recognised and are written by the final
                    // save. This happens in both branches, after any recognition set earlier in
                    // this run.
                    a1VerwaltungContext.TeilnehmerModules.Where(s => s.STUDID == teilnehmer.Studid && s.KURSKEY == teilnehmer.KursKey && newModulleIds.Contains(s.ModulID)).ToList().ForEach(s => s.Anerkannt = false);
                }

                // Every Item1 module the participant holds gets manual calculation in the view
                // model. Only the view model changes; no stored row is touched.
                additionalModuleResult.Ersatzmodule.ToList().ForEach(z => {
                    var teilnehmerMod1 = teilnehmer.TeilnehmerModule.FirstOrDefault(s => s.ModulId == z.Item1);

                    if (teilnehmerMod1 == null)
                        return;

                    teilnehmerMod1.BerechnungManuell = true;
                });

                // Writes every change pending from both branches in one save; failures propagate
                // to the caller.
                await a1VerwaltungContext.SaveChangesAsync();
            }

            // True is returned even when the removal branch ran instead of the template match.
            return true;
        }

        /// <summary>
        /// Synchronisiert die Probeleseinformationen mit Angela
        /// </summary>
        /// <param name="teilnehmer"></param>
        /// <param name="propmt">notwendig für Unit-Tests, da Unit-Tests keine promptwindows aufrufen können!</param>
        /// <param name="overriddenVariante">Angabe einer Variante, wenn es für den Student zwei identische Module in dieser gibt, eines von Grundstudium und eines von der VT, dann kann hier entschieden werden welches angezeigt werden soll.</param>
        /// <returns></returns>
        public async Task<bool> Execute(TeilnehmerViewModel teilnehmer, bool propmt = true, int? overriddenVariante = null)
        {
            try
            {
                // Study years are fetched first; each year yields its own programme view model
                // built from that year's modules.
                var studienjahreResultGruppe = await TeilnehmerAngelaSpecialQueries.GetStudienjahre(teilnehmer.Studid, teilnehmer.KursKey);
                List<StudiengangViewModel> studiengaenge = new List<StudiengangViewModel>();

                if (studienjahreResultGruppe.IsSuccess)
                {
                    foreach (var studienjahr in studienjahreResultGruppe.Data.Studienjahre)
                    {
                        var module = await TeilnehmerAngelaSpecialQueries.GetStudiumModule(teilnehmer.Studid, teilnehmer.KursKey, studienjahr.Jahrgang);

                        if (module.IsSuccess)
                        {
                            StudiengangViewModel studiengang = new StudiengangViewModel();
                            studiengang.Kursrichtlinienname = teilnehmer.KursrichtlinieName;
                            studiengang.KursrichtlinienKey = teilnehmer.KursrichtliniesKey;
                            // Maps the year's modules into the new programme; overriddenVariante
                            // picks between duplicate modules of one variant.
                            StudiumModuleMapper.Map(module.Data.Module, studiengang, overriddenVariante);
                            studiengaenge.Add(studiengang);
                        }
                        else
                        {
                            // A single failing year stops the whole run with a message and a log
                            // entry, and returns false before any synchronisation.
                            MessageBoxExtender.Show(module.Exception.Message, "Meldung", MessageBoxButtonsExtender.OK, MessageBoxIconExtender.Warning);
                            Logger.DatabaseLogger.ExErrorLog(module.Exception, "VerwaltungCore.Controllers");
                            return false;
                        }
                    }
                }
                else
                {
                    MessageBoxExtender.Show(studienjahreResultGruppe.Exception.Message, "Meldung", MessageBoxButtonsExtender.OK, MessageBoxIconExtender.Warning);
                    Logger.DatabaseLogger.ExErrorLog(studienjahreResultGruppe.Exception, "VerwaltungCore.Controllers");
                    return false;
                }

                // Template data is loaded by course guideline and offer variant and merged into
                // the programmes built above with the same Variante.
                var template = await TeilnehmerAngelaSpecialQueries.GetTemplateStudiengaenge(teilnehmer.KursrichtliniesKey, teilnehmer.Angebotsvariante);

                if (template.IsSuccess)
                {
                    template.Data.Module.ToDelegateList(s =>
                    {
                        studiengaenge.ToDelegateList(s2 =>
                        {
                            if (s2.Variante == s.Variante)
                            {
                                #region StudiengangViewModel
                                // Base data is loaded synchronously per matching pair and copied
                                // field by field onto the programme.
                                var stgb = GetStgBaseData(s.StudiengangBasisDiplId, true);
                                stgb.Wait();
                                s2.StudiengangBasisDiplomID = stgb.Result.StudiengangBasisDiplomID;
                                s2.Kursrichtlinienname = stgb.Result.Kursrichtlinienname;
                                s2.KursrichtlinienKey = stgb.Result.KursrichtlinienKey;
                                s2.Bezeichnung = stgb.Result.Bezeichnung;
                                s2.Datenbank = stgb.Result.Datenbank;
                                s2.Bezeichnungslang = stgb.Result.Bezeichnungslang;
                                s2.Studiendauer = stgb.Result.Studiendauer;
                                s2.Gesetzestext = stgb.Result.Gesetzestext;
                                s2.FremdID_1 = stgb.Result.FremdID_1;
                                s2.FremdID_2 = stgb.Result.FremdID_2;
                                #endregion
                                #region TemplatestudiengangModuleViewModel
                                // Hier sind die q module gemeint
                                s.StudiengangModuleViewModels.Where(sm => sm.ModulTypId == TemplatestudiengangModulTypes.Immsnile && s2.TemplatestudiengangModuleViewModels.Any(t => t.ModulTypId == TemplatestudiengangModulTypes.Immsnile && (t.ModulId == sm.ModulId && t.VarianteId == sm.VarianteId))).ToDelegateList(sm => s2.TemplatestudiengangModuleViewModels.Where(t => t.ModulId == sm.ModulId && t.VarianteId == sm.VarianteId && t.ModulTypId == TemplatestudiengangModulTypes.Immsnile).ToDelegateList(t => t.IsIdentifyable = sm.IsIdentifyable));
                                #endregion

                                // Programme modules that are not template modules are added to the
                                // programme as inactive modules, so the template step of the first
                                // Execute leaves them out.
                                s.StudiengangModuleViewModels.Except(s.TemplatestudiengangModuleViewModels).ToDelegateList(tsm =>
                                {
                                    try
                                    {
                                        var modul = GetModul(tsm.ModulId, tsm.VersionModulId);
                                        modul.Wait();
                                        modul.Result.IsAktiv = false;
                                        s2.TemplatestudiengangModuleViewModels.Add(tsm.MapToTemplatestudiengangModuleViewModels(modul.Result));
                                    }
                                    catch (Exception ex)
                                    {
                                        // A failing module lookup shows the programme's property
                                        // summary and continues with the next module.
                                        MessageBoxExtender.Show(s2.ToPropertyErrorString(), "Meldung", MessageBoxButtonsExtender.OK, MessageBoxIconExtender.Warning);
                                    }
                                });
                            }
                        });
                    });
                }
                else
                    return false;

                // Only the first programme is synchronised. With no programmes, First throws and
                // the outer catch reports false.
                var result = await Execute(studiengaenge.First(), teilnehmer);
                if (result == false)
                    return false;

            }
            catch (Exception ex)
            {
                // propmt only suppresses the message box; the error is logged and false returned
                // either way.
                if (propmt)
                    MessageBoxExtender.Show(ex.Message, "Meldung", MessageBoxButtonsExtender.OK, MessageBoxIconExtender.Warning);

                Logger.DatabaseLogger.ExErrorLog(ex, "PraktikumCore.Controllers");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Removes one learning-goal row and its view model entry. Both stay when no row exists,
        /// and SingleOrDefault throws when two rows match.
        /// </summary>
        private void RemoveLzModulHandling(A1VerwaltungContext a1VerwaltungContext, TeilnehmerViewModel teilnehmer, StudiumLzModulViewModel u)
        {
            // Only the row of this learning goal within the view model's module is looked up.
            var studiumLzModul = a1VerwaltungContext.StudiumLZModules.SingleOrDefault(s => s.STUDID == teilnehmer.Studid && s.KURSKEY == teilnehmer.KursKey && s.MODULID == u.ModulId && s.ModulLZDetailID == u.ModulLzDetailId);
            if (studiumLzModul != null)
            {
                a1VerwaltungContext.StudiumLZModules.Remove(studiumLzModul);
                teilnehmer.StudiumLzModule.Remove(u);
            }
        }

        private void RemoveRegistrationHandling(A1VerwaltungContext a1VerwaltungContext, TeilnehmerViewModel teilnehmer, StudiumLhModulViewModel u)
        {
            // Matched by teaching-unit template only; the view model entry is removed only when a
            // stored row was found.
            var studiumLhModul = a1VerwaltungContext.StudiumLHModuls.SingleOrDefault(s => s.STUDID == teilnehmer.Studid && s.KURSKEY == teilnehmer.KursKey && s.ModulLehreinheitTemplateID == u.ModulLehreinheitTemplateID);
            if (studiumLhModul != null)
            {
                a1VerwaltungContext.StudiumLHModuls.Remove(studiumLhModul);
                teilnehmer.StudiumLhModule.Remove(u);
            }
        }

        /// <summary>
        /// Removes every stored row that TnModul returns for this participant and module id, then
        /// takes the view model entry out when its row is gone.
        /// </summary>
        private void RemoveTnModulHandling(A1VerwaltungContext a1VerwaltungContext, TeilnehmerViewModel teilnehmer, TeilnehmerModulViewModel tnModul)
        {
            Queryexpressions queryexpressions = new Queryexpressions();
            queryexpressions.TnModul(a1VerwaltungContext, teilnehmer.Studid, teilnehmer.KursKey, tnModul.ModulId).ToDelegateList(s => a1VerwaltungContext.TeilnehmerModules.Remove(s));

            // In the Local view, rows marked as deleted no longer appear, so the view model entry
            // is removed once none of the fetched rows with this id is still tracked there.
            if (!a1VerwaltungContext.TeilnehmerModules.Where(s => s.TeilnehmerModulID == tnModul.TeilnehmerModulId).AsEnumerable().Any(s => a1VerwaltungContext.TeilnehmerModules.Local.Contains(s)))
                teilnehmer.TeilnehmerModule.Remove(tnModul);
        }
    }
}
