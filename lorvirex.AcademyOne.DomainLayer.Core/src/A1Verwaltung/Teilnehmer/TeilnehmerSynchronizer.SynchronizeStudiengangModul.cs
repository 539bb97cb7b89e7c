/*
 * Keeps one participant's study plan (teaching units, seminars, learning objectives and documents)
 * in line with a template module and the course's seminar rules. It edits both the participant
 * view models in memory and the entities tracked by a1VerwaltungContext. The unit methods move
 * units to a module and, for plans that are not individual and units not yet sent, set a shipping
 * date from the shared versandDatum or nextPossibleVersanddatum fields. They then copy those
 * values onto the matching StudiumLHModuls row. The seminar methods soft-delete study-plan and
 * participant seminars, or remove them outright, when the rules and the template no longer call
 * for them. SynchronizeModulDokumente gathers document candidates in the shared
 * deleteStudiumDokumente list, takes back those the module still holds, and adds or updates the
 * rest; no method here calls SaveChanges, so persisting is left to the caller.
 */
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels;
using lorvirex.AcademyOne.Models.Core.Verwaltung;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Teilnehmer
{
    /// <summary>
    /// Synchronisiert die Studiengangdaten (module, lernziele, seminare, dokumente) von einem Teilnehmer mit der studiengangTemplates (musterstudiengängen) (grundbestand)
    /// </summary>
    public partial class TeilnehmerSynchronizer
    {
        #region Synchronisierung nach TeilnehmerModul

        /// <summary>
        /// Synchronisiert das Studiengang-Modul (Lehreinheiten) eines Teilnehmers mit der Muster-Studiengang Vorlage, um auf die Inhalte Rückgriff zu haben, solange diese nicht im Moodle
        /// fpr den Kurs über den Teilnehmer verlinkt sind, bzw. im Test-Modus noch nicht verlinkt wurden...
        /// </summary>
        /// <param name="teilnehmer">der Teilnehmer</param>
        /// <param name="tnModul">Das TeilnehmerModul nach welchen die Synchronisieung erfolgen soll</param>
        /// <param name="templateStudiengangModul">das ModulLehreinheitenTemplate zum Vergleich.</param>
        public void SynchronizeStudiengangModul(ITeilnehmerBemerkungenViewModel teilnehmer, TeilnehmerModulViewModel tnModul, TemplatestudiengangModuleViewModel templateStudiengangModul)
        {
            // Each teaching unit is handled on its own. The date step runs first and may already
            // set ModulId, in which case the later module check finds the ids equal and skips its
            // second lookup.
            foreach (var slm in teilnehmer.StudiengangModulLehreinheiten)
            {
                // Units of an individual plan keep their dates; only the module reassignment
                // further down applies to them.
                if (!teilnehmer.HatIndividuellenLehrplan)
                {
                    // Units that already carry the current versandDatum are left alone. When
                    // versandDatum is null, any unit that has a date passes this check.
                    if(slm.VersandDatum != versandDatum)
                    {
                        // A unit with VerschicktDatum set has already gone out, so its shipping
                        // date must not move.
                        if (!slm.VerschicktDatum.HasValue) { 
                            slm.ModulId = tnModul.ModulId;
                            // A null versandDatum falls back to nextPossibleVersanddatum.
                            slm.VersandDatum = versandDatum ?? nextPossibleVersanddatum;
                            // Queries the database by student, course key and template unit;
                            // SingleOrDefault throws if more than one row matches. A tracked query
                            // returns the instance already in the change tracker, so the
                            // assignments below are picked up on save.
                            var studiumLHModul = a1VerwaltungContext.StudiumLHModuls.SingleOrDefault(s => s.STUDID == teilnehmer.Studid
                                && s.KURSKEY == teilnehmer.KursKey && s.ModulLehreinheitTemplateID == slm.ModulLehreinheitTemplateID);
                            // A null result means the row is not yet in the database, for example
                            // because it was added to the context and not saved.
                            if(studiumLHModul != null)
                            {
                                // Mirrors the view model's new date and module onto the entity so
                                // that both stay equal.
                                studiumLHModul.Versanddatum = slm.VersandDatum;
                                studiumLHModul.ModulID = slm.ModulId;
                            }
                            else
                            {
                                //im Studiengang zweckentfremdet
                                var studiengangModul = a1VerwaltungContext.StudiumLHModuls.Local.Single(s => s.STUDID == teilnehmer.Studid && s.KURSKEY == teilnehmer.KursKey
                                && s.ModulLehreinheitTemplateID == slm.ModulLehreinheitTemplateID);
                                // Single throws if the row is not in Local either, so the lookup
                                // assumes the unit's entity was already added to the context.
                                studiengangModul.Versanddatum = slm.VersandDatum;
                                studiengangModul.ModulID = slm.ModulId;
                            }
                        }
                    }
                }
                // Runs for every unit, individual plan or not, and moves it to the participant
                // module's id.
                if (slm.ModulId != tnModul.ModulId)
                {
                    slm.ModulId = tnModul.ModulId;
                    // Same lookup order as above: the database query first, then the tracker's
                    // Local set for rows that are not yet saved.
                    var studiumLHModul = a1VerwaltungContext.StudiumLHModuls.SingleOrDefault(s => s.STUDID == teilnehmer.Studid
                        && s.KURSKEY == teilnehmer.KursKey && s.ModulLehreinheitTemplateID == slm.ModulLehreinheitTemplateID);
                    if (studiumLHModul != null)
                    {
                        studiumLHModul.ModulID = slm.ModulId;
                    }
                    else
                    {
                        // Single throws when no unsaved row matches, just as in the date branch.
                        a1VerwaltungContext.StudiumLHModuls.Local.Single(s => s.STUDID == teilnehmer.Studid && s.KURSKEY == teilnehmer.KursKey
                        && s.ModulLehreinheitTemplateID == slm.ModulLehreinheitTemplateID).ModulID = slm.ModulId;
                    }
                }
            }
        }

        /// <summary>
        /// Reconciles the participant's seminar-module entries with the course rules, based on
        /// whether a template module is given. With no template, a seminar-module entry that has no
        /// matching non-booking rule is deleted. With a template, a booking rule's rows are
        /// soft-deleted when the plan holds no seminar-module entry at all.
        /// </summary>
        public void SynchronizeStudiengangModulSeminar(ITeilnehmerBemerkungenViewModel teilnehmer, TeilnehmerModulViewModel tnModul, TemplatestudiengangModuleViewModel templateStudiengangModul)
        {
            // The Seminarmodul enum value is the template id that marks seminar-module entries in
            // plans and rules.
            int modulSeminarTemplateId = (int)KursrichtlinieSeminarViewModel.StandartSeminare.Seminarmodul;
            // A null template stands for the course level, with no particular module.
            if(templateStudiengangModul is null)
            {
                // Only entries that have a template id equal to the seminar-module id are visited.
                foreach (var s in teilnehmer.StudiengangSeminare.Where(s => s.SeminarTemplateId is not null && s.SeminarTemplateId.Value == modulSeminarTemplateId))
                {
                    // The rule lookup does not depend on s, so it yields the same result on every
                    // pass.
                    var seminarRichtlinie = teilnehmer.Kursrichtlinienseminare.FirstOrDefault(k => (k.SeminarTemplateId == modulSeminarTemplateId && k.SeminarDurchbuchen == false));
                    // Es gibt keine Seminarrichtlinien vom Seminarmodul und im Studiengang wird ein Seminarmodul geführt
                    if (seminarRichtlinie == null)
                    {
                        // Flags every study seminar of this student and course as DELETED, not
                        // only the seminar-module one. ToList also loads these rows into the
                        // tracker.
                        var stdiumSeminare = a1VerwaltungContext.StudiumSeminars.Where(m => m.STUDID == teilnehmer.Studid && m.KURSKEY == teilnehmer.KursKey).ToList();
                        stdiumSeminare.ForEach(m => m.DELETED = true);

                        // Studium-Seminar löschen
                        var deleteStudiumSeminar = a1VerwaltungContext.StudiumSeminars.Local.First(m => m.STUDID == teilnehmer.Studid && m.KURSKEY == teilnehmer.KursKey && m.SeminarDetailId == s.SeminarDetailId);
                        a1VerwaltungContext.StudiumSeminars.Remove(deleteStudiumSeminar);

                        // Teilnehmer-Seminar löschen
                        var deleteTeilnemerSeminar = a1VerwaltungContext.TeilnehmerSeminare.Local
                            .First(m => m.STUDID == teilnehmer.Studid && m.KURSKEY == teilnehmer.KursKey && m.TEILNEHMERID == teilnehmer.FortbildungsteilnehmerID && m.SeminarDetailID == s.SeminarDetailId);
                        a1VerwaltungContext.TeilnehmerSeminare.Remove(deleteTeilnemerSeminar);

                        // Returns after the first removal, so any further seminar-module entries
                        // stay as they are.
                        return; 
                    }
                }
                // Without a template, nothing else applies.
                return;
            }
            // Vorher hatte kein Modul im Studiengang ein Seminarmodul, aber nun gibt es eins vom Typ Modul
            if(!teilnehmer.StudiengangSeminare.Any(s => s.SeminarTemplateId is not null && s.SeminarTemplateId.Value == modulSeminarTemplateId))
            {
                // The rule must be a booking rule for the seminar module that belongs to this
                // template module.
                var seminarRichtlinie = teilnehmer.Kursrichtlinienseminare.FirstOrDefault(
                        k => (k.SeminarTemplateId == modulSeminarTemplateId && k.SeminarDurchbuchen == true && k.TemplateStudiengModulId == templateStudiengangModul.TemplateStudiengangModulId));
                if(seminarRichtlinie is not null)    // eigentlich sollte es so sein
                {
                    // Soft-deletes the study seminars of that rule's seminar detail; these rows
                    // stay in the database with DELETED set.
                    var stdiumSeminare = a1VerwaltungContext.StudiumSeminars.Where(m => m.STUDID == teilnehmer.Studid && m.KURSKEY == teilnehmer.KursKey && m.SeminarDetailId == seminarRichtlinie.SeminarDetailId).ToList();
                    stdiumSeminare.ForEach(m => m.DELETED = true);

                    // The participant's own seminar rows for the same detail are soft-deleted
                    // through their Deleted flag.
                    var teilnehmerSeminare = a1VerwaltungContext.TeilnehmerSeminare.Where(m => m.STUDID == teilnehmer.Studid && m.KURSKEY == teilnehmer.KursKey && m.TEILNEHMERID == teilnehmer.FortbildungsteilnehmerID && m.SeminarDetailID == seminarRichtlinie.SeminarDetailId).ToList();
                    teilnehmerSeminare.ForEach(m => m.Deleted = true);
                }
            }
        }

        /// <summary>
        /// Synchronisiert Lernziele eines Moduls im Studiengang
        /// </summary>
        /// <param name="teilnehmer">Der Teilnehmer von Interesse</param>
        /// <param name="modulLernziel">Das Lernziel, mit welchem die Synchronisierung erfolgen soll</param>
        public void SynchronizeModulLernziel(ITeilnehmerBemerkungenViewModel teilnehmer, ModulLzDetailViewModel modulLernziel)
        {
            // Lernziel wird im Studiengang gefunden
            var lernziel = teilnehmer.Studiengang.Where(z => z.ModulLzDetailId == modulLernziel.ModulLzDetailId);
            // Seminarrichtlinien mit entsprechendem Seminar, werden nicht beachtet

            if (lernziel.Count() > 0)
            {
                // Bei den Lernzielen gibt es keine Möglichkeit ein Lernziel zu deaktivieren 
            }
            else
            {
                // Ist ein Seminarlernziel
                if (modulLernziel.SeminarVorlageId is not null && modulLernziel.SeminarVorlageId > (int)KursrichtlinieSeminarViewModel.StandartSeminare.AllgemeinOnline
                    && modulLernziel.SeminarVorlageId < (int)KursrichtlinieSeminarViewModel.StandartSeminare.Seminarmodul)
                {
                    // A learning objective that is missing from the plan and falls between the
                    // AllgemeinOnline and Seminarmodul ids counts as a seminar objective. It is
                    // acted on only if some course rule uses that seminar template.
                    bool hinzufuegen = teilnehmer.Kursrichtlinienseminare.Any(k => k.SeminarTemplateId == modulLernziel.SeminarVorlageId);
                    // When no course rule uses the seminar template, the objective is left
                    // unchanged.
                    if (hinzufuegen)
                    {
                        // Workshop
                        if(modulLernziel.SeminarVorlageId == (int)KursrichtlinieSeminarViewModel.StandartSeminare.Workshop)
                        {
                            // Open workshops are those that have a participant seminar id and are
                            // neither attended nor confirmed. The query is deferred and runs again
                            // at each Count and foreach.
                            var workshops = teilnehmer.Studiengang
                                .Where(s => s.SeminarTemplateId == (int)KursrichtlinieSeminarViewModel.StandartSeminare.Workshop 
                                    && s.SeminarDetailId == modulLernziel.SeminarVorlageId 
                                    && s.StudentSeminarId is not null
                                    && !s.Teilgenommen && !s.Bestaetigt);
                            // Count enumerates the deferred query; the loop then sets DELETED on
                            // the same view-model items.
                            if(workshops is not null && workshops.Count() > 0)
                            {
                                // Only the view model is flagged here; the tracked participant
                                // rows are handled below.
                                foreach(var w in workshops) {  w.DELETED = true; }
                            }

                            // Repeats the workshop filter, but keeps only entries whose
                            // StudentSeminarId has a tracked TeilnehmerSeminare row. The filter
                            // does not test DELETED, so the items flagged above are still
                            // included.
                            var teilnehmerSeminare = teilnehmer.Studiengang
                                .Where(
                                    s => s.SeminarTemplateId == (int)KursrichtlinieSeminarViewModel.StandartSeminare.Workshop
                                    && s.SeminarDetailId == modulLernziel.SeminarVorlageId
                                    && s.StudentSeminarId is not null
                                    && !s.Teilgenommen && !s.Bestaetigt
                                    && a1VerwaltungContext.TeilnehmerSeminare.Local.Any(t => t.TeilnehmerSeminarID == s.StudentSeminarId));
                            // Count runs the Local lookup for each candidate, so an empty tracker
                            // yields zero and the block is skipped.
                            if(teilnehmerSeminare is not null && teilnehmerSeminare.Count() > 0)
                            {
                                // The ids are copied into a list before the Local lookups, so the
                                // deferred query is not evaluated again inside the loop.
                                var teilnehmerSeminarIds = teilnehmerSeminare.Select(m => m.StudentSeminarId).ToList();

                                // A duplicate id is flagged twice, which has no further effect.
                                foreach (var item in teilnehmerSeminarIds)
                                {
                                    // The filter above already showed that a tracked row with this
                                    // id exists, so First finds it.
                                    var deleteTeilnehmerSeminar = a1VerwaltungContext.TeilnehmerSeminare.Local.First(d => d.TeilnehmerSeminarID == item);
                                    // A soft delete, so the row is kept and only flagged.
                                    deleteTeilnehmerSeminar.Deleted = true;
                                }
                            }
                        }
                    }
                }

            }
        }

        #endregion

        #region Synchronisierung nach AOKurseRL

        /// <summary>
        /// Synchronisierung von Seminaren, welche nach den Richtlinien des Kurses durchgebucht gehören, aber im Studiengang des Teilnehmers nicht vorhanden sind,
        /// oder im Studiengang noch als Planungsseminar gekennzeichnet sind.
        /// Es werden keine Änderungen am DbContext durchgeführt, um Änderungen rückgängig zu machen.
        /// </summary>
        /// <param name="teilnehmer">Der Teilnehmer</param>
        /// <param name="templateStudiengangModul">>Das Modul-Template des Studiengang-Moduls</param>
        /// <param name="kursRichtlinieSem">Das Seminar</param>
        public void SynchronizeSeminare(ITeilnehmerBemerkungenViewModel teilnehmer, TemplatestudiengangModuleViewModel templateStudiengangModul,
            KursrichtlinieSeminarViewModel kursRichtlinieSem)
        {
            // With no template module, the rule applies at course level; only seminar-module and
            // workshop rules are handled.
            if(templateStudiengangModul is null)
            {
                // Seminarmodul
                if (kursRichtlinieSem.SeminarTemplateId == (int)KursrichtlinieSeminarViewModel.StandartSeminare.Seminarmodul)
                {
                    // Only rules set for booking lead to a removal here.
                    if (kursRichtlinieSem.SeminarDurchbuchen == true)
                    {
                        // SingleOrDefault throws if the plan has more than one open seminar-module
                        // entry; entries already flagged DELETED still count toward that.
                        var studiumSeminar = teilnehmer.Studiengang.SingleOrDefault(m =>
                        m.SeminarTemplateId == kursRichtlinieSem.SeminarTemplateId
                        && !m.Bestaetigt
                        && !m.Teilgenommen);
                        // When there is no open entry, there is nothing to remove.
                        if (studiumSeminar != null)
                        {
                            // Only the view model is flagged; this branch does not touch any
                            // participant seminar row.
                            studiumSeminar.DELETED = true;
                        }
                    }
                }
                else
                {
                    // Workshops
                    if(kursRichtlinieSem.SeminarTemplateId == (int)KursrichtlinieSeminarViewModel.StandartSeminare.Workshop)
                    {
                        // ToList takes a snapshot of the open workshops for the rule's seminar
                        // detail, so flagging them does not change the set.
                        var studiumSeminare = teilnehmer.Studiengang.Where(s => s.SeminarTemplateId == (int)KursrichtlinieSeminarViewModel.StandartSeminare.Workshop
                                                        && s.SeminarDetailId == kursRichtlinieSem.SeminarDetailId
                                                        && s.StudentSeminarId is not null && !s.Teilgenommen && !s.Bestaetigt).ToList();
                        // Without an open workshop for this detail, the database is not queried.
                        if(studiumSeminare is not null && studiumSeminare.Count() > 0)
                        {
                            // Sets DELETED on each open workshop entry in the view model.
                            foreach(var s in studiumSeminare)
                            {
                                s.DELETED = true;
                            }

                            // Loads the participant's open database rows for the same detail that
                            // have an id, so that the database matches the flagged view model.
                            var teilnehmerSeminare = a1VerwaltungContext.TeilnehmerSeminare.Where(m => m.STUDID == teilnehmer.Studid && m.KURSKEY == teilnehmer.KursKey &&
                            m.TEILNEHMERID == teilnehmer.FortbildungsteilnehmerID && m.SeminarDetailID == kursRichtlinieSem.SeminarDetailId && m.TeilnehmerSeminarID.HasValue && !m.Teilgenommen && !m.Bestaetigt).ToList();
                            // A soft delete of every matching row, not only the first one.
                            teilnehmerSeminare.ForEach(m => m.Deleted = true);
                        }
                    }
                }

            }
            else
            {
                // Applies only when the participant has a unit whose template id equals the rule's
                // module id.
                if (teilnehmer.ModulLehreinheiten.Any(m => m.ModulLehreinheitenTemplateId == kursRichtlinieSem.TemplateStudiengModulId))
                {
                    // The rule must also belong to the template module now being synchronized.
                    if (templateStudiengangModul.TemplateStudiengangModulId == kursRichtlinieSem.TemplateStudiengModulId)
                    {
                        // ist Upnettmodul
                        if (kursRichtlinieSem.SeminarTemplateId == (int)KursrichtlinieSeminarViewModel.StandartSeminare.Seminarmodul)
                        {
                            // Only a rule set for booking causes removal; others leave the seminar
                            // module in place.
                            if (kursRichtlinieSem.SeminarDurchbuchen)
                            {
                                // Takes the first seminar-module entry of this template module,
                                // whether or not it is attended or confirmed.
                                var addSeminarModul = teilnehmer.Studiengang.FirstOrDefault(
                                        s => s.SeminarTemplateId == kursRichtlinieSem.SeminarTemplateId && s.TemplateStudiengModulId == templateStudiengangModul.TemplateStudiengangModulId);
                                // A missing entry is skipped, and the participant row is still
                                // checked below.
                                if (addSeminarModul is not null)
                                {
                                    addSeminarModul.DELETED = true;
                                }

                                // Flags only the first open, not-yet-deleted participant seminar
                                // for the rule's seminar detail.
                                var teilnehmerSeminar = a1VerwaltungContext.TeilnehmerSeminare.Where(m => m.STUDID == teilnehmer.Studid && m.KURSKEY == teilnehmer.KursKey
                                && m.TEILNEHMERID == teilnehmer.FortbildungsteilnehmerID && m.SeminarDetailID == kursRichtlinieSem.SeminarDetailId
                                && m.Teilgenommen == false && m.Bestaetigt == false && m.Deleted == false).FirstOrDefault();
                                // With no open row left, nothing further is flagged.
                                if(teilnehmerSeminar is not null)
                                {
                                    teilnehmerSeminar.Deleted = true;
                                }
                            }
                        }

                        // Workshops
                        if(kursRichtlinieSem.SeminarTemplateId == (int)KursrichtlinieSeminarViewModel.StandartSeminare.Workshop)
                        {
                            // Finds the first open workshop of this detail that has a participant
                            // seminar id.
                            var studiumSeminar = teilnehmer.Studiengang.Where(
                                s => s.SeminarTemplateId == kursRichtlinieSem.SeminarTemplateId
                                && s.SeminarDetailId == kursRichtlinieSem.SeminarDetailId

                                && s.StudentSeminarId is not null && !s.Teilgenommen && !s.Bestaetigt).FirstOrDefault();
                            // Without an open workshop, the participant rows are not touched.
                            if(studiumSeminar is not null)
                            {
                                // Flags the plan entry before its database row is looked up by id.
                                studiumSeminar.DELETED = true;

                                // Looks up the participant row through the entry's
                                // StudentSeminarId, with no student or course filter.
                                var teilnehmerSeminar = a1VerwaltungContext.TeilnehmerSeminare.Where(m => m.TeilnehmerSeminarID == studiumSeminar.StudentSeminarId)
                                    .FirstOrDefault();
                                // A row that is missing from the database is skipped.
                                if(teilnehmerSeminar is not null)
                                {
                                    // A soft delete through the Deleted flag.
                                    teilnehmerSeminar.Deleted = true;
                                }
                            }
                        }

                    }
                }
            }
        }
        #endregion

        #region Synchronisierung nach ModulDokumenten
        /// <summary>
        /// Synchronisiert eine Lehreinheit im Studiengang des Teilnehmers mit der Lehreinheit mit Modul (und den Modul-Dokumenten), unter Berücksichtigung der Variantenzugehörigkeit des Teilnehmers für die Module.
        /// </summary>
        /// <param name="teilnehmer">Der Teilnehmer</param>
        /// <param name="studiumLHModul">Die Lehreinheit im Template des Studiums</param>
        public void SynchronizeModulDokumente(ITeilnehmerBemerkungenViewModel teilnehmer, StudiumLhModulViewModel studiumLHModul)
        {
            // Any exception, including one from a Single or First lookup or from AddMonths, is
            // passed on to the caller, so a half-done sync of this unit is not saved unnoticed.
            try
            {
                // Türfallen im Studiengang werden wieder entfernt. 
                a1VerwaltungContext.StudiumDokumentes.Local
                    .Where(s =>
                        (s.DokumentenTyp != null &&
                         ((DokumenteTypen)s.DokumentenTyp == DokumenteTypen.Lernblitz || (DokumenteTypen)s.DokumentenTyp == DokumenteTypen.Tuerfalle))
                        || s.ModulDokID.HasValue && !s.ModulDokID.Value.Equals(0)
                        )
                    .ToList()
                    .ForEach(deleteStudiumDokumente.Add);

                // The candidate list filled above holds every tracked document, of any student,
                // that is a Lernblitz or a door trap or has a nonzero ModulDokID. Each document
                // the module still holds is taken back out of it below.
                if (teilnehmer.TeilnehmerModule.Any(m => m.ModulId == studiumLHModul.ModulId))
                {
                    // Any has shown that the module exists, so tnModul is not null here.
                    var tnModul = teilnehmer.TeilnehmerModule.FirstOrDefault(m => m.ModulId == studiumLHModul.ModulId);
                    // The participant's unit for this template unit may be missing; the date then
                    // comes from the document's own MonatVon.
                    var studLHModul = tnModul?.ModulLehreinheiten.FirstOrDefault(m => m.ModulLehreinheitTemplateId == studiumLHModul.ModulLehreinheitTemplateID);
                    // If no module start is known, DateTime.MinValue is used. A month offset below
                    // zero then makes AddMonths throw, and the catch below passes that on.
                    DateTime startDatum = tnModul?.StartDatum ?? DateTime.MinValue;
                    // Only the documents of this template unit are processed; ToList fixes the set
                    // before the context is changed.
                    foreach (var dok in studiumLHModul.ModulDokumente.Where(m => m.ModulLehreinheitTemplateIdNavigation.ModulLehreinheitenTemplateId == studiumLHModul.ModulLehreinheitTemplateID).ToList())
                    {
                        // The document is still part of the module, so it is taken out of the
                        // deletion candidates. ToList is needed because removing from a list while
                        // enumerating it throws.
                        deleteStudiumDokumente.Where(s => s.ModulDokID == dok.ModulDokumentId).ToList().ForEach(d => deleteStudiumDokumente.Remove(d));

                        // The check reads only tracked documents and matches on ModulDokID alone,
                        // across all students.
                        if (!a1VerwaltungContext.StudiumDokumentes.Local.Any(s => s.ModulDokID == dok.ModulDokumentId))
                        {
                            // A new document becomes visible from start month plus (month minus
                            // one). Month 1 gives the start date itself, and month 3 gives two
                            // months later. It stays visible until the participant's care end,
                            // else the course standard end, else default(DateTime).
                            var newstudiumDok = new StudiumDokumente()
                            {
                                ModulDokID = dok.ModulDokumentId,
                                Datei = dok.Dateiname,
                                DatumVon = studLHModul?.Monat.HasValue == true ? startDatum.AddMonths(studLHModul.Monat.Value - 1) : startDatum.AddMonths(dok.MonatVon - 1),
                                DatumBis = teilnehmer.BetreuungszeitEnde ?? teilnehmer.KursStandardBetreuungEnde ?? default,
                                DokumentenTyp = dok.DokumentenTyp,
                                ModulLehreinheitTemplateID = dok.ModulLehreinheitTemplateId,
                                ModulId = studiumLHModul.ModulId,
                                KURSKEY = teilnehmer.KursKey,
                                STUDID = teilnehmer.Studid,
                                Titel = dok.Titel,
                                OCVisible = true,
                                Lernblitz = dok.Lernblitz,
                                LernblitzKey = dok.Lernblitz ? dok.LernblitzKey : string.Empty,
                                Dauer = dok.Dauer,
                            };
                            // Add already puts the entity into the Added state, and the explicit
                            // State assignment keeps it there.
                            a1VerwaltungContext.StudiumDokumentes.Add(newstudiumDok);
                            // Other entity states would change how the row is saved.
                            a1VerwaltungContext.Entry(newstudiumDok).State = Microsoft.EntityFrameworkCore.EntityState.Added;
                        }
                        else
                        {
                            //Diese Logik sollte unnötig sein, da das Änderungsdatum im Context entweder direkt verändert werden kann,
                            //oder vorher schon ein Store-Update erfolgt.
                            var updateStudiumDok = a1VerwaltungContext.StudiumDokumentes.Local.First(d => d.STUDID == teilnehmer.Studid && d.KURSKEY == teilnehmer.KursKey && d.ModulDokID == dok.ModulDokumentId);
                            // First throws if this student and course have no tracked row for the
                            // document.
                            updateStudiumDok.Datei = dok.Dateiname;
                            updateStudiumDok.DokumentenTyp = dok.DokumentenTyp;
                            updateStudiumDok.ModulId = studiumLHModul.ModulId;
                            updateStudiumDok.ModulLehreinheitTemplateID = dok.ModulLehreinheitTemplateId;
                            updateStudiumDok.Titel = dok.Titel;
                            // Uses the same date rule as a new document: the unit's month when
                            // set, else the document's MonatVon, each counted from the module
                            // start.
                            updateStudiumDok.DatumVon = studLHModul?.Monat.HasValue == true ? startDatum.AddMonths(studLHModul.Monat.Value - 1) : startDatum.AddMonths(dok.MonatVon - 1);
                            // Uses the same end date chain as a new document: the participant's
                            // care end, then the course standard end, then default(DateTime).
                            updateStudiumDok.DatumBis = teilnehmer.BetreuungszeitEnde ?? teilnehmer.KursStandardBetreuungEnde ?? default;
                            updateStudiumDok.Lernblitz = dok.Lernblitz;
                            // The key is cleared whenever the document is no longer a Lernblitz.
                            updateStudiumDok.LernblitzKey = dok.Lernblitz ? dok.LernblitzKey : string.Empty;
                            updateStudiumDok.Dauer = dok.Dauer;
                        }

                    }

                }
                else
                {
                    //Türfallen löschen
                    var deleteStudiumDokumente = a1VerwaltungContext.StudiumDokumentes.Local.Where(d => d.STUDID == teilnehmer.Studid && d.KURSKEY == teilnehmer.KursKey
                           && d.ModulId == studiumLHModul.ModulId);
                    // The participant no longer has this module, so all tracked documents of this
                    // student, course and module become deletion candidates. The local variable
                    // shadows the field, which is why this is used; AddRange runs the deferred
                    // query at this point.
                    this.deleteStudiumDokumente.AddRange(deleteStudiumDokumente);
                }
            }
            catch
            {
                // throw; passes the exception on with its original stack trace.
                throw;
            }
        }
        #endregion

        #region Synchronisierung mit dem TemplateStudiengangModulLehreinheiten
        /// <summary>
        /// Diese Methode ermittelt bei einem Teilnehmer, welche Lehreinheiten vorhanden sind, aber nicht im Musterstudium
        /// </summary>
        public void SynchronizeStudiengangModul(ITeilnehmerBemerkungenViewModel teilnehma,TemplatestudiengangModuleViewModel slhm)
        {
            // Works like the overload that takes the participant module, except that the target
            // module id comes from the template module slhm.
            foreach (StudiumLhModulViewModel slm in teilnehma.StudiengangModulLehreinheiten)
            {
                // Units of an individual plan keep their shipping dates; only the module
                // reassignment below applies to them.
                if (!teilnehma.HatIndividuellenLehrplan)
                {
                    // Skips units that already carry the current versandDatum.
                    if(slm.VersandDatum != versandDatum)                  
                    {
                        // Units that have already been sent keep their date.
                        if (!slm.VerschicktDatum.HasValue)
                        {
                            // Setting the module here means the module check below finds the ids
                            // equal and skips its second lookup.
                            slm.ModulId = slhm.ModulId;
                            // A null versandDatum falls back to nextPossibleVersanddatum.
                            slm.VersandDatum = versandDatum??nextPossibleVersanddatum;
                            // Queries the database first; SingleOrDefault throws if more than one
                            // row matches.
                            var sslm = a1VerwaltungContext.StudiumLHModuls.SingleOrDefault(s => s.STUDID == teilnehma.Studid
                                && s.KURSKEY == teilnehma.KursKey && s.ModulLehreinheitTemplateID == slm.ModulLehreinheitTemplateID);
                            // A null result sends the lookup to rows that are added to the context
                            // but not yet saved.
                            if(sslm is not null)
                            {
                                sslm.Versanddatum = slm.VersandDatum;
                                sslm.ModulID= slm.ModulId;
                            }
                            else
                            {
                                //im Studiengang zweckentfremdet
                                var sslmm = a1VerwaltungContext.StudiumLHModuls.Local.Single(s => s.STUDID == teilnehma.Studid && s.KURSKEY == teilnehma.KursKey
                                && s.ModulLehreinheitTemplateID == slm.ModulLehreinheitTemplateID);
                                // Single on Local throws if the unit's row is not tracked either.
                                sslmm.Versanddatum= slm.VersandDatum;
                                sslmm.ModulID= slm.ModulId;
                            }
                        }
                    }
                }
                // Runs for every unit and moves it to the template's module.
                if (slm.ModulId != slhm.ModulId)
                {
                    slm.ModulId = slhm.ModulId;
                    // Uses the same database-then-Local lookup as the date branch.
                    var sslm = a1VerwaltungContext.StudiumLHModuls.SingleOrDefault(s => s.STUDID == teilnehma.Studid
                        && s.KURSKEY == teilnehma.KursKey && s.ModulLehreinheitTemplateID == slm.ModulLehreinheitTemplateID);
                    if (sslm is not null)
                    {
                        sslm.ModulID = slm.ModulId;
                    }
                    else
                    {
                        //im Studiengang zweckentfremdet
                        var sslmm = a1VerwaltungContext.StudiumLHModuls.Local.Single(s => s.STUDID == teilnehma.Studid && s.KURSKEY == teilnehma.KursKey
                        && s.ModulLehreinheitTemplateID == slm.ModulLehreinheitTemplateID);
                        // Single throws when no unsaved row matches.
                        sslmm.ModulID = slm.ModulId;
                    }
                }
            }
        }

        /// <summary>
        /// Diese Methode ermittelt bei einem Teilnehmer, welche Seminare in seinem Studiengang vorhanden sind, aber nicht im Musterstudium
        /// </summary>
        public void SynchronizeStudiengangModulSeminar(ITeilnehmerBemerkungenViewModel teilnehmer, 
            TemplatestudiengangModuleViewModel templateStudiengangModul)
        {
            // The Seminarmodul enum value marks seminar-module entries, as in the three-parameter
            // overload.
            int modulSeminarTemplateId = (int)KursrichtlinieSeminarViewModel.StandartSeminare.Seminarmodul;
            // With no template, seminar-module entries that no non-booking rule covers are
            // removed.
            if (templateStudiengangModul is null)
            {
                // A null SeminarTemplateId never equals the int id, so such entries are skipped.
                foreach (var s in teilnehmer.StudiengangSeminare.Where(s => s.SeminarTemplateId == modulSeminarTemplateId))
                {
                    // The rule lookup does not depend on s, so it gives the same result on each
                    // pass.
                    var seminarRichtlinie = teilnehmer.Kursrichtlinienseminare.FirstOrDefault(
                        k => (k.SeminarTemplateId == modulSeminarTemplateId && k.SeminarDurchbuchen == false));
                    // Unlike the three-parameter overload, the loop goes on after a removal.
                    if (seminarRichtlinie is null)
                    {
                        // Konsistenzsicherung im Studiengang, wenn kein entsprechendes Lernziel in der Vorlage gefunden wird
                        var stdiumSeminare = a1VerwaltungContext.StudiumSeminars.Where(m => m.STUDID == teilnehmer.Studid && m.KURSKEY == teilnehmer.KursKey).ToList();
                        // Soft-deletes all study seminars of this student and course; ToList also
                        // brings them into the tracker.
                        stdiumSeminare.ForEach(m => m.DELETED = true);
                        // The row for this seminar detail must be tracked, or First throws; Remove
                        // then marks it for a hard delete.
                        var deleteStudiumSeminar = a1VerwaltungContext.StudiumSeminars.Local.First(
                            m => m.STUDID == teilnehmer.Studid && m.KURSKEY == teilnehmer.KursKey && m.SeminarDetailId == s.SeminarDetailId);
                        // This hard delete comes in addition to the DELETED flag set above.
                        a1VerwaltungContext.StudiumSeminars.Remove(deleteStudiumSeminar);
                        
                        // Teilenehmer-Seminar löschen
                        var deleteTeilnemerSeminar = a1VerwaltungContext.TeilnehmerSeminare.Local
                            .First(m => m.STUDID == teilnehmer.Studid && m.KURSKEY == teilnehmer.KursKey && m.TEILNEHMERID == teilnehmer.FortbildungsteilnehmerID && m.SeminarDetailID == s.SeminarDetailId);
                        // The participant seminar must already be in Local, or First throws.
                        a1VerwaltungContext.TeilnehmerSeminare.Remove(deleteTeilnemerSeminar);

                    }
                }
                // Without a template, nothing else applies.
                return;
            }
            // Here the plan is checked for a seminar-module entry of this template module, not for
            // any seminar-module entry at all.
            if (!teilnehmer.StudiengangSeminare.Any(s => s.SeminarTemplateId == modulSeminarTemplateId && s.TemplateStudiengModulId == templateStudiengangModul.TemplateStudiengangModulId))
            {
                // Only a booking rule for this template module leads to a removal.
                var seminarRichtlinie = teilnehmer.Kursrichtlinienseminare.FirstOrDefault(
                    k => (k.SeminarTemplateId == modulSeminarTemplateId && k.SeminarDurchbuchen == true && k.TemplateStudiengModulId == templateStudiengangModul.TemplateStudiengangModulId));
                // Konsistenzsicherung im Studiengang, wenn kein entsprechendes Lernziel in der Vorlage gefunden wird, denn dann muss es auch im Studiengang gelöscht werden
                if (seminarRichtlinie is not null)
                {
                    // Soft-deletes the study seminars for the rule's seminar detail.
                    var studiumSeminar = a1VerwaltungContext.StudiumSeminars.Where(m => m.STUDID == teilnehmer.Studid && m.KURSKEY == teilnehmer.KursKey
                            && m.SeminarDetailId == seminarRichtlinie.SeminarDetailId).ToList();
                    studiumSeminar.ForEach(m => m.DELETED = true);
                    // Teilnehmer-Seminar löschen
                    var deleteTeilnemerSeminar = a1VerwaltungContext.TeilnehmerSeminare.Where(m => m.STUDID == teilnehmer.Studid && m.KURSKEY == teilnehmer.KursKey && m.TEILNEHMERID == teilnehmer.FortbildungsteilnehmerID && m.SeminarDetailID == seminarRichtlinie.SeminarDetailId).ToList();
                    // The participant's rows for that detail are soft-deleted as well.
                    deleteTeilnemerSeminar.ForEach(m => m.Deleted = true);
                }
                // When a seminar-module entry exists, nothing is changed.
                return;
            }
        }

        #endregion

    }
}
