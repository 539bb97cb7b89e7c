/*
 * Registers one student-seminar for every graded exam whose registration window is open, writing a
 * StudiengangModul row and a PruefungUntermodul row for each exam. It loads the student, picks the
 * seminar whose exam plan applies, and lists the exams for that seminar. Each exam then passes
 * through a chain of lookups that either skip it or shape the registration as a first attempt or a
 * Nachprüfung. All lookups and saves share one context. When a save fails, the failed entity is
 * detached so the next exam's SaveChangesAsync does not try it again.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using lorvirex.AcademyOne.Models.Core.Verwaltung;
using lorvirex.AcademyOne.Models.Core.Verwaltung.Enums;
using Microsoft.EntityFrameworkCore;
using static lorvirex.AcademyOne.Models.Core.Verwaltung.AnmeldungPruefungModul;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Teilnehmer
{
    public class TeilnehmerPrüfungsanmeldung
    {
        /// <summary>
        /// Returns nothing and reports no outcome. The effect is only the rows it saves. A missing
        /// student ends the method at once, while any rejected or failing exam is skipped and the
        /// loop goes on with the next one.
        /// </summary>
        public async Task AnmeldungAnPrüfungen(
            int studentSeminarId, string sachbearbeiter)
        {
            // This context is created directly rather than through the factory field, and is
            // disposed when the method ends.
            using var contextV = new A1VerwaltungContext();
            var student = await contextV.StudentViewsOut
                .Where(x => x.StudentSeminarId == studentSeminarId)
                .Select(x => new
                {
                    x.StudentSeminarId,
                    x.StudentId,
                    x.SeminarId,
                    x.Status,
                    x.GültigBis,
                    x.StudiengangId,
                    x.StudienmodellId,
                    x.Studiengang
                })
                .FirstOrDefaultAsync();

            // Check if student is available
            if (student == null)
            {
                return; // Stop if no student is found
            }

            // Workaround: seminar changes to a new one and old seminar folder is not deleted
            // there were more than 5 seminare groups so the foruth charakter becomes B

            // get studiengang from seminar
            var countBachelor = await contextV.SeminareOut
                .Where(x => x.Id == student.SeminarId)
                .Select(x => new
                {
                    x.BremseminarId,
                    x.BremseminarDirect,
                })
                .FirstOrDefaultAsync();

            // The seminar whose exam plan is used. For example, if the student is in seminar 40
            // and that seminar row has BremseminarId 12, the exams of seminar 12 are listed. With
            // no BremseminarId, or no seminar row at all, it stays 40.
            var seminarId = student.SeminarId;

            if (countBachelor != null)
            {
                
                if (countBachelor.BremseminarId != null)
                {
                    seminarId = countBachelor.BremseminarId.Value;
                }
                else
                {
                    if ((bool)countBachelor.BremseminarDirect)
                    {
                        seminarId = (int)student.SeminarId;
                    }
                }
            }

            // Query für die Prüfung
            var exams = await contextV.ViewStudentPlanModulpruefung
                .Where(x => x.SeminarId == seminarId
                            && x.Status == "aktiv"
                            && x.StatusModulpruefung == "aktiv"
                            && x.StatusSeminarmodul == "aktiv"
                            && x.IsBenotet == "ja"
                            && DateTime.Now >= x.VeranstaltungsStartdatum
                            && DateTime.Now <= x.PruefungsAnmeldungEnde)

                .Select(x => new
                {
                    x.PruefungsordnungLVId,
                    x.FachVersionsId,
                    x.VersionsmodulId,
                    x.Versionskennung,
                    x.ModulpruefungsDatum,
                    x.VeranstaltungsEnddatum,
                    x.HisSemester,
                    x.PruefungsversionId,
                    x.HpoModulId,
                    x.Modulkennung
                })
                .ToListAsync();

            // Only exams of that seminar are listed, with every status "aktiv", IsBenotet "ja",
            // and the current time between VeranstaltungsStartdatum and PruefungsAnmeldungEnde,
            // both inclusive.
            foreach (var exam in exams)
            {
                // Erstteilnahme Prüfung
                var precheck = await contextV.StudentenImMdlsOut
                    .Where(x => x.StudentId == student.StudentId
                                && x.HpoModulId == exam.HpoModulId
                                && x.HisSemester == exam.HisSemester
                                && x.StatusSeminarModul == "aktiv"
                                && x.StatusStudentseminar == "BEST"
                                && x.Status == "aktiv"
                                && x.IstAbbruch == 0)
                    .Select(x => new
                    {
                        x.PruefungsanmeldungId,
                        x.StudentSeminarId,
                        x.StudentId,
                        x.HpoModulId,
                        x.Modulkennung,
                        x.IstPruefung
                    })
                    .ToListAsync();

                // Any active, non-cancelled row for this student, HpoModulId and HisSemester with
                // student-seminar status "BEST" makes the exam count as already taken, so it is
                // skipped. The later prechecks use the same filter plus more conditions.
                if (precheck.Any())
                {
                    continue;
                }

                var studiengangFK = student.StudiengangId;
                var studienmodellId = student.StudienmodellId;

                // A student without their own Studienmodell takes the first one mapped to their
                // own seminar. If none is mapped, this stays null and the studienmodell lookup
                // below finds nothing.
                if (student.StudienmodellId == null)
                {
                    studienmodellId = await contextV.StudienmodellZuSeminarOut
                        .Where(x => x.SeminarId == student.SeminarId)
                        .Select(x => x.StudienmodellId).FirstOrDefaultAsync();
                }

                // The Studiengang must be active, otherwise the exam is skipped.
                // SingleOrDefaultAsync throws if several rows match, and that exception is not
                // caught inside the loop, so it ends the whole method.
                var studiengang = await contextV.StudiengaengeGltOut
                    .Where(s => s.Id == student.StudiengangId
                                && s.Status == "aktiv")
                    .SingleOrDefaultAsync();

                if (studiengang != null)
                {
                    studiengangFK = studiengang.Id;
                }
                else
                {
                    continue; // go to next exam
                }

                // The active Studienmodell supplies the Lernmodus for the module row. If it is not
                // found, the exam is skipped.
                var studienmodell = await contextV.StudienmodelleVolumfaecheIctscolocheneinsOut
                    .Where(s => s.Id == studienmodellId
                                && s.Status == "aktiv")
                    .SingleOrDefaultAsync();

                if (studienmodell != null)
                {
                    studienmodellId = studienmodell.Id;
                }
                else
                {
                    continue; // go to next exam
                }
                

                // alle Module aus Verwaltung klonen
                var studiengangModul = new StudiengangModul()
                {
                    ModulVersionId = exam.VersionsmodulId,
                    SeminarId = student.SeminarId,
                    StudiengangId = studiengangFK,
                    Lernmodus = studienmodell.Lernmodus,
                    StudiensemesterHisSemester = exam.HisSemester,
                    Pflicht = false,
                    Wahlpflicht = false,
                    Wahl = false
                };

                // The module row is built with the student's own SeminarId, not the plan seminar
                // chosen above. A row that matches on all five key fields is reused rather than
                // added again.
                var fpomodulMultipleCheck = await contextV.StudiengaengeModulListeOut
                    .Where(x => x.ModulVersionId == studiengangModul.ModulVersionId
                                && x.SeminarId == studiengangModul.SeminarId
                                && x.StudiengangId == studiengangModul.StudiengangId
                                && x.Lernmodus == studiengangModul.Lernmodus
                                && x.StudiensemesterHisSemester == studiengangModul.StudiensemesterHisSemester)
                    .FirstOrDefaultAsync();
                if (fpomodulMultipleCheck == null)
                {
                    contextV.StudiengaengeModulListeOut.Add(studiengangModul);
                }

                try
                {
                    // SaveChangesAsync runs even when nothing was added. If it fails, the new
                    // module row is detached so later saves in this loop do not retry it, and the
                    // exam is skipped without a registration.
                    await contextV.SaveChangesAsync();
                }
                catch (Exception ex)
                {
                    contextV.Entry(studiengangModul).State = EntityState.Detached;
                    continue;
                }

                // a1 start: 1. zu prüfung, 2. nachprüfung, 3. wiederholungsprüfung
                var anmeldung = new PruefungUntermodul()
                {
                    PruefungsversionId = exam.PruefungsversionId,
                    StudentSeminarId = student.StudentSeminarId,
                    FremduniversitaetVeranstaltungModulId = null,
                    FremduniversitaetVeranstaltungSemesterId = null,
                    StuGangModulGebuehrenIstPauschal = 1,
                    Sachbearbeiter = $"ONLINE {sachbearbeiter}",
                    Anmeldedatum = DateTime.Now,
                    Priorität = 0,
                    IstPriorität = false,
                    IstPrüfung = true,
                    IstNachpruefung = false,
                    IstKorrektur = false,
                    IstTop = false,
                    IstWunsch = true,// fast alle
                    IstPruefungsweise = 0,
                    IstNetzwerk = false,
                    IstZweitversuch = false,
                    IstIhkStaatlich = false,
                    IstIhkZweitversuchGebuehr = false,
                    IstEinstufungstest = false,
                    IstModulabschlusspruefung = false,
                    IstFreischuss = false,
                    IstTopPlus = false,
                    IstKomplettNachpruefung = false,
                    IstPflichtnachpruefung = false,
                    IstFreigelegt = false,
                    IstRangpruefung = false,
                    ArtAusTest = "",
                    IstAbbruch = 0,
                    Gebühren = 0,
                    Aktiv = 0,
                    Aenderungsdatum = null,
                    AendernId = "",
                    Versuch = 1,
                };

                // verify, if already anmeldung process is finished for that exam
                var ifDupeExam = await contextV.PruefungUntermodulListeOut
                    .Where(x => x.StudentSeminarId == anmeldung.StudentSeminarId &&
                                x.PruefungsversionId == anmeldung.PruefungsversionId &&
                                x.Anmeldedatum.Date == anmeldung.Anmeldedatum.Date)
                    .FirstOrDefaultAsync();
                // The registration starts as a first attempt: IstPruefung true, Versuch 1,
                // Sachbearbeiter stored as "ONLINE " plus the given name, Anmeldedatum now. The
                // duplicate check compares the calendar day only, so a registration for the same
                // exam version yesterday does not block one today.
                if (ifDupeExam != null)
                {
                    continue; // skip entery
                }


                // 1. Durchlauf
                // 2. Nachprüfung
                var precheck11 = await contextV.StudentenImMdlsOut
                    .Where(x => x.StudentId == student.StudentId
                                && x.HpoModulId == exam.HpoModulId
                                && x.HisSemester == exam.HisSemester
                                && x.StatusSeminarModul == "aktiv"
                                && x.StatusStudentseminar == "BEST"
                                && x.Status == "aktiv"
                                && x.IstAbbruch == 0
                                && x.AnzahlVersuche <= 1
                                && x.IstKorrektur != true
                                && x.IstPruefung == true)
                    .Select(x => new
                    {
                        x.PruefungsanmeldungId,
                        x.StudentSeminarId,
                        x.StudentId,
                        x.HpoModulId,
                        x.Modulkennung,
                        x.IstPruefung
                    })
                    .ToListAsync();


                // A first attempt already on record for this module (at most one attempt, a real
                // exam, no correction) turns the new registration into a Nachprüfung. That needs
                // an existing non-Nachprüfung exam row for the same Pruefungsversion. Without one,
                // the exam is skipped.
                if (precheck11.Any())
                {
                    var nachprüfung = await contextV.PruefungUntermodulListeOut
                        .Where(x => x.StudentSeminarId == student.StudentSeminarId
                                    && x.PruefungsversionId == exam.PruefungsversionId
                                    && x.IstNachpruefung == false
                                    && x.IstPruefung == true)
                        .FirstOrDefaultAsync();

                    if (nachprüfung != null)
                    {
                        // The new registration becomes the second attempt.
                        anmeldung.IstNachpruefung = true;
                        anmeldung.IstPruefung = false;
                        anmeldung.Versuch = 2;
                    }
                    else
                    {
                        continue; // skip student from this exam, no double
                    }
                }


                // 1. Durchlauf
                // 2. Nachprüfung
                var precheck12 = await contextV.StudentenImMdlsOut
                    .Where(x => x.StudentId == student.StudentId
                                && x.HpoModulId == exam.HpoModulId
                                && x.HisSemester == exam.HisSemester
                                && x.StatusSeminarModul == "aktiv"
                                && x.StatusStudentseminar == "BEST"
                                && x.Status == "aktiv"
                                && x.IstAbbruch == 0
                                && x.AnzahlVersuche <= 1)
                    .Select(x => new
                    {
                        x.PruefungsanmeldungId,
                        x.StudentSeminarId,
                        x.StudentId,
                        x.HpoModulId,
                        x.Modulkennung,
                        x.IstPruefung
                    })
                    .ToListAsync();

                // A record with at most one attempt blocks the exam unless the step above has
                // already made this registration a Nachprüfung.
                if (precheck12.Any() && !anmeldung.IstNachpruefung)
                {
                    continue;
                }

                // wiederholungsprüfung
                var precheck2 = await contextV.StudentenImMdlsOut
                    .Where(x => x.StudentId == student.StudentId
                                && x.HpoModulId == exam.HpoModulId
                                && x.HisSemester == exam.HisSemester
                                && x.StatusSeminarModul == "aktiv"
                                && x.StatusStudentseminar == "BEST"
                                && x.Status == "aktiv"
                                && x.IstAbbruch == 0
                                && x.AnzahlVersuche >= 3)
                    .Select(x => new
                    {
                        x.PruefungsanmeldungId,
                        x.StudentSeminarId,
                        x.StudentId,
                        x.HpoModulId,
                        x.Modulkennung,
                        x.IstPruefung
                    })
                    .ToListAsync();

                // Three or more attempts on record rule out any further registration for this
                // module.
                if (precheck2.Any())
                {
                    continue;
                }

                // a1 end: 1. zu prüfung, 2. nachprüfung, 3. wiederholungsprüfung

                // Insert the prepared registration
                try
                {
                    // Add and save stay inside the try. On failure the registration is detached so
                    // the next exam's save does not retry it, and the module row saved earlier for
                    // this exam remains.
                    contextV.PruefungUntermodulListeOut.Add(anmeldung);
                    await contextV.SaveChangesAsync();
                }
                catch (Exception ex)
                {
                    contextV.Entry(anmeldung).State = EntityState.Detached;
                    continue;
                }
            }
        }
    }
}
