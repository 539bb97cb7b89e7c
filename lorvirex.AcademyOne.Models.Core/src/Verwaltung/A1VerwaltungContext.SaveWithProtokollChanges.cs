/*
 * Saves the context's pending changes and records an audit trail of them per student enrolment,
 * identified by a STUDID and KURSKEY pair. EntityChange.SaveChangesWithProtokollChanges performs
 * the save and calls back once per changed entity. The callback maps the entity's type to an
 * enrolment, a label and a ProtokollArt, then stores old and new values in a local set. Address,
 * student, contact and person changes are instead fanned out to every enrolment they touch. After
 * the save, the collected entries become InstituteProtokoll and StudentProtokolle rows, which a
 * second SaveChanges writes.
 */
using lorvirex.AcademyOne.Models.Core.Enums;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung
{
    public partial class A1VerwaltungContext : DbContext
    {
        /// <summary>
        /// This method is used to save changes with protokoll functionality.
        /// </summary>
        public void SaveWithProtokollChanges()
        {
            // Collects one tuple per audit entry across all callbacks. The set drops exact
            // duplicate tuples, but each tuple carries its own DateTime.Now, so equal records
            // merge only if they share a clock value. The stored rows take their time from the
            // single value set later, not from this field.
            var eintraege = new HashSet<(int STUDID, string KURSKEY, DateTime Zeitpunkt, ProtokollArt Art, string Sachbearbeiter, string OldValue, string NewValue)>();
            // Resolved once before saving, so every entry from this call carries the same
            // Sachbearbeiter.
            var sachbearbeiter = GetUserForProtokollEintrag();
            // we need to have all changes after ef has saved the changes
            EntityChange.SaveChangesWithProtokollChanges(this, change =>
            {
                // the change will be get from the method SaveChangesWithProtokollChanges
                // we need to get all changes
                int STUDID;
                // Every switch branch, including default, assigns all four locals, which keeps
                // them definitely assigned for the checks after the switch.
                string KURSKEY;
                string Bezug;
                ProtokollArt Art;
                // Matches on the entity as it stands after the save, and the first matching case
                // wins. Types with no case fall to default, which yields STUDID 0 and no entry
                // unless an Adresse, Student, Kontaktdaten or Person branch below handles it.
                switch (change.EntryAfterSave.Entity)
                {
                    case StudentKur studentkurs:
                        (STUDID, KURSKEY, Bezug, Art) = (
                            studentkurs.STUDID,
                            studentkurs.KURSKEY,
                            $"Vertrag: {studentkurs.STUDID}-{studentkurs.KURSKEY}",
                            ProtokollArt.Vertragsdaten
                        );
                        break;
                    case StudentKursAbschlussDokumente dokumente:
                        (STUDID, KURSKEY, Bezug, Art) = (
                            dokumente.STUDID,
                            dokumente.KURSKEY,
                            $"Dokument: {dokumente.Name} ({dokumente.StudentKursAbschlussDokumenteId})",
                            ProtokollArt.Pruefung
                        );
                        break;
                    // STUDID is nullable here; null becomes 0, and the STUDID > 0 check then drops
                    // the entry. For example, a StudiumLZ with STUDID null produces nothing.
                    case StudiumLZ studiumLZ:
                        (STUDID, KURSKEY, Bezug, Art) = (
                            studiumLZ.STUDID ?? 0,
                            studiumLZ.Kurskey,
                            $"Lernziel: {GetNameFromPropertyByEntity(change.EntryAfterSave.Entity, "KRLZID", studiumLZ.KRLZID)} ({studiumLZ.ID})",
                            ProtokollArt.Pruefung
                        );
                        break;
                    // The enrolment comes from the parent StudiumLZ navigation, so that reference
                    // must be set when the callback runs, or this dereference throws.
                    case StudiumLZDatum studiumLzDatum:
                        (STUDID, KURSKEY, Bezug, Art) = (
                            studiumLzDatum.StudiumLZ.STUDID ?? 0,
                            studiumLzDatum.StudiumLZ.Kurskey,
                            $"Lernzieldatum: {GetNameFromPropertyByEntity(change.EntryAfterSave.Entity, "StudiumLZID", studiumLzDatum.StudiumLZID)} ({studiumLzDatum.ID})",
                            ProtokollArt.Pruefung
                        );
                        break;
                    case StudiumLZModule studiumLZModule:
                        (STUDID, KURSKEY, Bezug, Art) = (
                            studiumLZModule.STUDID,
                            studiumLZModule.KURSKEY,
                            $"Modullernziel: {GetNameFromPropertyByEntity(change.EntryAfterSave.Entity, "ModulLZDetailID", studiumLZModule.ModulLZDetailID)} ({studiumLZModule.ModulLZDetailID})",
                            ProtokollArt.Pruefung
                        );
                        break;
                    case StudiumLZModuleVersuche studiumLzModuleVersuche:
                        (STUDID, KURSKEY, Bezug, Art) = (
                            studiumLzModuleVersuche.STUDID,
                            studiumLzModuleVersuche.KURSKEY,
                            $"Modullernziel Versuch: {GetNameFromPropertyByEntity(change.EntryAfterSave.Entity, "ModulLZDetailID", studiumLzModuleVersuche.ModulLZDetailID)} ({studiumLzModuleVersuche.ModulLZDetailID})",
                            ProtokollArt.Pruefung
                        );
                        break;
                    case StudiumLH studiumLH:
                        (STUDID, KURSKEY, Bezug, Art) = (
                            studiumLH.STUDID,
                            studiumLH.KURSKEY,
                            $"Lehrheft: {GetNameFromPropertyByEntity(change.EntryAfterSave.Entity, "KRLHID", studiumLH.KRLHID)} ({studiumLH.KRLHID})",
                            ProtokollArt.Lehrheft
                        );
                        break;
                    case StudiumLHModul studiumLhModul:
                        (STUDID, KURSKEY, Bezug, Art) = (
                            studiumLhModul.STUDID,
                            studiumLhModul.KURSKEY,
                            $"Modullehrheft: {GetNameFromPropertyByEntity(change.EntryAfterSave.Entity, "ModulLehreinheitTemplateID", studiumLhModul.ModulLehreinheitTemplateID)} ({studiumLhModul.ModulLehreinheitTemplateID})",
                            ProtokollArt.Lehrheft
                        );
                        break;
                    case StudiumSem studiumSem:
                        (STUDID, KURSKEY, Bezug, Art) = (
                            studiumSem.STUDID ?? 0,
                            studiumSem.KURSKEY,
                            $"Veranstaltungsverlauf: {GetNameFromPropertyByEntity(change.EntryAfterSave.Entity, nameof(studiumSem.SeminarTemplateID), studiumSem.SeminarTemplateID)} ({studiumSem.ID})",
                            ProtokollArt.Seminar
                        );
                        break;
                    case StudentSeminar studentSeminar:
                        (STUDID, KURSKEY, Bezug, Art) = (
                            studentSeminar.STUDID,
                            studentSeminar.KURSKEY,
                            $"Veranstaltungsbuchung: {GetNameFromPropertyByEntity(change.EntryAfterSave.Entity, "SeminarEinheit", studentSeminar.SeminarEinheit)} ({studentSeminar.ID})",
                            ProtokollArt.Seminar
                        );
                        break;
                    case TeilnehmerModule teilnehmerModule:
                        (STUDID, KURSKEY, Bezug, Art) = (
                            teilnehmerModule.STUDID,
                            teilnehmerModule.KURSKEY,
                            $"Teilnehmermodul: {GetNameFromPropertyByEntity(change.EntryAfterSave.Entity, "ModulID", teilnehmerModule.ModulID)} ({teilnehmerModule.TeilnehmerModulID})",
                            ProtokollArt.Pruefung
                        );
                        break;
                    case StudiumDokumente studiumDokumente:
                        // The label prefers the course document reference. The module document is
                        // the fallback, and with neither set the entry gets STUDID 0 and is
                        // dropped later.
                        if (studiumDokumente.KursDokID != null)
                        {
                            (STUDID, KURSKEY, Bezug, Art) = (
                                studiumDokumente.STUDID,
                                studiumDokumente.KURSKEY,
                                $"Dokument: {GetNameFromPropertyByEntity(change.EntryAfterSave.Entity, "KursDokID", studiumDokumente.KursDokID)} ({studiumDokumente.StudiumDokumentID})",
                                ProtokollArt.Lehrheft
                            );
                        }
                        else
                        {
                            var dokument = studiumDokumente;
                            if (dokument.ModulDokID != null)
                            {
                                (STUDID, KURSKEY, Bezug, Art) = (
                                    dokument.STUDID,
                                    dokument.KURSKEY,
                                    $"Dokument: {GetNameFromPropertyByEntity(change.EntryAfterSave.Entity, "ModulDokID", dokument.ModulDokID)} ({dokument.StudiumDokumentID})",
                                    ProtokollArt.Lehrheft
                                );
                            }
                            else
                            {
                                (STUDID, KURSKEY, Bezug, Art) = (
                                    0,
                                    string.Empty,
                                    string.Empty,
                                    ProtokollArt.None
                                );
                            }
                        }
                        break;
                    case Zahlung zahlung:
                        (STUDID, KURSKEY, Bezug, Art) = (
                            zahlung.STUDID,
                            zahlung.KURSKEY,
                            $"Zahlung: {zahlung.ZahlungID}",
                            ProtokollArt.Zahlung
                        );
                        break;
                    // Takes the enrolment from the parent Zahlung navigation, so that reference
                    // must be set, as for ZahlungRL below.
                    case TeilZahlungen teilZahlung:
                        (STUDID, KURSKEY, Bezug, Art) = (
                            teilZahlung.Zahlungs.STUDID,
                            teilZahlung.Zahlungs.KURSKEY,
                            $"Teilzahlung: {teilZahlung.ZahlungsID}",
                            ProtokollArt.Zahlung
                        );
                        break;
                    case ZahlungRL rl:
                        (STUDID, KURSKEY, Bezug, Art) = (
                            rl.Zahlung.STUDID,
                            rl.Zahlung.KURSKEY,
                            $"Rücklastschrift: {rl.ZahlungID}",
                            ProtokollArt.Zahlung
                        );
                        break;
                    case StudentKursGebuehr gebuehr:
                        (STUDID, KURSKEY, Bezug, Art) = (
                            gebuehr.STUDID,
                            gebuehr.Kurskey,
                            $"Gebühr: {gebuehr.ID}",
                            ProtokollArt.Vertragsdaten
                        );
                        break;
                    case StudentKursNote note:
                        (STUDID, KURSKEY, Bezug, Art) = (
                            note.STUDID,
                            note.KURSKEY,
                            $"Note: {note.STUDID}-{note.KURSKEY}",
                            ProtokollArt.Pruefung
                        );
                        break;
                    // A bank connection has no enrolment key of its own, so one is found through
                    // the StudentKurs rows whose aktBank points to it. The two queries run
                    // separately, each taking its first match. With no match they yield 0 and
                    // null, and the entry is dropped.
                    case Bankverbindung bankverbindung:
                        (STUDID, KURSKEY, Bezug, Art) = (
                            StudentKurs.Where(s => s.aktBank == bankverbindung.BVID).Select(x => x.STUDID).FirstOrDefault(),
                            StudentKurs.Where(s => s.aktBank == bankverbindung.BVID).Select(x => x.KURSKEY).FirstOrDefault(),
                            $"Bankverbindung: {bankverbindung.BVID}",
                            ProtokollArt.Vertragsdaten
                        );
                        break;
                    case TeilnehmerBemerkungen teilnehmerBemerkungen:
                        (STUDID, KURSKEY, Bezug, Art) = (
                            teilnehmerBemerkungen.Studid,
                            teilnehmerBemerkungen.Kurskey,
                            $"Bemerkung: {teilnehmerBemerkungen.IDTeilnehmerBemerkung}",
                            ProtokollArt.Notizen
                        );
                        break;
                    case TeilnehmerDokumente teilnehmerDokumente:
                        (STUDID, KURSKEY, Bezug, Art) = (
                            teilnehmerDokumente.STUDID,
                            teilnehmerDokumente.KURSKEY,
                            $"Teilnehmerdokument: {teilnehmerDokumente.TeilnehmerDokumenteId}",
                            ProtokollArt.Bescheinigung
                        );
                        break;
                    // The fallback values are chosen to fail the STUDID > 0 check, so unmapped
                    // entity types are saved without an audit entry.
                    default:
                        (STUDID, KURSKEY, Bezug, Art) = (0, string.Empty, string.Empty, ProtokollArt.None);
                        break;
                }
                var entity = change.EntryAfterSave.Entity;
                // These four types are checked in this order after the switch and override its
                // result. Each can relate to several enrolments, so one entry is added per
                // enrolment and not per change.
                if (entity is Adresse adresse)
                {
                    // we need to get all students with the adresse
                    var studentKursList = StudentKurs.Where(s => s.STUD.Adresses.Any(x => x.AID == adresse.AID)).Select(x => new { x.STUDID, x.KURSKEY }).ToList();
                    // Old and new values are computed once and shared by every enrolment entry
                    // made from this change.
                    var (oldValue, newValue) = CreateProtokollFromEntityChange(change, $"Adresse: {adresse.AID}");
                    studentKursList.ForEach(tn => eintraege.Add((tn.STUDID, tn.KURSKEY, DateTime.Now, ProtokollArt.ZusatzAnschriften, sachbearbeiter, oldValue, newValue)));
                }
                else if (entity is Student student)
                {
                    // For example, a Student with STUDID 5 enrolled in courses A and B yields two
                    // Stammdaten entries, (5, A) and (5, B), with identical value texts.
                    var studentKursList = StudentKurs.Where(s => s.STUDID == student.STUDID).Select(x => x.KURSKEY).ToList();
                    var (oldValue, newValue) = CreateProtokollFromEntityChange(change, "Stammdaten:");
                    studentKursList.ForEach(kurs => eintraege.Add((student.STUDID, kurs, DateTime.Now, ProtokollArt.Stammdaten, sachbearbeiter, oldValue, newValue)));
                }
                else if (entity is Kontaktdaten kontaktdaten)
                {
                    // Contact data and persons are linked to enrolments through the student's PID,
                    // not through STUDID.
                    var studentKursList = StudentKurs.Where(s => s.STUD.PID == kontaktdaten.PID).Select(x => new { x.STUDID, x.KURSKEY }).ToList();
                    var (oldValue, newValue) = CreateProtokollFromEntityChange(change, "Kontaktdaten:");
                    studentKursList.ForEach(tn => eintraege.Add((tn.STUDID, tn.KURSKEY, DateTime.Now, ProtokollArt.Stammdaten, sachbearbeiter, oldValue, newValue)));
                }
                else if (entity is Person person)
                {
                    var studentKursList = StudentKurs.Where(s => s.STUD.PID == person.PID).Select(x => new { x.STUDID, x.KURSKEY }).ToList();
                    var (oldValue, newValue) = CreateProtokollFromEntityChange(change, "Person:");
                    studentKursList.ForEach(tn => eintraege.Add((tn.STUDID, tn.KURSKEY, DateTime.Now, ProtokollArt.Stammdaten, sachbearbeiter, oldValue, newValue)));
                }
                else
                {
                    // Entries need a positive STUDID and a non-blank KURSKEY. This filters out the
                    // default case, null STUDIDs mapped to 0, and bank connections with no
                    // matching enrolment.
                    if (STUDID > 0 && !string.IsNullOrWhiteSpace(KURSKEY))
                    {
                        // The Bezug label built in the switch is passed in along with the change
                        // when the value texts are built.
                        var (oldValue, newValue) = CreateProtokollFromEntityChange(change, Bezug);
                        eintraege.Add((STUDID, KURSKEY, DateTime.Now, Art, sachbearbeiter, oldValue, newValue));
                    }
                }
                
            });

            // When the save produced no entries, the second SaveChanges is skipped entirely.
            if (eintraege.Count > 0)
            {
                // One timestamp is taken here and used for every row from this call, so all rows
                // of one save share the same Zeitpunkt.
                var time = DateTime.Now;
                // Each collected tuple becomes one InstituteProtokoll row holding the values, the
                // type and the user.
                InstituteProtokoll.UpsertRange(eintraege.Select(x => new InstituteProtokoll()
                {
                    STUDID = x.STUDID,
                    KURSKEY = x.KURSKEY,
                    Zeitpunkt = time,
                    Art = x.Art,
                    Sachbearbeiter = x.Sachbearbeiter,
                    OldValue = x.OldValue,
                    NewValue = x.NewValue
                }));
                // StudentProtokolle rows hold only the enrolment and time. Since every row shares
                // the same time, Distinct, using StudentProtokolle's own equality, is what can
                // reduce them to one per enrolment.
                var upsertRange = eintraege.Select(x => new StudentProtokolle()
                {
                    STUDID = x.STUDID,
                    KURSKEY = x.KURSKEY,
                    Zeitpunkt = time
                }).Distinct().ToList();
                StudentProtokolle.UpsertRange(upsertRange);
                // ToArray takes a snapshot, so detaching entries inside the loop does not change
                // the sequence being enumerated.
                foreach (var entity in ChangeTracker.Entries().ToArray())
                {
                    // Any tracked InstituteProtokoll lacking STUDID or KURSKEY is detached and so
                    // left out of the following SaveChanges. Entries from the Adresse, Student,
                    // Kontaktdaten or Person branches skip the blank-KURSKEY check, so a null
                    // KURSKEY from StudentKurs is caught here.
                    if (entity.Entity is InstituteProtokoll protokoll && (protokoll.STUDID == null || protokoll.KURSKEY == null))
                    {
                        Entry(protokoll).State = EntityState.Detached;
                    }
                }
                // The true argument accepts all changes on success, so the tracked protocol rows
                // are marked unchanged once written.
                SaveChanges(true);
            }
        }
    }

}
