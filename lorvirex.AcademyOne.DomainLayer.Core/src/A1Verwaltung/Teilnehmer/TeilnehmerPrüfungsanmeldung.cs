/*
 * Registers participants for exams, withdraws them, and registers them again, working on the
 * A1Verwaltung data through Entity Framework Core. Each method opens a fresh context from the
 * class's context factory and looks up the participant's StudentSeminar, StudiumSem and unit rows.
 * It creates missing StudentSeminar and StudiumSem records, writes status ids to all three levels,
 * adjusts the module's exam attempts and logs the step through teilnehmerNotification.
 * PruefungsAnmeldung is the central step, and DeletePruefungsAnmeldung and
 * DeletePruefungsanmeldungByNotAppeared call it to register again. Because it opens its own
 * context, it sees only changes a caller has already saved.
 */
using lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Aktionen;
using lorvirex.AcademyOne.Models.Core.Protokoll;
using lorvirex.AcademyOne.Models.Core.Repositories;
using lorvirex.AcademyOne.Models.Core.Verwaltung;
using Microsoft.EntityFrameworkCore;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;


namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Teilnehmer
{
    public partial class TeilnehmerPrüfungsanmeldung
    {
        /// <summary>
        /// Registers a participant for an exam in a unit they already attend. It finds their
        /// StudentSeminar for kurskey that holds the unit, then picks the StudiumSem whose module
        /// has a detail for that unit and modulLZDetailID. It sets the exam registration status on
        /// the StudiumSem, the StudentSeminar and the unit, adjusts the attempt list, saves and
        /// logs the step. It returns false when no StudentSeminar matches. With no matching
        /// StudiumSem it changes nothing and still returns true.
        /// </summary>
        [Obsolete("Die Methode befindet sich noch in der Testphase")]
        public async Task<bool> KlausurAnmeldung(int studid, string kurskey, int seminarEinheitId, int? workShopId, int modulLZDetailID, string sachbearbeiter)
        {
            // Each call opens its own context from the factory and disposes it at the end of the
            // block, so tracked entities live only for this call.
            await using (A1VerwaltungContext a1VerwaltungContext = this.a1VerwaltungContextFactory.CreateDbContext())
            {
                // A null workShopId accepts units under any workshop; for example, workShopId 12
                // matches only units booked under workshop 12.
                StudentSeminar studentSeminar = await a1VerwaltungContext.StudentSeminars.Where(e => e.Student.StudID == studid && e.Seminar.Kurskey == kurskey && e.StudiumLZSemEinheits.Any(d => d.SemEinheitenID == seminarEinheitId && (d.WorkshopID == workShopId || workShopId == null))).FirstOrDefaultAsync();

                // No seminar of this student for kurskey holds the requested unit.
                if (studentSeminar == null)
                {
                    return false;
                }

                // Filtered in memory over the seminar's StudiumSems; if several qualify, the first
                // one wins.
                StudiumSem studiumSem = studentSeminar.StudiumSems.Where(e => e.StudLZSemModul.ModulLZ.ModulLzDetails.Any(f => f.Sem_EinheitenID == seminarEinheitId && f.ModulLZ_ID == modulLZDetailID)).FirstOrDefault();

                if (studiumSem != null)
                {
                    // First throws InvalidOperationException when the student has no unit row for
                    // seminarEinheitId. The filter uses student and unit only, not kurskey.
                    StudiumLZSemEinheit seminareinheitForTeilnehmer = a1VerwaltungContext.StudiumLZSemEinheits.Where(e => e.SemEinheitenID == seminarEinheitId && e.StudentSeminar.StudID == studid).First();

                    // First also throws when the unit's module has no detail whose ModulLZ_ID
                    // equals modulLZDetailID.
                    ModulLZDetail studiumLZModul = seminareinheitForTeilnehmer.ModulLZ.ModulLzDetails.Where(e => e.ModulLZ_ID == modulLZDetailID).First();

                    if (studiumLZModul == null)
                    {
                        return false;
                    }

                    if (studiumSem != null)
                    {
                        // Created on every call but attached only in the first branch below;
                        // otherwise it is discarded.
                        StudiumLZModuleVersuche newVersuchModul = new StudiumLZModuleVersuche();

                        // A new attempt is added only when the module holds no attempt without a
                        // grade. Otherwise only the newest attempt by IDVersuch has its start date
                        // refreshed.
                        if (studiumSem.StudLZSemModul.StudiumLZModuleVersuches != null && !studiumSem.StudLZSemModul.StudiumLZModuleVersuches.Any(e => e.Note == null))
                        {
                            // The new attempt starts now and is linked through StudLZSemModulID;
                            // its grade stays null, which marks it as open for the rule above.
                            newVersuchModul.Dateivon = DateTime.Now;
                            newVersuchModul.StudLZSemModulID = studiumSem.StudLZSemModulID;
                            studiumSem.StudLZSemModul.StudiumLZModuleVersuches.Add(newVersuchModul);
                        }
                        else if (studiumSem.StudLZSemModul.StudiumLZModuleVersuches != null && studiumSem.StudLZSemModul.StudiumLZModuleVersuches.OrderBy(e => e.IDVersuch).Last().Note == null)
                        {
                            // The condition orders attempts by IDVersuch, but Last() here takes
                            // the last element in the collection's own order.
                            studiumSem.StudLZSemModul.StudiumLZModuleVersuches.Last().Dateivon = DateTime.Now;
                        }

                        // The same status id goes to StudiumSem, StudentSeminar (with a fresh
                        // status date) and the unit, so the three agree after saving.
                        studiumSem.Status = Klausuranmeldung.Id;

                        studiumSem.StudentSeminar.TStatus = Klausuranmeldung.Id;
                        studiumSem.StudentSeminar.TStatusDate = DateTime.Now;

                        seminareinheitForTeilnehmer.TStatus = Klausuranmeldung.Id;

                        // One save persists the attempt change and all three status updates
                        // together.
                        await a1VerwaltungContext.SaveChangesAsync();
                    }

                    // Logged only when a StudiumSem matched, after the save, with the unit as
                    // context and the other optional arguments null.
                    this.teilnehmerNotification.AddTeilnehmerAnmeldungsprozess(modulLZDetailID, seminareinheitForTeilnehmer, null, null, null, sachbearbeiter);
                }
            }

            return true;
        }

        /// <summary>
        /// Registers a participant for an exam and creates missing records along the way. It
        /// resolves the participant's StudentSeminarID from the unit or the workshop booking. It
        /// builds StudentSeminar and StudiumSem rows when none exist and adds a unit row for a
        /// booked workshop. It then updates the StudiumSem's status, attempts and temporary fields.
        /// It returns false only when, with no seminar found, neither a module nor an LZ of the
        /// student holds modulLZDetailID; every other path saves and returns true.
        /// </summary>
        public async Task<bool> PruefungsAnmeldung(int studid, string kurskey, bool addPruefungsGebuehr, int seminarEinheitId, int? workshopId, int? modulLZDetailID, string sachbearbeiter, bool sendAutoMail = false)
        {
            await using (A1VerwaltungContext a1VerwaltungContext = this.a1VerwaltungContextFactory.CreateDbContext())
            {
                // The projection yields a StudentSeminarID, not a unit ID. The variable keeps that
                // meaning throughout and is reassigned whenever a new StudentSeminar is created.
                int? semEinheitIdTemp = await a1VerwaltungContext.StudiumLZSemEinheits.Where(e => e.SemEinheitenID == seminarEinheitId && e.StudentSeminar.StudID == studid).Select(e => e.StudentSeminarID).FirstOrDefaultAsync();

                if (semEinheitIdTemp == null)
                {
                    // Without a unit row, the workshop booking is the second place a
                    // StudentSeminarID can come from.
                    if (workshopId != null)
                    {
                        semEinheitIdTemp = await a1VerwaltungContext.TeilnehmerWorkshops.Where(e => e.WorkshopID == workshopId && e.StudentSeminar.StudID == studid).Select(e => e.StudentSeminarID).FirstOrDefaultAsync();
                    }
                }

                // Diese Anweisungen sollen nur noch bei der History (LZ) die direkt aus der Datenbank geklopft sind ausgeführt werden oder ausgeführt werden, wenn eine Anmeldung gelöscht werden soll.
                if (!semEinheitIdTemp.HasValue && semEinheitIdTemp != 0 && modulLZDetailID != null)
                {
                    // Entered when no StudentSeminarID was found: for null, semEinheitIdTemp != 0
                    // is also true, so only modulLZDetailID must be set. The student's module
                    // holding the detail is tried first, and the LZ holding it second.
                    StudiumLZModule? studiumLZModul = await a1VerwaltungContext.StudiumLZModules.Where(e => e.StudID == studid && e.ModulLzDetails.Any(e => e.ModulLzDetailsID == modulLZDetailID)).FirstOrDefaultAsync();

                    if (studiumLZModul == null)
                    {
                        StudiumLZ? klausur = await a1VerwaltungContext.StudiumLZ.Where(e => e.StudID == studid && e.LZMS.Any(d => d.ModulLZDetails.Any(e => e.ModulLzDetailsID == modulLZDetailID))).FirstOrDefaultAsync();

                        if (klausur == null)
                        {
                            // Neither a module nor an LZ of this student holds the detail, so
                            // there is nothing to register against.
                            return false;
                        }

                        // First throws if no seminar has this kurskey.
                        StudentSeminar studentSeminar = new StudentSeminar
                        {
                            StudID = studid,
                            SeminarID = a1VerwaltungContext.Seminars.Where(e => e.Kurskey == kurskey).First().SeminarID
                        };

                        a1VerwaltungContext.StudentSeminars.Add(studentSeminar);

                        // Saved at once so the database assigns StudentSeminarID, which the
                        // StudiumLZSemModul below needs as its foreign key.
                        await a1VerwaltungContext.SaveChangesAsync();

                        // Later lookups in this method now target the new StudentSeminar.
                        semEinheitIdTemp = studentSeminar.StudentSeminarID;

                        // The StudiumSem and its StudiumLZSemModul are only added to the context
                        // here; they reach the database at one of the saves near the end.
                        StudiumSem newStudiumSem = new StudiumSem
                        {
                            StudLZSemModul = new StudiumLZSemModul
                            {
                                LZID = klausur.LZID,
                                ModulLZID = klausur.LZMS.Where(e => e.ModulLZDetails.Any(e => e.ModulLzDetailsID == modulLZDetailID)).First().ModulLZ_ID,
                                StudentSeminarID = studentSeminar.StudentSeminarID,
                            },
                            Status = Klausuranmeldung.Id
                        };

                        a1VerwaltungContext.StudiumSems.Add(newStudiumSem);
                    }
                    else if (studiumLZModul.ModulLzDetails.Any(e => e.ModulLzDetailsID == modulLZDetailID))
                    {
                        StudentSeminar studentSeminar = new StudentSeminar
                        {
                            StudID = studid,
                            SeminarID = a1VerwaltungContext.Seminars.Where(e => e.Kurskey == kurskey).First().SeminarID
                        };

                        a1VerwaltungContext.StudentSeminars.Add(studentSeminar);

                        await a1VerwaltungContext.SaveChangesAsync();

                        semEinheitIdTemp = studentSeminar.StudentSeminarID;
                        
                        StudiumSem newStudiumSem = new StudiumSem
                        {
                            StudLZSemModul = new StudiumLZSemModul
                            {
                                LZID = studiumLZModul.LZID,
                                ModulLZID = studiumLZModul.ModulLzDetails.First().ModulLZ_ID,
                                StudentSeminarID = studentSeminar.StudentSeminarID,
                            },
                            Status = Klausuranmeldung.Id
                        };

                        a1VerwaltungContext.StudiumSems.Add(newStudiumSem);
                    }
                }

                // seminareinheitForTeilnehmer ist vom Type StudiumLZSemEinheit, da unter dem Studenten --> StudentSeminar --> StudiumLZSemEinheiten die Daten für die Prüfungen verfügbar sind.
                StudiumLZSemEinheit? seminareinheitForTeilnehmer = await a1VerwaltungContext.StudiumLZSemEinheits.Where(e => e.SemEinheitenID == seminarEinheitId && e.StudentSeminarID == semEinheitIdTemp && (e.WorkshopID == workshopId || workshopId == null)).FirstOrDefaultAsync();

                // No unit row exists for this seminar and workshop, so the workshop booking
                // decides what to create. No booking leads to a new seminar with a StudiumSem; a
                // booking leads to a new unit row.
                if (seminareinheitForTeilnehmer == null && workshopId != null)
                {
                    TeilnehmerWorkshop? teilnehmerWorkshop = await a1VerwaltungContext.TeilnehmerWorkshops.Where(e => e.WorkshopID == workshopId && e.StudentSeminarID == semEinheitIdTemp && e.StudentSeminar.StudID == studid).FirstOrDefaultAsync();
                    
                    if (teilnehmerWorkshop == null)
                    {
                        // No booking: a StudentSeminar is created and saved to obtain its key, as
                        // in the branches above.
                        StudentSeminar studentSeminar = new StudentSeminar
                        {
                            StudID = studid,
                            SeminarID = a1VerwaltungContext.Seminars.Where(e => e.Kurskey == kurskey).First().SeminarID
                        };

                        a1VerwaltungContext.StudentSeminars.Add(studentSeminar);

                        await a1VerwaltungContext.SaveChangesAsync();

                        semEinheitIdTemp = studentSeminar.StudentSeminarID;
                        
                        // LZID and ModulLZID come from the SemEinheiten row of seminarEinheitId,
                        // each read by its own query; First throws if that unit does not exist.
                        StudiumSem newStudiumSem = new StudiumSem
                        {
                            StudLZSemModul = new StudiumLZSemModul
                            {
                                LZID = a1VerwaltungContext.SemEinheitens.Where(e => e.SemEinheitenID == seminarEinheitId).First().LZID,
                                ModulLZID = a1VerwaltungContext.SemEinheitens.Where(e => e.SemEinheitenID == seminarEinheitId).First().ModulLZID,
                                StudentSeminarID = studentSeminar.StudentSeminarID,
                            },
                            Status = Klausuranmeldung.Id
                        };

                        a1VerwaltungContext.StudiumSems.Add(newStudiumSem);
                    }
                    

                    if (teilnehmerWorkshop != null)
                    {
                        // The booking and the new unit row both get the registration status.
                        teilnehmerWorkshop.TStatus = Klausuranmeldung.Id;

                        // ModulLZID is taken from the first LZMS entry of the workshop's LZ that
                        // has a detail for seminarEinheitId, so at least one such entry is
                        // expected. The new row is kept in seminareinheitForTeilnehmer so the
                        // status updates below reach it too.
                        seminareinheitForTeilnehmer = new StudiumLZSemEinheit
                        {
                            StudentSeminarID = teilnehmerWorkshop.StudentSeminarID,
                            SemEinheitenID = seminarEinheitId,
                            WorkshopID = workshopId,
                            LZID = teilnehmerWorkshop.Workshop.LZID,
                            ModulLZID = teilnehmerWorkshop.Workshop.LZ.LZMS.Where(d => d.ModulLZDetails.Any(e => e.Sem_EinheitenID == seminarEinheitId)).FirstOrDefault().ModulLZ_ID,
                            TStatus = Klausuranmeldung.Id
                        };

                        a1VerwaltungContext.StudiumLZSemEinheits.Add(seminareinheitForTeilnehmer);
                    }
                }

                // Status and attempt handling needs a module detail or a workshop; with neither,
                // the method only saves what was added above.
                if (modulLZDetailID != null || workshopId != null)
                {
                    // This query reads the database, so a StudiumSem added above but not yet saved
                    // is not found. With a freshly created seminar, studiumSem is therefore null.
                    StudiumSem? studiumSem = await a1VerwaltungContext.StudiumSems.Where(e => e.StudLZSemModul.ModulLZ.ModulLzDetails.Any(f => f.Sem_EinheitenID == seminarEinheitId && f.ModulLZ_ID == modulLZDetailID) && e.StudLZSemModul.StudentSeminarID == semEinheitIdTemp).FirstOrDefaultAsync();

                    // When workshopId is set, studentSeminar2 is dereferenced below, so a
                    // StudentSeminar for kurskey must exist in that case.
                    StudentSeminar? studentSeminar2 = await a1VerwaltungContext.StudentSeminars.Include("TeilnehmerWorkshops").Where(s => s.StudID == studid && s.Seminar.Kurskey == kurskey).FirstOrDefaultAsync();

                    // A further creation path: a workshop is given, no StudiumSem exists, and the
                    // seminar has no booking for that workshop. LZID and ModulLZID are then looked
                    // up from modulLZDetailID.
                    if (workshopId != null && studiumSem == null && studentSeminar2.TeilnehmerWorkshops.All(e => e.WorkshopID != workshopId))
                    {
                        StudentSeminar studentSeminar = new StudentSeminar
                        {
                            StudID = studid,
                            SeminarID = a1VerwaltungContext.Seminars.Where(e => e.Kurskey == kurskey).First().SeminarID
                        };

                        a1VerwaltungContext.StudentSeminars.Add(studentSeminar);

                        await a1VerwaltungContext.SaveChangesAsync();

                        semEinheitIdTemp = studentSeminar.StudentSeminarID;
                        
                        StudiumSem newStudiumSem = new StudiumSem
                        {
                            StudLZSemModul = new StudiumLZSemModul
                            {
                                LZID = a1VerwaltungContext.ModulLZDetails.Where(e => e.ModulLzDetailsID == modulLZDetailID).First().ModulLZ.LZID,
                                ModulLZID = a1VerwaltungContext.ModulLZDetails.Where(e => e.ModulLzDetailsID == modulLZDetailID).First().ModulLZ_ID,
                                StudentSeminarID = studentSeminar.StudentSeminarID,
                            },
                            Status = Klausuranmeldung.Id
                        };

                        a1VerwaltungContext.StudiumSems.Add(newStudiumSem);
                    }
                    
                    if (studiumSem != null)
                    {
                        // This uses the same attempt rule as KlausurAnmeldung: a new attempt is
                        // appended only when no ungraded attempt exists.
                        StudiumLZModuleVersuche newVersuchModul = new StudiumLZModuleVersuche();

                        if (studiumSem.StudLZSemModul.StudiumLZModuleVersuches != null && !studiumSem.StudLZSemModul.StudiumLZModuleVersuches.Any(e => e.Note == null))
                        {
                            newVersuchModul.Dateivon = DateTime.Now;
                            newVersuchModul.StudLZSemModulID = studiumSem.StudLZSemModulID;
                            studiumSem.StudLZSemModul.StudiumLZModuleVersuches.Add(newVersuchModul);
                        }
                        else if (studiumSem.StudLZSemModul.StudiumLZModuleVersuches.OrderBy(e => e.IDVersuch).Last().Note == null)
                        {
                            // Reached when an ungraded attempt exists. The refresh applies only if
                            // the newest attempt by IDVersuch is ungraded, and it writes to the
                            // collection's last element.
                            studiumSem.StudLZSemModul.StudiumLZModuleVersuches.LastOrDefault().Dateivon = DateTime.Now;
                        }

                        // With a workshop, the StudiumSem is registered and the workshop ID is
                        // stored as a TemporaryField on the StudentSeminar under the WorkshopId
                        // key.
                        if(workshopId != null)
                        {
                            studiumSem.Status = Klausuranmeldung.Id;

                            studiumSem.StudentSeminar.TemporaryFields.Add(new TemporaryField
                            {
                                TKey = (int)enumTemporaryFieldsKey.WorkshopId,
                                TValue = workshopId.Value.ToString(),
                            });

                            studiumSem.StudentSeminar.TStatusDate = DateTime.Now;
                            studiumSem.StudentSeminar.TStatus = Klausuranmeldung.Id;

                            if (seminareinheitForTeilnehmer != null)
                            {
                                seminareinheitForTeilnehmer.TStatus = Klausuranmeldung.Id;
                            }

                            // These lines run after the attempt logic above, so the attempt
                            // LastOrDefault returns ends with Dateivon, Note and Date all null.
                            // This overrides a Dateivon that was just set to now on that same
                            // element.
                            studiumSem.StudLZSemModul.StudiumLZModuleVersuches.LastOrDefault().Dateivon = null;
                            studiumSem.StudLZSemModul.StudiumLZModuleVersuches.LastOrDefault().Note = null;
                            studiumSem.StudLZSemModul.StudiumLZModuleVersuches.LastOrDefault().Date = null;
                        }
                        else
                        {
                            // Without a workshop, the updates depend on the attempt count after
                            // the logic above. Example: a single ungraded attempt gets no new
                            // sibling, so Count stays 1 and this branch runs. A single graded
                            // attempt gains a new one, Count becomes 2, and with modulLZDetailID
                            // set neither branch runs.
                            if (studiumSem.StudLZSemModul.StudiumLZModuleVersuches.Count == 1 )
                            {
                                studiumSem.Status = Klausuranmeldung.Id;

                                // Here the stored TValue is modulLZDetailID, still under the
                                // WorkshopId key.
                                studiumSem.StudentSeminar.TemporaryFields.Add(new TemporaryField
                                {
                                    TKey = (int)enumTemporaryFieldsKey.WorkshopId,
                                    TValue = modulLZDetailID.ToString(),
                                });

                                studiumSem.StudentSeminar.TStatusDate = DateTime.Now;
                                studiumSem.StudentSeminar.TStatus = Klausuranmeldung.Id;

                                if (seminareinheitForTeilnehmer != null)
                                {
                                    seminareinheitForTeilnehmer.TStatus = Klausuranmeldung.Id;
                                }

                                studiumSem.StudLZSemModul.StudiumLZModuleVersuches.LastOrDefault().Dateivon = null;
                                studiumSem.StudLZSemModul.StudiumLZModuleVersuches.LastOrDefault().Note = null;
                                studiumSem.StudLZSemModul.StudiumLZModuleVersuches.LastOrDefault().Date = null;
                            }
                            else if (studiumSem.StudLZSemModul.StudiumLZModuleVersuches.Count > 1 && modulLZDetailID == null)
                            {
                                // Applies the same updates as the single-attempt branch when
                                // several attempts exist and modulLZDetailID is null.
                                studiumSem.Status = Klausuranmeldung.Id;

                                studiumSem.StudentSeminar.TemporaryFields.Add(new TemporaryField
                                {
                                    TKey = (int)enumTemporaryFieldsKey.WorkshopId,
                                    TValue = modulLZDetailID.ToString(),
                                });

                                studiumSem.StudentSeminar.TStatusDate = DateTime.Now;
                                studiumSem.StudentSeminar.TStatus = Klausuranmeldung.Id;

                                if (seminareinheitForTeilnehmer != null)
                                {
                                    seminareinheitForTeilnehmer.TStatus = Klausuranmeldung.Id;
                                }

                                studiumSem.StudLZSemModul.StudiumLZModuleVersuches.LastOrDefault().Dateivon = null;
                                studiumSem.StudLZSemModul.StudiumLZModuleVersuches.LastOrDefault().Note = null;
                                studiumSem.StudLZSemModul.StudiumLZModuleVersuches.LastOrDefault().Date = null;
                            }
                        }

                        // Saves the StudiumSem changes; the final save below covers the paths that
                        // skip this block.
                        await a1VerwaltungContext.SaveChangesAsync();
                    }
                }

                // Persists anything still pending, such as unit rows or StudiumSems added earlier.
                await a1VerwaltungContext.SaveChangesAsync();
            }

            // Runs after the context is disposed and logs only the detail ID and the clerk, on
            // every path that reaches this point.
            this.teilnehmerNotification.AddTeilnehmerAnmeldungsprozess(modulLZDetailID: modulLZDetailID, seminareinheitForTeilnehmer: null, studiumLZSemEinheit: null, studiumSem: null, workshoporganisation: null, sachbearbeiter: sachbearbeiter);

            return true;
        }

        /// <summary>
        /// Withdraws an exam registration or records its outcome, then registers again through
        /// PruefungsAnmeldung. Missing StudentSeminar and StudiumSem rows are created as in
        /// PruefungsAnmeldung. With a matching StudiumSem it sets the participated status when a
        /// unit is given, adjusts attempts, saves and registers again; without one it removes the
        /// unit row and registers again. It returns true when no other open StudiumSem of the same
        /// module remains, or when that one has exactly three attempts, and false otherwise.
        /// </summary>
        public async Task<bool> DeletePruefungsAnmeldung(int studid, string kurskey, int? modulLzDetailId = null, int? semEinheitId = null, bool addVersuch = false, bool useKlausurDatumForVersuch = false, string sachbearbeiter = "", bool sendAutoMail = false)
        {
            await using (A1VerwaltungContext context = this.a1VerwaltungContextFactory.CreateDbContext())
            {
                // sem keeps the caller's unit ID, because semEinheitId itself may be overwritten
                // further down.
                int? sem = semEinheitId;
                int? semEinheitIdTemp = null;
                
                if (semEinheitId == null)
                {
                    if (sem.HasValue)
                    {
                        semEinheitIdTemp = await context.StudiumLZSemEinheits.Where(e => e.SemEinheitenID == sem && e.StudentSeminar.StudID == studid).Select(e => e.StudentSeminarID).FirstOrDefaultAsync();
                        
                        if (semEinheitIdTemp.HasValue && semEinheitIdTemp != 0)
                        {
                            semEinheitId = await context.TeilnehmerWorkshops.Where(e => e.WorkshopID == sem && e.StudentSeminarID == semEinheitIdTemp && e.StudentSeminar.StudID == studid).Select(e => e.StudentSeminarID).FirstOrDefaultAsync();
                        }
                    }
                    else
                    {
                        // With no unit given, a module detail is required. The student's module
                        // holding it is queried before that check, and false is returned when
                        // modulLzDetailId is null.
                        StudiumLZModule? studiumLZModul = await context.StudiumLZModules.Where(e => e.StudID == studid && e.ModulLzDetails.Any(e => e.ModulLzDetailsID == modulLzDetailId)).FirstOrDefaultAsync();

                        if (!modulLzDetailId.HasValue)
                        {
                            return false;
                        }

                        if (studiumLZModul == null)
                        {
                            // Falls back to the student's LZ when no module holds the detail, and
                            // returns false when neither does.
                            StudiumLZ? klausur = await context.StudiumLZ.Where(e => e.StudID == studid && e.LZMS.Any(d => d.ModulLZDetails.Any(e => e.ModulLzDetailsID == modulLzDetailId))).FirstOrDefaultAsync();
                            
                            if (klausur == null)
                            {
                                return false;
                            }

                            StudentSeminar studentSeminar = new StudentSeminar
                            {
                                StudID = studid,
                                SeminarID = context.Seminars.Where(e => e.Kurskey == kurskey).First().SeminarID
                            };

                            context.StudentSeminars.Add(studentSeminar);

                            // Saved so the generated StudentSeminarID can serve as the foreign key
                            // below.
                            await context.SaveChangesAsync();

                            semEinheitIdTemp = studentSeminar.StudentSeminarID;

                            StudiumSem newStudiumSem = new StudiumSem
                            {
                                StudLZSemModul = new StudiumLZSemModul
                                {
                                    LZID = klausur.LZID,
                                    ModulLZID = klausur.LZMS.Where(e => e.ModulLZDetails.Any(e => e.ModulLzDetailsID == modulLzDetailId)).First().ModulLZ_ID,
                                    StudentSeminarID = studentSeminar.StudentSeminarID,
                                },
                                Status = Klausuranmeldung.Id
                            };

                            context.StudiumSems.Add(newStudiumSem);
                        }
                        else if (studiumLZModul != null && studiumLZModul.ModulLzDetails.Any(e => e.ModulLzDetailsID == modulLzDetailId))
                        {
                            StudentSeminar studentSeminar = new StudentSeminar
                            {
                                StudID = studid,
                                SeminarID = context.Seminars.Where(e => e.Kurskey == kurskey).First().SeminarID
                            };

                            context.StudentSeminars.Add(studentSeminar);

                            await context.SaveChangesAsync();

                            semEinheitIdTemp = studentSeminar.StudentSeminarID;

                            StudiumSem newStudiumSem = new StudiumSem
                            {
                                StudLZSemModul = new StudiumLZSemModul
                                {
                                    LZID = studiumLZModul.LZID,
                                    ModulLZID = studiumLZModul.ModulLzDetails.Where(e => e.ModulLzDetailsID == modulLzDetailId).First().ModulLZ_ID,
                                    StudentSeminarID = studentSeminar.StudentSeminarID,
                                },
                                Status = Klausuranmeldung.Id
                            };

                            context.StudiumSems.Add(newStudiumSem);
                        }
                    }
                }

                // Both lookups match the participant's seminar for kurskey and the unit against
                // sem.
                StudiumLZSemEinheit? seminareinheitForTeilnehmer = await context.StudiumLZSemEinheits.Where(e => e.SemEinheitenID == sem && e.StudentSeminar.StudID == studid && e.StudentSeminar.Seminar.Kurskey == kurskey).FirstOrDefaultAsync();

                // When semEinheitId was null, sem is null too, so Sem_EinheitenID is compared with
                // null here.
                StudiumSem? studiumSem = await context.StudiumSems.Where(e => e.StudLZSemModul.ModulLZ.ModulLzDetails.Any(f => f.Sem_EinheitenID == sem && f.ModulLZ_ID == modulLzDetailId) && e.StudentSeminar.StudID == studid && e.StudentSeminar.Seminar.Kurskey == kurskey).FirstOrDefaultAsync();

                // As in PruefungsAnmeldung, studentSeminar2 is dereferenced below, so a
                // StudentSeminar for kurskey is expected to exist when modulLzDetailId is set.
                StudentSeminar? studentSeminar2 = await context.StudentSeminars.Include("TeilnehmerWorkshops").Where(s => s.StudID == studid && s.Seminar.Kurskey == kurskey).FirstOrDefaultAsync();

                // modulLzDetailId is compared with WorkshopID here and in the lookups further
                // down, so the same value also serves as a workshop ID.
                if (modulLzDetailId != null && studiumSem == null && studentSeminar2.TeilnehmerWorkshops.All(e => e.WorkshopID != modulLzDetailId))
                {
                    StudentSeminar studentSeminar = new StudentSeminar
                    {
                        StudID = studid,
                        SeminarID = context.Seminars.Where(e => e.Kurskey == kurskey).First().SeminarID
                    };

                    context.StudentSeminars.Add(studentSeminar);

                    await context.SaveChangesAsync();

                    // From here semEinheitId holds the new StudentSeminarID, and the lookup in the
                    // else branch below uses it as a unit ID.
                    semEinheitId = studentSeminar.StudentSeminarID;
                    
                    StudiumSem newStudiumSem = new StudiumSem
                    {
                        StudLZSemModul = new StudiumLZSemModul
                        {
                            LZID = context.ModulLZDetails.Where(e => e.ModulLzDetailsID == modulLzDetailId).First().ModulLZ.LZID,
                            ModulLZID = context.ModulLZDetails.Where(e => e.ModulLzDetailsID == modulLzDetailId).First().ModulLZ_ID,
                            StudentSeminarID = studentSeminar.StudentSeminarID,
                        },
                        Status = Klausuranmeldung.Id
                    };

                    context.StudiumSems.Add(newStudiumSem);
                }

                if(studiumSem != null)
                {

                    // When a unit was given or set above, StudiumSem, StudentSeminar (with a fresh
                    // date) and the unit are marked as participated.
                    if (semEinheitId != null)
                    {
                        studiumSem.Status = Teilgenommen.Id;

                        studiumSem.StudentSeminar.TStatusDate = DateTime.Now;
                        studiumSem.StudentSeminar.TStatus = Teilgenommen.Id;

                        if (seminareinheitForTeilnehmer != null)
                        {
                            seminareinheitForTeilnehmer.TStatus = Teilgenommen.Id;
                        }
                    }

                    // With addVersuch, the new attempt is appended only when an ungraded attempt
                    // already exists, which is the reverse of the rule used for registration.
                    if (addVersuch)
                    {
                        StudiumLZModuleVersuche newVersuchModul = new StudiumLZModuleVersuche
                        {
                            Dateivon = DateTime.Now
                        };

                        if (studiumSem.StudLZSemModul.StudiumLZModuleVersuches != null && studiumSem.StudLZSemModul.StudiumLZModuleVersuches.Any(e => e.Note == null))
                        {
                            studiumSem.StudLZSemModul.StudiumLZModuleVersuches.Add(newVersuchModul);
                        }

                        // Expects at least one attempt, since LastOrDefault gives null on an empty
                        // list. The refresh targets the collection's last element, not the one
                        // ordered by IDVersuch.
                        if (studiumSem.StudLZSemModul.StudiumLZModuleVersuches.OrderBy(e => e.IDVersuch).LastOrDefault().Note == null)
                        {
                            studiumSem.StudLZSemModul.StudiumLZModuleVersuches.LastOrDefault().Dateivon = DateTime.Now;
                        }
                    }

                    else if (studiumSem.StudLZSemModul.StudiumLZModuleVersuches.Any(e => e.Note == null) && studiumSem.StudLZSemModul.StudiumLZModuleVersuches.Count() > 1)
                    {
                        // Picks the second-newest attempt by IDVersuch. Example: IDs 5, 7 and 9
                        // order as 9, 7, 5; Skip(1) yields 7, which is reset only if it is
                        // ungraded.
                        StudiumLZModuleVersuche studiumLZModuleVersuche = studiumSem.StudLZSemModul.StudiumLZModuleVersuches.OrderByDescending(e => e.IDVersuch).Skip(1).First();

                        if (studiumLZModuleVersuche.Note == null)
                        {
                            studiumLZModuleVersuche.Bemerkung = "";
                            studiumLZModuleVersuche.RueckgabeAm = null;

                            // useKlausurDatumForVersuch leaves Dateivon null instead of stamping
                            // the current time.
                            if (useKlausurDatumForVersuch)
                            {
                                studiumLZModuleVersuche.Dateivon = null;
                            }
                            else
                            {
                                studiumLZModuleVersuche.Dateivon = DateTime.Now;
                            }
                        }
                    }

                    // Saved before PruefungsAnmeldung runs, because that method opens its own
                    // context and reads from the database.
                    await context.SaveChangesAsync();

                    StudiumLZSemEinheit? studiumLZSemEinheit = null;

                    if (modulLzDetailId != null)
                    {
                        // A workshop booking whose WorkshopID equals modulLzDetailId decides which
                        // unit the new registration uses.
                        TeilnehmerWorkshop? teilnehmerWorkshop = await context.TeilnehmerWorkshops.Include("StudentSeminar").Where(e => e.WorkshopID == modulLzDetailId && e.StudentSeminar.StudID == studid).FirstOrDefaultAsync();
                        
                        if (teilnehmerWorkshop != null)
                        {
                            // seminareinheitForTeilnehmer must be non-null here, since its
                            // SemEinheitenID is read with Value.
                            await PruefungsAnmeldung(studid: studid, kurskey, false, seminareinheitForTeilnehmer.SemEinheitenID.Value, teilnehmerWorkshop.WorkshopID, null, sachbearbeiter, sendAutoMail);

                            // The unit is taken from the booking's StudiumLZSemEinheits collection
                            // and passed to the log below.
                            studiumLZSemEinheit = teilnehmerWorkshop.StudiumLZSemEinheits.FirstOrDefault(e => e.WorkshopID == modulLzDetailId && e.SemEinheitenID == semEinheitId);
                        }
                        else
                        {
                            // Without a booking, a unit row carrying that workshop ID is expected;
                            // its SemEinheitenID and WorkshopID drive the new registration.
                            StudiumLZSemEinheit? studiumLZSemEinheit2 = await context.StudiumLZSemEinheits.Include("StudentSeminar").Where(e => e.WorkshopID == modulLzDetailId && e.StudentSeminar.StudID == studid && e.StudentSeminar.Seminar.Kurskey == kurskey).FirstOrDefaultAsync();

                            await PruefungsAnmeldung(studid: studid, kurskey, false, studiumLZSemEinheit2.SemEinheitenID.Value, studiumLZSemEinheit2.WorkshopID, null, sachbearbeiter, sendAutoMail);

                            studiumLZSemEinheit = studiumLZSemEinheit2;
                        }
                    }
                    else
                    {
                        // modulLzDetailId is null in this branch, so PruefungsAnmeldung gets
                        // neither a detail nor a workshop and only saves and logs.
                        await PruefungsAnmeldung(studid: studid, kurskey, false, seminareinheitForTeilnehmer.SemEinheitenID.Value, null, modulLzDetailId, sachbearbeiter, sendAutoMail);
                    }

                    this.teilnehmerNotification.AddTeilnehmerAnmeldungsprozess(modulLZDetailID: modulLzDetailId, seminareinheitForTeilnehmer: seminareinheitForTeilnehmer, studiumLZSemEinheit: studiumLZSemEinheit, studiumSem: null, workshoporganisation: null, sachbearbeiter: sachbearbeiter);
                }
                else
                {
                    // No StudiumSem matched, so the unit row for semEinheitId is removed instead.
                    // When none exists, pending changes are saved and true is returned.
                    StudiumLZSemEinheit? seminareinheitForTeilnehmerLast = await context.StudiumLZSemEinheits.Where(e => e.SemEinheitenID == semEinheitId && e.StudentSeminar.StudID == studid).FirstOrDefaultAsync();

                    if (seminareinheitForTeilnehmerLast == null)
                    {
                        await context.SaveChangesAsync();

                        return true;
                    }

                    // Nothing removed or changed from here on is saved before the calls below,
                    // which use their own context. These changes reach the database at one of the
                    // saves further down.
                    context.StudiumLZSemEinheits.Remove(seminareinheitForTeilnehmerLast);

                    // WorkshopID is compared with semEinheitIdTemp, which stays null unless one of
                    // the creation branches above set it.
                    TeilnehmerWorkshop? teilnehmerWorkshop = context.TeilnehmerWorkshops.Where(e => e.WorkshopID == semEinheitIdTemp && e.StudentSeminar.StudID == studid && e.StudentSeminar.Seminar.Kurskey == kurskey).FirstOrDefault();

                    if (teilnehmerWorkshop != null)
                    {
                        teilnehmerWorkshop.TStatus = 4;

                        await PruefungsAnmeldung(studid: studid, kurskey, false, seminareinheitForTeilnehmerLast.SemEinheitenID.Value, teilnehmerWorkshop.WorkshopID, null, sachbearbeiter, sendAutoMail);

                        StudiumLZSemEinheit studiumLZSemEinheit = teilnehmerWorkshop.StudiumLZSemEinheits.Where(e => e.WorkshopID == modulLzDetailId && e.SemEinheitenID == semEinheitId).FirstOrDefault();

                        // Logs with the removed unit and the booking's matching unit row, if there
                        // is one.
                        this.teilnehmerNotification.AddTeilnehmerAnmeldungsprozess(modulLZDetailID: modulLzDetailId, seminareinheitForTeilnehmer: seminareinheitForTeilnehmerLast, studiumLZSemEinheit: studiumLZSemEinheit, studiumSem: null, workshoporganisation: null, sachbearbeiter: sachbearbeiter);
                    }
                    else
                    {
                        await PruefungsAnmeldung(studid: studid, kurskey, false, seminareinheitForTeilnehmerLast.SemEinheitenID.Value, null, modulLzDetailId, sachbearbeiter, sendAutoMail);

                        this.teilnehmerNotification.AddTeilnehmerAnmeldungsprozess(modulLZDetailID: modulLzDetailId, seminareinheitForTeilnehmer: seminareinheitForTeilnehmerLast, studiumLZSemEinheit: null, studiumSem: null, workshoporganisation: null, sachbearbeiter: sachbearbeiter);
                    }
                }

                // Reloads the seminar with its StudiumSems to decide the result.
                StudentSeminar? studentSeminarTemp = await context.StudentSeminars.Include("StudiumSems").FirstOrDefaultAsync(e => e.StudID == studid && e.Seminar.Kurskey == kurskey);

                StudiumSem? studiumSemTemp = null;

                if (studentSeminarTemp != null && studentSeminarTemp.StudiumSems.Any() && studiumSem != null)
                {
                    // Looks for another StudiumSem of the same module that is not waived, still
                    // has an ungraded attempt, and is not marked as not appeared.
                    studiumSemTemp = studentSeminarTemp.StudiumSems.Where(e => e.Status != Verzicht.Id && e.StudLZSemModul.StudiumLZModuleVersuches.Any(e => e.Note == null) && e.NotAppeared != true).FirstOrDefault(e => e.StudLZSemModul.ModulLZID == studiumSem.StudLZSemModul.ModulLZID);
                }

                // With no such StudiumSem, including every path where studiumSem was null, the
                // method saves and returns true.
                if (studiumSemTemp == null)
                {
                    await context.SaveChangesAsync();

                    return true;
                }
                // Example: an open StudiumSem with three attempts returns true; with two, it falls
                // through to false without a further save in this method.
                if (studiumSemTemp != null && studiumSemTemp.StudLZSemModul.StudiumLZModuleVersuches.Count() == 3)
                {
                    await context.SaveChangesAsync();

                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Registers the participant of one StudentSeminar again after a missed exam. It reads the
        /// participant's data through the repository, and the StudentSeminar with its StudiumSems
        /// and units through a new context. It then calls PruefungsAnmeldung for the seminar's
        /// first StudiumSem, without a workshop and with the module ID as modulLZDetailID. The
        /// method saves nothing itself; all writes happen in PruefungsAnmeldung's own context.
        /// </summary>
        public async Task DeletePruefungsanmeldungByNotAppeared(int studentSeminarId, string sachbearbeiter)
        {
            using (A1VerwaltungContext a1VerwaltungContext = this.a1VerwaltungContextFactory.CreateDbContext())
            {
                // The projection reads from the repository's Persisted set rather than this
                // context. KlausText is true when any unit of the seminar has that flag.
                var teilnehmer = await this.a1VerwaltungRepository.Persisted.StudentSeminare.Where(e => e.StudentSeminarID == studentSeminarId).Select(e => new 
                {
                    e.StudID,
                    e.Seminar.Kurskey,
                    SeminarID = e.SeminarID,
                    TStatusDate = e.TStatusDate,
                    e.ErsterTerminAm,
                    TStatus = e.TStatus,
                    Sachbearbeiter = e.Sachbearbeiter,
                    KlausText = e.StudiumLZSemEinheits.Any(e => e.KlausText == true),
                }).FirstOrDefaultAsync();

                // Loads StudiumSems and StudiumLZSemEinheits together with the seminar, whose
                // StudID is passed on below.
                StudentSeminar? studentSeminar = await a1VerwaltungContext.StudentSeminars.Include("StudiumLZSemEinheits").Include(e => e.StudiumSems).Include(e => e.StudiumLZSemEinheits).FirstOrDefaultAsync(e => e.StudentSeminarID == studentSeminarId);

                if (teilnehmer != null && studentSeminar != null)
                {
                    // Takes the seminar's first StudiumSem; no ordering is applied.
                    StudiumSem? studiumSem = await a1VerwaltungContext.StudiumSems.FirstOrDefaultAsync(e => e.StudentSeminarID == studentSeminarId);

                    if (teilnehmer.KlausText == true && studiumSem != null)
                    {
                        // The unit ID comes from the oldest attempt, because OrderByDescending
                        // followed by LastOrDefault returns the smallest IDVersuch. Example:
                        // attempts 3 and 8 order as 8, 3, so attempt 3 is used, then its
                        // StudentSeminar's first unit. The StudiumSem's ModulLZID is passed as
                        // modulLZDetailID.
                        await PruefungsAnmeldung(studentSeminar.StudID, teilnehmer.Kurskey, false, studiumSem.StudLZSemModul.StudiumLZModuleVersuches.OrderByDescending(e => e.IDVersuch).LastOrDefault().StudentSeminar.StudiumLZSemEinheits.First().SemEinheitenID.Value, null, studiumSem.StudLZSemModul.ModulLZID, sachbearbeiter);
                    }
                    else if (studiumSem != null)
                    {
                        // Makes the same call as the KlausText branch, taken when the flag is
                        // false.
                        await PruefungsAnmeldung(studentSeminar.StudID, teilnehmer.Kurskey, false, studiumSem.StudLZSemModul.StudiumLZModuleVersuches.OrderByDescending(e => e.IDVersuch).LastOrDefault().StudentSeminar.StudiumLZSemEinheits.First().SemEinheitenID.Value, null, studiumSem.StudLZSemModul.ModulLZID, sachbearbeiter);
                    }
                }
            }
        }
    }
}
