/*
 * Brings a participant's stored seminar, module, exam-registration and document rows in the
 * A1Verwaltung Entity Framework context into line with the view models for the study programme
 * (Studiengang) and the participant (Teilnehmer). Most methods first build id sets from the
 * view-model collections. They then load or build entities scoped by STUDID and KURSKEY, or by the
 * participant's StuBlStudIndex, and add, change or remove them through the context. Add, Remove
 * and property assignments are only tracked here and reach the database when the caller saves the
 * context. The private helpers CreateStudiumSeminar and CreateStudentSeminar build new rows for
 * several methods. UpdateModulSeminare and SyncModulSeminareDurchbuchen hand modules whose
 * replacement choice differs to DeleteNonMatchingModulSeminare.
 */
using lorvirex.AcademyOne.Models.Core.Verwaltung;
using System;
using System.Collections.Generic;
using System.Linq;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels;
using Microsoft.EntityFrameworkCore;
using Microsoft.VisualBasic;
using Microsoft.Data.SqlClient.DataClassification;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Teilnehmer
{
    public partial class TeilnehmerSynchronizer
    {
        /// <summary>
        /// Removes the participant's non-modular seminars whose template belongs to a
        /// course-guideline seminar not marked SeminarDurchbuchen. The linked StudentSeminar rows
        /// are marked for removal first, and the StudiumSem rows are then deleted by key. Guideline
        /// seminars without a template id never cause a deletion.
        /// </summary>
        public void DeleteTeilnehmerSeminareFromKursrichtlinieSeminare(lorvirex.AcademyOne.Models.Core.Verwaltung.A1VerwaltungContext a1VerwaltungContext, TeilnehmerViewModel teilnehmer, StudiengangViewModel studiengang, int studid, string kurskey)
        {
            // Template ids of guideline seminars that are not booked through; entries without a
            // SeminarTemplateId are skipped. A template listed twice appears twice, which does not
            // affect the Contains checks below.
            List<int> seminareToDelete = (from k in studiengang.KursRichtLinieSeminar
                                          where k.SeminarDurchbuchen == false
                                          where k.SeminarTemplateId.HasValue == true
                                          select k.SeminarTemplateId.Value).ToList();

            var studiumSeminarIdsToDelete = (from s in teilnehmer.StudiumSeminare
                                             where s.IsModularDurchbuchen == false
                                             where s.SeminarTemplateId.HasValue
                                             where seminareToDelete.Contains(s.SeminarTemplateId.Value)
                                             select s.StudiumSeminarId).ToHashSet();

            // Same filter as the deletion list further down, but it also drops participant
            // seminars that have no StudentSeminarId, so the set holds only ids that are present.
            var studentSeminarIdsToDelete = (from s in teilnehmer.StudiumSeminare
                                             where s.IsModularDurchbuchen == false
                                             where s.SeminarTemplateId.HasValue
                                             where s.StudentSeminarId.HasValue
                                             where seminareToDelete.Contains(s.SeminarTemplateId.Value)
                                             select s.StudentSeminarId).ToHashSet();

            // Loads only this student's rows for this course key; the null test on
            // StudentSeminarID comes before .Value so that rows without a student seminar never
            // reach the Contains check.
            List<StudiumSem> dbStudiumSeminare = a1VerwaltungContext.StudiumSems.Where(ss => ss.STUDID == studid && ss.KURSKEY == kurskey &&
                ss.StudentSeminarID != null && studentSeminarIdsToDelete.Contains(ss.StudentSeminarID.Value)).ToList();

            foreach (StudiumSem dbStudiumSeminar in dbStudiumSeminare)
            {
                // First throws InvalidOperationException if no StudentSeminar with that id exists,
                // so every loaded StudiumSem must point at an existing student seminar.
                StudentSeminar studentSeminar = a1VerwaltungContext.StudentSeminars.First(x => x.ID == dbStudiumSeminar.StudentSeminarID);
                a1VerwaltungContext.StudentSeminars.Remove(studentSeminar);
            }

            //Löschen der durch den Benutzer angelegten Seminare, welche eine Referenz zum SeminarTemplateId haben,
            //welche im Kurs-Studiengang als nicht Zutreffend markiert sind.
            //(um diese vor dem Löschen zu bewahren kann im Kurs-Studiengang 'SeminarDurchbuchen' auf TRUE gestellt werden)

            var studiumSeminareToDelete = (from s in teilnehmer.StudiumSeminare
                                           where s.IsModularDurchbuchen == false
                                           where s.SeminarTemplateId.HasValue == true
                                           where seminareToDelete.Contains(s.SeminarTemplateId.Value)
                                           select s.StudiumSeminarId).ToList();

            // This list uses the same filter as the student-seminar set but does not require a
            // StudentSeminarId, so seminar rows without a student seminar are deleted too.
            // Example: participant seminars with templates 3 and 5, where only template 3 is a
            // guideline seminar with SeminarDurchbuchen false, leave only the row for template 3
            // in this list.
            a1VerwaltungContext.StudiumSems.DeleteRangeByKeys(studiumSeminareToDelete);
        }

        /// <summary>
        /// Creates or adjusts StudiumSem rows for the guideline seminars not booked through.
        /// Templates that a non-modular StudiumLZ fixes through a deviation (IsFest) go to the
        /// second loop and update existing rows. All other templates go to the first loop and get a
        /// new row.
        /// </summary>
        private void SynchronizeStudiumSeminar(lorvirex.AcademyOne.Models.Core.Verwaltung.A1VerwaltungContext a1VerwaltungContext, TeilnehmerViewModel teilnehmer, StudiengangViewModel studiengang, int studid, string kurskey)
        {
            // Example: a non-modular StudiumLZ whose change list holds an entry with IsFest true
            // and template 7 puts 7 into this set. The guideline seminar with template 7 is then
            // handled by the second loop and does not get a new row from the first loop.
            HashSet<int> festeAbweichendeModulTermine = (from m in studiengang.StudiumLZ
                                                         where m.IsModularDurchbuchen == false
                                                         from us in m.StudiumLZaenderungen
                                                         where us.IsFest == true
                                                         where us.SeminarTemplateId.HasValue
                                                         select us.SeminarTemplateId.Value).ToHashSet();

            // Adds one new StudiumSem for each guideline template that no fixed deviation covers.
            // No existing participant row is looked up in this loop.
            foreach (var s in (
               from k in studiengang.KursRichtLinieSeminar
               where k.SeminarDurchbuchen == false
               where k.SeminarTemplateId.HasValue
               where !festeAbweichendeModulTermine.Contains(k.SeminarTemplateId.Value)
               select k.SeminarTemplateId.Value).ToList())
            {
                // Takes the first guideline entry with this template. If two entries share a
                // template, the id is yielded twice and both passes use this same first entry.
                KursrichtlinieSeminarViewModel kurslinieSemin = studiengang.KursRichtLinieSeminar.First(k => k.SeminarDurchbuchen == false && k.SeminarTemplateId == s);

                // The new row starts unconfirmed, not cancelled and without an alternative, and is
                // linked to the guideline seminar id and its template.
                StudiumSem dbStudiumSeminar = new StudiumSem()
                {
                    STUDID = studid,
                    KURSKEY = kurskey,
                    Alternative = null,
                    bestaetigt = false,
                    abgesagt = false,
                    KRSEMID = kurslinieSemin.KursrichtlinieSeminarId,
                    SeminarTemplateID = kurslinieSemin.SeminarTemplateId
                };

                // A StudentSeminar is attached only when the guideline seminar names a concrete
                // SeminarEinheit. Setting the navigation property lets Entity Framework insert
                // both rows and fill in the foreign key when the context is saved.
                if (kurslinieSemin.SeminarEinheitId != null)
                {
                    var dbStudentSeminar = new StudentSeminar
                    {
                        STUDID = studid,
                        KURSKEY = kurskey,
                        Aktuell = true,
                        bestaetigt = false,
                        SeminarEinheit = kurslinieSemin.SeminarEinheitId,
                        teilgenommen = false
                    };

                    dbStudiumSeminar.StudentSeminar = dbStudentSeminar;
                }

                // Adding the parent marks the attached StudentSeminar as added as well.
                a1VerwaltungContext.StudiumSems.Add(dbStudiumSeminar);
            }

            // Templates fixed by a deviation are not created again. The participant's existing row
            // for each of them is updated instead.
            foreach (int s in (from k in studiengang.KursRichtLinieSeminar
                               where k.SeminarDurchbuchen == false
                               where k.SeminarTemplateId.HasValue
                               where festeAbweichendeModulTermine.Contains(k.SeminarTemplateId.Value)
                               select k.SeminarTemplateId.Value).ToList())
            {
                KursrichtlinieSeminarViewModel kurslinieSemin = studiengang.KursRichtLinieSeminar.First(k => k.SeminarDurchbuchen == false && k.SeminarTemplateId == s);
                // First throws if the participant holds no non-modular seminar with this template,
                // so such a row must already exist for every fixed template.
                StudiumSeminarViewModel teilnehmerSem = teilnehmer.StudiumSeminare.First(k => k.IsModularDurchbuchen == false && k.SeminarTemplateId == s);

                if (kurslinieSemin.SeminarEinheitId != null)
                {
                    // Nothing is changed for participant seminars whose CanSynchronize is false.
                    if (teilnehmerSem.CanSynchronize)
                    {
                        // With an existing student seminar, only the SeminarEinheit is switched,
                        // and only when it differs and bestaetigt is false, so confirmed bookings
                        // keep their unit.
                        if (teilnehmerSem.StudentSeminarId != null)
                        {
                            StudentSeminar dbStudentSeminar = a1VerwaltungContext.StudentSeminars.FirstOrDefault(s => s.ID == teilnehmerSem.StudentSeminarId);

                            if (dbStudentSeminar != null)
                            {
                                if (dbStudentSeminar.SeminarEinheit != kurslinieSemin.SeminarEinheitId)
                                {
                                    if (dbStudentSeminar.bestaetigt == false)
                                    {
                                        dbStudentSeminar.SeminarEinheit = kurslinieSemin.SeminarEinheitId;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Without a student seminar, a new one carrying the guideline's unit
                            // is attached to the stored StudiumSem. If that row is not found,
                            // nothing is created.
                            StudiumSem dbStudiumSeminar = a1VerwaltungContext.StudiumSems.FirstOrDefault(s => s.ID == teilnehmerSem.StudiumSeminarId);
                            if (dbStudiumSeminar != null)
                            {
                                StudentSeminar dbStudentSeminar = new StudentSeminar
                                {
                                    STUDID = studid,
                                    KURSKEY = kurskey,
                                    Aktuell = true,
                                    bestaetigt = false,
                                    SeminarEinheit = kurslinieSemin.SeminarEinheitId,
                                    teilgenommen = false
                                };
                                dbStudiumSeminar.StudentSeminar = dbStudentSeminar;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Removes the StudiumLhModule rows of modules the participant holds that are missing from
        /// modulIds, together with their non-credited StudiumLh rows. The method also replaces the
        /// participant's module list in the view model.
        /// </summary>
        public void DeleteKursNonMatchingSeminare(lorvirex.AcademyOne.Models.Core.Verwaltung.A1VerwaltungContext a1VerwaltungContext, int studid, string kursKey, HashSet<Guid> modulIds, StudiengangViewModel studiengang, TeilnehmerViewModel teilnehmer)
        {
            // Computed before the list is replaced on the next statement. Example: participant
            // modules A, B and C with modulIds {A} give the set {B, C}.
            HashSet<Guid> tnModuleToDelete = teilnehmer.TeilnehmerModule
                .Where(tm => modulIds.Contains(tm.ModulId) == false)
                .Select(tm => tm.ModulId).ToHashSet();
            // Keeps only modules that the programme lists as depreciated and that have neither a
            // grade (Note) nor ECTS. This view-model instance is changed, so later callers that
            // share it see the filtered list.
            teilnehmer.TeilnehmerModule = teilnehmer.TeilnehmerModule.Where(tm => 
                studiengang.DepreciatedModulIds.Contains(tm.ModulId) && tm.Note == null && tm.ECTS == null).ToList();

            // Loads only this student's rows for this course key whose module is in the delete
            // set.
            List<StudiumLhModul> dbStudiumLhModule =
                a1VerwaltungContext.StudiumLhModules
                .Where(slm => slm.STUDID == studid)
                .Where(slm => slm.KURSKEY == kursKey)
                .Where(slm => tnModuleToDelete.Contains(slm.ModulID))
                .ToList();

            foreach (var dbStudiumLhModul in dbStudiumLhModule)
            {
                // The parent StudiumLh is removed only when Anrechnung is false, so credited units
                // stay. The module link row below is removed in either case.
                StudiumLh dbStudiengangLehreinheit = a1VerwaltungContext.StudiumLhs.FirstOrDefault(ls => ls.ID == dbStudiumLhModul.StudiumLehreinheitID);
                if (dbStudiengangLehreinheit != null)
                {
                    if (dbStudiengangLehreinheit.Anrechnung == false)
                    {
                        a1VerwaltungContext.StudiumLhs.Remove(dbStudiengangLehreinheit);
                    }
                }

                a1VerwaltungContext.StudiumLhModules.Remove(dbStudiumLhModul);
            }
        }
        public void UpdateTeilnehmerModuleAnerkennung(lorvirex.AcademyOne.Models.Core.Verwaltung.A1VerwaltungContext a1VerwaltungContext, StudiengangViewModel studiengang, TeilnehmerViewModel teilnehmer)
        {
            // Sets anerkannt to true on records still false or null whose module is recognised.
            // Records already true are not touched.
            var modulToUpdate = a1VerwaltungContext.StudiumLhModules.Where(slm => slm.STUDID == teilnehmer.StuBlStudIndex.STUDID 
                && slm.KURSKEY == teilnehmer.StuBlStudIndex.KURSKEY
                && teilnehmer.ModuleAnerkannt.Contains(slm.ModulID) && slm.anerkannt != true
                ).ToList();

            // Sets anerkannt on every row that matched the first query.
            foreach (StudiumLhModul studiumLhModul in modulToUpdate)
            {
                studiumLhModul.anerkannt = true;
            }
            // Second pass, the reverse of the first: rows still marked true whose module is no
            // longer in ModuleAnerkannt are reset to null, not to false. Example: with
            // ModuleAnerkannt {A}, row A goes from null to true, row B goes from true to null, and
            // a row for B holding false is not touched.
            modulToUpdate = a1VerwaltungContext.StudiumLhModules.Where(slm => slm.STUDID == teilnehmer.StuBlStudIndex.STUDID
                && slm.KURSKEY == teilnehmer.StuBlStudIndex.KURSKEY
                && teilnehmer.ModuleAnerkannt.Contains(slm.ModulID) == false && slm.anerkannt == true
                ).ToList();
            foreach (StudiumLhModul studiumLhModul in modulToUpdate)
            {
                studiumLhModul.anerkannt = null;
            }
        }

        /// <summary>
        /// Goes through the selected modules and deletes a module's seminars through
        /// DeleteNonMatchingModulSeminare when the module is neither recognised nor has ECTS and
        /// either a differing replacement-module choice exists or a selected replacement seminar is
        /// missing. The first condition that applies ends the work for that module.
        /// </summary>
        public void SyncModulSeminareDurchbuchen(lorvirex.AcademyOne.Models.Core.Verwaltung.A1VerwaltungContext a1VerwaltungContext, int studid, string kursKey, HashSet<Guid> modulIds, StudiengangViewModel studiengang, TeilnehmerViewModel teilnehmer)
        {
            List<Guid> ignoreErsatzModul = new List<Guid>();
            foreach (Guid modulId in modulIds)
            {
                // Replacement modules chosen in the programme for this module; it may be empty.
                var studiengangSelectedErsatzModul = studiengang.GewählteErsatzModule.Where(tm => tm.ModulId == modulId).ToList();
                // First throws if a module id in modulIds is not among the participant's modules,
                // so every id passed must be held by the participant.
                var teilnehmerModul = teilnehmer.TeilnehmerModule.First(tm => tm.ModulId == modulId);


                // Replacement entries of the template programme for this module, booked through,
                // whose replacement group the participant has not chosen. .Value throws if such an
                // entry has no group id. The query is deferred and runs again at each Any call.
                IEnumerable<TemplatestudiengangModuleViewModel> differenzWahlmodul = (from m in studiengang.Templatestudiengang.TemplatestudiengangModule
                                                                                      where m.SeminareDurchbuchen == true
                                                                                      where m.IstErsatzmodul == true
                                                                                      where m.ModulId == teilnehmerModul.ModulId
                                                                                      where teilnehmerModul.ErsatzModulIds.Contains(m.VerwendungErsatzmoduleGruppeId.Value) == false
                                                                                      select m);

                // Deletion happens only while the module is not recognised and has no ECTS;
                // continue then skips the later checks for this module.
                if (differenzWahlmodul.Any()
                    && teilnehmerModul.Anerkannt == false
                    && teilnehmerModul.ECTS == null)
                {
                    this.DeleteNonMatchingModulSeminare(a1VerwaltungContext, studid, kursKey, teilnehmerModul);
                    continue;
                }

                // Abgleichen Seminareinheiten mit Templates
                var selectedSeminarIds = teilnehmerModul.ModulSeminarTemplateIds.ToList();
                // Selected replacement entries, booked through, whose seminar template is missing
                // from the participant's module seminar templates.
                IEnumerable<TemplatestudiengangModuleViewModel> notExistingModulSeminar = (from m in studiengangSelectedErsatzModul
                                                                                           where m.SeminareDurchbuchen == true
                                                                                           where m.SeminarTemplateId.HasValue
                                                                                           where selectedSeminarIds.Contains(m.SeminarTemplateId.Value) == false
                                                                                           select m);
                // Uses the same recognition and ECTS guard as the first check.
                if (notExistingModulSeminar.Any()
                            && teilnehmerModul.Anerkannt == false
                            && teilnehmerModul.ECTS == null)
                {
                    this.DeleteNonMatchingModulSeminare(a1VerwaltungContext, studid, kursKey, teilnehmerModul);
                    continue;
                }

                // Reached only when neither deletion applied.
                if (differenzWahlmodul.Any() == false)
                {
                    ignoreErsatzModul.AddRange(studiengangSelectedErsatzModul.Select(tm => tm.VerwendungErsatzmoduleGruppeId.Value));
                    continue;
                }
            }
        }

        /// <summary>
        /// Prüfungsanmeldungen löschen, wenn nicht automatische angelegt wurden, oder veränderte Prüfungen hinter diesen Anmeldungen stehen
        /// </summary>
        public void DeleteTeilnehmerPruefungenOnPruefungChange(lorvirex.AcademyOne.Models.Core.Verwaltung.A1VerwaltungContext a1VerwaltungContext, StudiengangViewModel studiengang, TeilnehmerViewModel teilnehmer)
        {
            // Handles manually created registrations (AngelegtAutomatisch false) first.
            // PruefungId.Value throws if such a registration has no exam id.
            foreach (StudiumPruefungAnmeldungViewModel studiumPruefungAnm in teilnehmer.StudiumPruefungAnmeldungCollection)
            {
                if (studiumPruefungAnm.AngelegtAutomatisch == false)
                {
                    // Prüfung nur löschen, wenn in Kursrichtlinie anmeldbar
                    var isAngelegt = studiengang.KursRichtlinieModulPruefung.Where(p => p.PruefungId == studiumPruefungAnm.PruefungId.Value)
                    .Where(p => p.ModulPruefungPflicht.Any(pp => pp.StudiengangId == teilnehmer.StuBlStudIndex.STUDGANGID)).Any();
                    // True when a guideline exam with the same id carries a ModulPruefungPflicht
                    // for the participant's STUDGANGID. Only then is the manual registration
                    // removed.
                    if (isAngelegt)
                    {
                        // First throws if the stored registration row does not exist.
                        var dbPruefungAnm = a1VerwaltungContext.PruefungAnms.First(p => p.ID == studiumPruefungAnm.PruefungAnmId);
                        a1VerwaltungContext.PruefungAnms.Remove(dbPruefungAnm);
                    }
                }
            }
            // Automatic registrations with a stored id whose exam date is not among the dates that
            // are valid from the Lehreinheiten. PruefungTerminId.Value throws when it is null.
            // This set and the manual set handled above never overlap, because they filter
            // AngelegtAutomatisch in opposite ways.
            var unusedStudiumPruefungAnms = teilnehmer.StudiumPruefungAnmeldungCollection.Where(spa => spa.PruefungAnmId.HasValue && teilnehmer.ValidPruefungTerminIdsFromLehreinheiten.Contains(spa.PruefungTerminId.Value) == false &&
                   spa.AngelegtAutomatisch == true).ToList();

            // The stored rows are matched by the ids of these registrations and each one is marked
            // for removal.
            var dbUnusedPruefungAnms = a1VerwaltungContext.PruefungAnms.Where(pa => unusedStudiumPruefungAnms.Select(us => us.PruefungAnmId.Value).Contains(pa.ID)).ToList();
            foreach (PruefungAnm dbPruefungAnm in dbUnusedPruefungAnms)
            {
                a1VerwaltungContext.PruefungAnms.Remove(dbPruefungAnm);
            }
        }

        /// <summary>
        /// Deletes the student's StudiumLhModule rows that belong to Lehreinheit templates no
        /// longer backed by the programme's content or by the participant's modules.
        /// </summary>
        private void DeleteModulLehreinheiten(lorvirex.AcademyOne.Models.Core.Verwaltung.A1VerwaltungContext a1VerwaltungContext, int studid, string kursKey, HashSet<Guid> modulIds, StudiengangViewModel studiengang, TeilnehmerViewModel teilnehmer)
        {         
            // Content ids that are not seminars, not assigned, and belong to modules that are not
            // recognised.
            HashSet<Guid> orphanedContentIds = (from lhc in studiengang.LehrelementContent
                                                where lhc.ContentType.Equals("Seminar") == false
                                                where lhc.IstZugeordnet == false
                                                where teilnehmer.ModuleAnerkannt.Contains(lhc.ModulId) == false
                                                select lhc.ContentId).ToHashSet();

            // Deferred query, so it is evaluated again for each Contains call in the loop below.
            var orphanedModulLehreinheitTemplateIDs = (from mld in teilnehmer.ModuleLehreinheitenDaten.Cast<ModulLehreinheitViewModel>()
                                                       where orphanedContentIds.Contains(mld.ContentId)
                                                       select mld.ModulLehreinheitTemplateId);

            // Only templates of the participant's non-recognised modules take part. For each one,
            // every row with that template's ModulLehreinheit is deleted unless it is marked
            // entfallt.
            foreach (Guid modulLehreinheitTemplateID in (from m in teilnehmer.TeilnehmerModule
                                                         where m.Anerkannt == false
                                                         from mlt in m.ModulLehreinheitTemplateIds
                                                         where orphanedModulLehreinheitTemplateIDs.Contains(mlt)
                                                         select mlt))
            {
                // One template can map to several ModulLehreinheit rows, and each is handled on
                // its own.
                List<ModulLehreinheit> orphanedModulLehreinheiten = a1VerwaltungContext.ModulLehreinheits.Where(ml => ml.ModulLehreinheitTemplateID == modulLehreinheitTemplateID).ToList();
                foreach (ModulLehreinheit ml in orphanedModulLehreinheiten)
                {
                    List<int> studModulLhs = a1VerwaltungContext.StudiumLhModules.Where(slm => slm.STUDID == studid && slm.KURSKEY == kursKey &&
                        slm.entfallt != true && slm.ModulLehreinheitID == ml.ID).Select(x => x.StudiumLehreinheitModulID).ToList();
                    a1VerwaltungContext.StudiumLhModules.DeleteRangeByKeys(studModulLhs);
                }
            }


            // Module ids the participant holds, compared against template ids below.
            var vorhandeneModulIds = teilnehmer.TeilnehmerModule.Select(m => m.ModulId).ToList();
            // Lehreinheit template ids of all modules that are not recognised.
            List<Guid> vorhandeneModuleNichtSynchronisieren = (from m in teilnehmer.TeilnehmerModule
                                                               where m.Anerkannt == false
                                                             from mlt in m.ModulLehreinheitTemplateIds
                                                             select mlt).ToList();

            // Participant modules that the programme lists in IgnoreAngerechnetModules.
            List<Guid> vorhandeneModuleIdsNichtAngerechnet = (from m in teilnehmer.TeilnehmerModule
                                                              where studiengang.StudiengangModuleMaster.IgnoreAngerechnetModules.Contains(m.ModulId)
                                                              select m.ModulId).ToList();

            //Löschen nicht mehr begründeter Studiengang-Lehreinheiten
            List<int> vorhandeneModulLeheinheiteTemplateIds = (from lcm in studiengang.LehrelementContent
                                                               from mlr in lcm.ModulLehreinheitTemplate
                                                               select mlr.ModulLehreinheitID).ToList();
            // Keeps the template ids that do not also appear among the participant's module ids.
            List<Guid> vorhandeneTemplateModulIdsAbgleichLeheinheiteTemplateIds = vorhandeneModuleNichtSynchronisieren.Where(vm => vorhandeneModulIds.Contains(vm) == false).ToList();
            // .Value throws for a row whose ModulLehreinheitTemplateID is null if that row is
            // evaluated in memory.
            List<int> vorhandeneTemplateLheinheiteIds = a1VerwaltungContext.ModulLehreinheits.Where(mlr => vorhandeneTemplateModulIdsAbgleichLeheinheiteTemplateIds.Contains(mlr.ModulLehreinheitTemplateID.Value)).Select(ml => ml.ID).ToList();

            // Deletes only rows that are not abgemeldet, not entfallt and have anerkannt exactly
            // false (null does not match). The row's ModulLehreinheit must also be among those
            // looked up above and not among the template's ModulLehreinheitIDs in the programme
            // content.
            var studModulLhsToDelete = a1VerwaltungContext.StudiumLhModules.Where(slm => slm.STUDID == studid && slm.KURSKEY == kursKey &&
                slm.abgemeldet != true && slm.entfallt != true &&
                vorhandeneTemplateLheinheiteIds.Contains(slm.ModulLehreinheitID.Value) &&
                vorhandeneModulLeheinheiteTemplateIds.Contains(slm.ModulLehreinheitID.Value) == false &&
                slm.anerkannt == false).Select(x => x.StudiumLehreinheitModulID).ToList();

            a1VerwaltungContext.StudiumLhModules.DeleteRangeByKeys(studModulLhsToDelete);

            // Drops entries that match an ignored module id, so those stay out of the final
            // deletion.
            vorhandeneModuleNichtSynchronisieren.RemoveAll(vm => vorhandeneModuleIdsNichtAngerechnet.Contains(vm));

            // Every remaining template id leads to deleting all of the student's rows for its
            // ModulLehreinheiten that are not entfallt, with no check on anerkannt.
            List<ModulLehreinheit> modulLehreinheiten = a1VerwaltungContext.ModulLehreinheits.Where(ml => vorhandeneModuleNichtSynchronisieren.Contains(ml.ModulLehreinheitTemplateID.Value)).ToList();
            foreach (ModulLehreinheit ml in modulLehreinheiten)
            {
                List<int> studModulLhs = a1VerwaltungContext.StudiumLhModules.Where(slm => slm.STUDID == studid && slm.KURSKEY == kursKey &&
                    slm.entfallt != true && slm.ModulLehreinheitID == ml.ID).Select(x => x.StudiumLehreinheitModulID).ToList();
                a1VerwaltungContext.StudiumLhModules.DeleteRangeByKeys(studModulLhs);
            }
        }

        /// <summary>
        /// Deletes the StudiumSem rows behind the participant's module seminar units for this
        /// student and course key. When the module is neither recognised nor has ECTS, it also
        /// deletes the student's StudiumLhModule rows whose LehrElementID equals 0.
        /// </summary>
        public void DeleteNonMatchingModulSeminare(lorvirex.AcademyOne.Models.Core.Verwaltung.A1VerwaltungContext a1VerwaltungContext, int studid, string kursKey, TeilnehmerModulViewModel teilnehmerModul)
        {
            var moduleSeminareTemplateIds = teilnehmerModul.ModulSeminarTemplateIds.ToList();

            // Abgleichen Seminareinheiten mit Templates            
            var seminarIdsNotInTemplates = teilnehmerModul.ModulSeminarTemplateIds.Where(tm => moduleSeminareTemplateIds.Contains(tm) == false).ToList();
            var dbStudentSeminarIdsToDelete = (from t in teilnehmerModul.ModulSeminarTemplateIds
                                               where seminarIdsNotInTemplates.Contains(t)
                                               select t).ToList();

            // Finds this student's StudentSeminar rows whose SeminarEinheit is in the id list and
            // takes their StudiumSemID, which selects the seminar rows deleted on the next
            // statement.
            var dbStudiumSeminarIdsToDelete = a1VerwaltungContext.StudentSeminars.Where(ss => ss.STUDID == studid &&
            ss.KURSKEY == kursKey && dbStudentSeminarIdsToDelete.Contains(ss.SeminarEinheit.Value)).Select(ss => ss.StudiumSemID.Value).ToList();

            // Deletes through a query with Delete rather than tracked Remove calls.
            a1VerwaltungContext.StudiumSems.Where(ss => dbStudiumSeminarIdsToDelete.Contains(ss.ID)).Delete();

            // Uses the same recognition and ECTS guard that the callers apply before they call
            // this method.
            if (teilnehmerModul.Anerkannt == false
                && teilnehmerModul.ECTS == null)
            {
                // Limited to rows with a LehrElementID that is present and equals 0, for this
                // student and course key.
                List<int> dbLehrelementIdsToDelete = a1VerwaltungContext.StudiumLhModules.Where(sm => sm.STUDID == studid &&
                sm.KURSKEY == kursKey &&
                sm.LehrElementID.HasValue &&
                sm.LehrElementID.Value == 0).
                Select(sm => sm.StudiumLehreinheitModulID).ToList();

                a1VerwaltungContext.StudiumLhModules.DeleteRangeByKeys(dbLehrelementIdsToDelete);
            }
        }

        /// <summary>
        /// Handles a single replacement module entry. It updates the participant's existing
        /// seminars for its template, adds one StudiumSem for the first change of each matching
        /// guideline seminar, and finally marks the stored rows of the existing seminars found at
        /// the start for removal.
        /// </summary>
        public void SyncWahlmodulSeminareDurchbuchen(lorvirex.AcademyOne.Models.Core.Verwaltung.A1VerwaltungContext a1VerwaltungContext, int studid, string kursKey, TeilnehmerModulViewModel teilnehmerModul, TemplatestudiengangModuleViewModel studiengangModulSeminareErsatz, StudiengangViewModel studiengang)
        {
            //Änderungen anlegen
            var seminarTemplateIds = new List<int?> { studiengangModulSeminareErsatz.SeminarTemplateId };
            // Matches on a nullable template id, so a replacement entry without a template matches
            // module seminars that also have none.
            var vorhandeneSeminare = teilnehmerModul.KursrichtlinieSeminarViewModels.Where(kr => seminarTemplateIds.Contains(kr.ModulSeminarTemplateId)).ToList();
            // The list holds a single element, so the inner loop runs only once.
            foreach (var ms in seminarTemplateIds)
            {               
                // Seminar - Einheit vorhanden
                foreach (KursrichtlinieSeminarViewModel v in vorhandeneSeminare)
                    {
                    // Its bool result is ignored here. Seminars with a stored row but no unit stay
                    // as they are.
                    this.UpdateStudiengangSeminar(a1VerwaltungContext, studid, kursKey, v);
                }
            }
            
            //Änderungen anlegen
            foreach (var wahlmodul in teilnehmerModul.Kursrichtlinie.Where(kr => kr.ModulId == teilnehmerModul.ModulId))
            {
                // First throws if a guideline module for this module has no seminar; only its
                // first seminar is looked at.
                KursrichtlinieSeminar moduleSeminar = wahlmodul.KursrichtlinieSeminar.First();
                if (moduleSeminar.KursrichtlinieSeminarAenderung.Any())
                {
                    // Takes the Aenderungsliste of the first change. The new row gets no student
                    // seminar id, and CreateStudiumSeminar attaches a student seminar only when
                    // that change carries a StudentSeminarId.
                    KursrichtlinieSeminarViewModel moduleSeminarAenderung = moduleSeminar.KursrichtlinieSeminarAenderung.FirstOrDefault().Aenderungsliste;
                    a1VerwaltungContext.StudiumSems.Add(this.CreateStudiumSeminar(studid, kursKey, null, moduleSeminarAenderung));
                }
            }


            var vorhandeneSeminareIds = vorhandeneSeminare.Select(s => s.StudiumSeminarId).ToList();
            // Selects the stored rows by the StudiumSeminarId of the seminars found at the start.
            // The query runs when RemoveRange enumerates it.
            IEnumerable<StudiumSem> studiumSeminars = a1VerwaltungContext.StudiumSems.Where(ss => vorhandeneSeminareIds.Contains(ss.ID));
            a1VerwaltungContext.StudiumSems.RemoveRange(studiumSeminars);
        }
        /// <summary>
        /// Returns true after updating an existing row that has a unit or after creating a new one.
        /// It returns false when a row exists but no SeminarEinheitId is set.
        /// </summary>
        public bool UpdateStudiengangSeminar(lorvirex.AcademyOne.Models.Core.Verwaltung.A1VerwaltungContext a1VerwaltungContext, int studid, string kursKey, KursrichtlinieSeminarViewModel studiengangSemin)
        {
            if (studiengangSemin.StudiumSeminarId != 0 && studiengangSemin.SeminarEinheitId.HasValue)
            {
                // The stored seminar and its student seminar must exist; both are used directly
                // without a null check.
                var studiumSeminar = a1VerwaltungContext.StudiumSems.Where(ss => ss.ID == studiengangSemin.StudiumSeminarId).FirstOrDefault();
                studiumSeminar.SeminarTemplateID = studiengangSemin.SeminarTemplateId;
                studiumSeminar.KRSEMID = studiengangSemin.KursrichtlinieSeminarId;

                // The student seminar is made current again with the guideline's unit and
                // teilgenommen reset to false.
                var studiumStudentSeminar = a1VerwaltungContext.StudentSeminars.Where(ss => ss.ID == studiengangSemin.StudentSeminarId).FirstOrDefault();
                studiumStudentSeminar.Aktuell = true;
                studiumStudentSeminar.SeminarEinheit = studiengangSemin.SeminarEinheitId;
                studiumStudentSeminar.teilgenommen = false;
                return true;
            }
            else if (studiengangSemin.StudiumSeminarId == 0)
            {
                 // StudiumSeminarId 0 means no stored row yet.
                 StudiumSem studiumSeminar = this.CreateStudiumSeminar(studid, kursKey, null, studiengangSemin);
                a1VerwaltungContext.StudiumSems.Add(studiumSeminar);

                var studentSeminar = this.CreateStudentSeminar(studid, kursKey, studiengangSemin);
                // Always attaches a freshly built student seminar, replacing one the helper may
                // have attached when StudentSeminarId was set.
                studiumSeminar.StudentSeminar = studentSeminar;

                return true;
            }
            return false;
        }
        /// <summary>
        /// Moves a participant seminar to a changed guideline seminar. The existing row takes the
        /// changed template and the original template is kept in Alternative, or a new row is
        /// created when vorhandeneSemId is 0. Returns false when a row exists but the change has no
        /// unit.
        /// </summary>
        public bool UpdateStudiengangSeminar(lorvirex.AcademyOne.Models.Core.Verwaltung.A1VerwaltungContext a1VerwaltungContext, int studid, string kursKey, int vorhandeneSemId, KursrichtlinieSeminarViewModel studiengangSemin, KursrichtlinieSeminarViewModel studiengangSemAenderung)
        {
            // The unit is checked on the change, not on the original seminar.
            if (vorhandeneSemId != 0 && studiengangSemAenderung.SeminarEinheitId.HasValue)
            {
                var studiumSeminar = a1VerwaltungContext.StudiumSems.Where(ss => ss.ID == vorhandeneSemId).FirstOrDefault();
                studiumSeminar.Alternative = studiengangSemin.SeminarTemplateId;
                studiumSeminar.SeminarTemplateID = studiengangSemAenderung.SeminarTemplateId;
                studiumSeminar.KRSEMID = studiengangSemAenderung.KursrichtlinieSeminarId;
                // An existing student seminar is only marked as not current. It keeps its old unit
                // and no new one is attached in this branch.
                if (studiumSeminar.StudentSeminarID.HasValue)
                {
                    var studiumStudentSeminar = a1VerwaltungContext.StudentSeminars.Where(ss => ss.ID == studiumSeminar.StudentSeminarID).FirstOrDefault();
                    studiumStudentSeminar.Aktuell = false;
                }
                else 
                {
                    // Without a student seminar, a new current one is built with the changed unit.
                    var studiumStudentSeminar = new StudentSeminar
                    {
                        STUDID = studid,
                        KURSKEY = kursKey,
                        Aktuell = true,
                        bestaetigt = false,
                        SeminarEinheit = studiengangSemAenderung.SeminarEinheitId,
                        teilgenommen = false                        
                    }; 
                    studiumSeminar.StudentSeminar = studiumStudentSeminar;
                }
                return true;
            }
            else if (vorhandeneSemId == 0)
            {
                // The new row comes from the change, with Alternative set to the original template
                // as in the update branch.
                var studiumSeminar = this.CreateStudiumSeminar(studid, kursKey, null, studiengangSemAenderung);
                studiumSeminar.Alternative = studiengangSemin.SeminarTemplateId;
                a1VerwaltungContext.StudiumSems.Add(studiumSeminar);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Marks for removal every stored document of this participant with neither SwID nor SwtID,
        /// which the inline note calls final documents. The studid, kursKey and studiengang
        /// parameters are not used in the filter.
        /// </summary>
        public void DeleteAbschlussdokumente(A1VerwaltungContext a1VerwaltungContext, int studid, string kursKey, StudiengangViewModel studiengang, TeilnehmerViewModel teilnehmer)
        {
            //Abschlussdokument-> swId = null, swtId = null

            var abschlussdokumenteDaten = a1VerwaltungContext.StudiumDokumentes
                .Where(sd => sd.StuBlStudGangId == teilnehmer.StuBlStudIndex.ID && sd.SwID == null && sd.SwtID == null)
                .Select(sd => new { studiumDokumentId = sd.ID, modulDokument = sd.SwID, seminarTemplate = sd.SwtID }).ToList();

            // Each projected id is loaded again as an entity so that it can be passed to Remove.
            foreach (var abschlussdokumenteDatum in abschlussdokumenteDaten)
            {
                var sd = a1VerwaltungContext.StudiumDokumentes.FirstOrDefault(sd=>sd.ID == abschlussdokumenteDatum.studiumDokumentId);
                a1VerwaltungContext.StudiumDokumentes.Remove(sd);
            }
        }

        /// <summary>
        /// Dokumente(nachlesen, modulanmeldung) löschen die nicht mehr über Kurslinie und Status = INFO dem Modul zugewiesen werden
        /// </summary>
        public void DeleteTemplateModulDokumente(A1VerwaltungContext a1VerwaltungContext, int studid, string kursKey, StudiengangViewModel studiengang, TeilnehmerViewModel teilnehmer)
        {
            //OrphanedModulLehreinheitTemplateID prüfen 
            List<StudiumDokumenteViewModel> ModulAblaufunabhängigeStudiengangDokumente = studiengang.StudiumDokumente.Where(sd => sd.KursDokId == null).ToList();
            
            // Programme documents without KursDokId whose Lehreinheit template is among the
            // participant's orphaned template ids.
            List<StudiumDokumenteViewModel> orphanedStudiumDokumentMLTIds = ModulAblaufunabhängigeStudiengangDokumente.Where(
                sd => teilnehmer.OrphanedModulLehreinheitTemplateIDs.Contains(sd.ModulLehreinheitTemplateId)).ToList();

            // Querying and removing are skipped when no document matches.
            if (orphanedStudiumDokumentMLTIds.Count() > 0)
            {
                var orphanedStudiumMLTDokIds = orphanedStudiumDokumentMLTIds.Select(sd => sd.StudiumDokumentId).ToList(); 
                var studiumDokementeOrphanedMLT=a1VerwaltungContext.StudiumDokumentes.Where(sd => orphanedStudiumMLTDokIds.Contains(sd.ID)).ToList();
                foreach (var studiumDokument in studiumDokementeOrphanedMLT)
                {
                    a1VerwaltungContext.StudiumDokumentes.Remove(studiumDokument);
                }
            }

            // Then deletes by key the stored documents of every programme document without
            // KursDokId, which covers the rows removed above as well.
            IEnumerable<int> ModulAblaufunabhängigeStudiumDokumentIds = ModulAblaufunabhängigeStudiengangDokumente.Select(sd=>sd.StudiumDokumentId);
            a1VerwaltungContext.StudiumDokumentes.DeleteRangeByKeys(ModulAblaufunabhängigeStudiumDokumentIds);
        }

        /// <summary>
        /// For each of the participant's documents whose status is a ZEUGNIS group document and
        /// that has not been generated yet (GeneriertAm null), adds a new document row copying
        /// StatusID, Gesetzt and GesetztVon. The group type is compared after ToUpper, so its case
        /// does not matter.
        /// </summary>
        public void UpdateAbschlusszeugnis(A1VerwaltungContext a1VerwaltungContext, int studid, string kursKey, StudiengangViewModel studiengang, TeilnehmerViewModel teilnehmer)
        {
            var studiumDokueAbschlussIds = studiengang.Abschlussdokumente.Where(a => a.AbschlussdokumenteGruppe.AbschlussdokumenteGruppeTyp.ToUpper() == "ZEUGNIS").Select(a=>a.AbschlussdokumenteId);

            // StatusID.Value requires a status on the rows being compared. The query is deferred
            // and runs when the loop starts.
            var studiumDokumenteToInsert = a1VerwaltungContext.StudiumDokumentes.Where(sd => sd.StuBlStudGangId == teilnehmer.StuBlStudIndex.ID 
            && studiumDokueAbschlussIds.Contains(sd.StatusID.Value)
            && sd.GeneriertAm == null);
          
            foreach (var studiumDokument in studiumDokumenteToInsert)
            {
                // The copy leaves GeneriertAm unset and fills in only the listed properties.
                StudiumDokumente sd = new StudiumDokumente()
                {
                    StuBlStudGangId = teilnehmer.StuBlStudIndex.ID,
                    StatusID = studiumDokument.StatusID,
                    Gesetzt = studiumDokument.Gesetzt,
                    GesetztVon = studiumDokument.GesetztVon,                    
                };
                a1VerwaltungContext.StudiumDokumentes.Add(sd);
            }                       
        }

        /// <summary>
        /// Deletes the participant's guideline seminars that have a student seminar and are not
        /// booked through modularly once the guideline no longer lists a non-booked-through seminar
        /// with the same template.
        /// </summary>
        public void UpdateKursrichtlinieSeminare(A1VerwaltungContext a1VerwaltungContext, int studid, string kursKey, TeilnehmerViewModel teilnehmer, StudiengangViewModel studiengang)
        {
            // Remove
            var removeKrslSem = teilnehmer.StudiumSeminare.Where(ss => ss.StudentSeminarId != null).ToList();
            foreach (var studiumSeminarViewModel in removeKrslSem)
            {
                if (studiumSeminarViewModel.IsModularDurchbuchen == false)
                {
                    // Seminar gehört zu Studiengang-Richtlinie
                    if (studiumSeminarViewModel.IsModularDurchbuchen == false && studiumSeminarViewModel.IsFromKursrichtline)
                    {
                        // Matching is by template id alone. Example: a participant seminar with
                        // template 4 is deleted only if no guideline seminar with
                        // SeminarDurchbuchen false has template 4.
                        var studiengangSeminar = studiengang.KursRichtLinieSeminar.Where(s => s.SeminarDurchbuchen == false && s.SeminarTemplateId ==studiumSeminarViewModel.SeminarTemplateId);
                        if (studiengangSeminar.Any() == false)
                        {
                            // A service is created for each deletion and removes by the view
                            // model's StudiumSeminarId.
                            A1VerwaltungService<StudiumSem> studiumSeminarService = new A1VerwaltungService<StudiumSem>(a1VerwaltungContext);
                            studiumSeminarService.DeleteById(studiumSeminarViewModel.StudiumSeminarId);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Runs in two passes over modulIds. The first deletes the seminars of non-recognised
        /// modules with a differing replacement choice. The second adds StudiumSem rows from
        /// guideline changes for modules that have selected replacement modules.
        /// </summary>
        public void UpdateModulSeminare(A1VerwaltungContext a1VerwaltungContext, int studid, string kursKey, TeilnehmerViewModel teilnehmer, StudiengangViewModel studiengang,
            HashSet<Guid> modulIds)
        {
            //Synchronisate Modulseminare
            foreach (Guid modulId in modulIds)
            {
                // Only non-recognised modules take part; missing or recognised ones are skipped.
                TeilnehmerModulViewModel teilnehmerModul = teilnehmer.TeilnehmerModule.FirstOrDefault(tm => tm.ModulId == modulId && tm.Anerkannt == false);
                if (teilnehmerModul == null)
                {
                    continue;
                }
                // The check applies when either ECTS or the grade is missing, which is looser than
                // the ECTS-only guard in SyncModulSeminareDurchbuchen.
                if (teilnehmerModul.ECTS == null || teilnehmerModul.Note == null)
                {
                    // .Value throws for a replacement entry of this module without a group id.
                    var differenzWahlmodul = studiengang.Templatestudiengang.TemplatestudiengangModule
                        .Where(m => m.ModulId == modulId && m.IstErsatzmodul == true &&
                            teilnehmerModul.ErsatzModulIds.Contains(m.VerwendungErsatzmoduleGruppeId.Value) == false);
                    if (differenzWahlmodul.Any())
                    {
                        //Löschen Seminare die nicht verwendet werden
                        this.DeleteNonMatchingModulSeminare(a1VerwaltungContext, studid, kursKey, teilnehmerModul);
                        continue;
                    }
                }
            }


            //Synchronisate Modulseminare
            foreach (Guid modulId in modulIds)
            {
                // This may be null, but it is used only after a selected replacement exists, so
                // the participant must hold every such module.
                TeilnehmerModulViewModel teilnehmerModul = teilnehmer.TeilnehmerModule.FirstOrDefault(tm => tm.ModulId == modulId);
                TemplatestudiengangModuleViewModel[] selectedErsatzModule = studiengang.GewählteErsatzModule.Where(tm => tm.ModulId == modulId).ToArray();
                if (selectedErsatzModule.Length == 0)
                    continue;
                IEnumerable<KursrichtlinieModulViewModel> kursrichtlinieModule = teilnehmerModul.Kursrichtlinie.Where(m => m.ModulId == modulId);

                foreach (KursrichtlinieModulViewModel kursrichtlinieModul in kursrichtlinieModule)
                {
                    // Guideline modules containing any booked-through seminar are skipped
                    // entirely.
                    if (kursrichtlinieModul.KursrichtlinieSeminar.Where(k => k.SeminarDurchbuchen == true).Any())
                        continue;
                    // Skips guideline modules whose replacement group matches a selected
                    // replacement module.
                    if (kursrichtlinieModul.ErsatzModulIds.Count() > 0)
                    {
                        var ids = selectedErsatzModule.Select(m => m.VerwendungErsatzmoduleGruppeId.Value).ToList();
                        if (kursrichtlinieModul.ErsatzModulIds.Any(e => ids.Contains(e.VerwendungErsatzmoduleGruppeId.Value)))
                        {
                            continue;
                        }
                    }

                    foreach (KursrichtlinieSeminar k in kursrichtlinieModul.KursrichtlinieSeminar)
                    {
                        // Skips guideline seminars whose template the participant already holds
                        // among the module's seminars.
                        if (teilnehmerModul.KursrichtlinieSeminarViewModels.Any(s => s.ModulSeminarTemplateId == k.SeminarTemplateId))
                        {
                            continue;
                        }
                        // Only seminars with a change produce a row, built from the first change's
                        // Aenderungsliste.
                        if (k.KursrichtlinieSeminarAenderung.Any())
                        {
                            KursrichtlinieSeminarViewModel moduleSeminarAenderung = k.KursrichtlinieSeminarAenderung.FirstOrDefault().Aenderungsliste;
                            a1VerwaltungContext.StudiumSems.Add(this.CreateStudiumSeminar(studid, kursKey, null, moduleSeminarAenderung));
                        }
                    }
                }
            }
        }        

        //Hilfsmethoden
        private StudiumSem CreateStudiumSeminar(int studid, string kursKey, int? studientSeminarId, KursrichtlinieSeminarViewModel studiengtangSeminar)
        {
            // Builds an unsaved StudiumSem for this student and course key from a guideline
            // seminar view model; the caller must add it to the context.
            StudiumSem result = new StudiumSem();
            result.STUDID = studid;
            result.KURSKEY = kursKey;
            result.bestaetigt = false;
            result.abgesagt = false;
            result.KRSEMID = studiengtangSeminar.KursrichtlinieSeminarId;
            result.SeminarTemplateID = studiengtangSeminar.SeminarTemplateId;
            // Every shown caller passes null here.
            result.StudentSeminarID = studientSeminarId;
            // A student seminar is attached only when the view model carries a StudentSeminarId;
            // its unit comes from SeminarEinheitId and not from that id.
            if (studiengtangSeminar.StudentSeminarId != null)
            {
                result.StudentSeminar = this.CreateStudentSeminar(studid, kursKey, studiengtangSeminar);
            }

            return result;
        }
        private StudentSeminar CreateStudentSeminar(int studid, string kursKey, KursrichtlinieSeminarViewModel studiengtangSeminar)
        {
            // A new student seminar is current, unconfirmed and not yet attended, with the view
            // model's unit. It is not tracked until its parent or the student seminar itself is
            // added.
            return new StudentSeminar
            {
                STUDID = studid,
                KURSKEY = kursKey,
                Aktuell = true,
                bestaetigt = false,
                SeminarEinheit = studiengtangSeminar.SeminarEinheitId,
                teilgenommen = false
            };
        }
    }
}
