using Microsoft.EntityFrameworkCore;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels;
using lorvirex.AcademyOne.Models.Core.Verwaltung;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Teilnehmer
{
    public partial class TeilnehmerSynchronizer
    {
        /// <summary>
        /// Brings one participant's completion documents for one course in line with the course
        /// program (Herkunft 1) and its modules (Herkunft 2). All additions, date updates and
        /// removals are tracked on one context and written in a single save at the end. Save errors
        /// are returned in the result rather than thrown.
        /// </summary>
        public async Task<TeilnehmerSynchronizationResult> SynchronizeTeilnehmerAbschlussdokumenteAsync(HashSet<Guid> modulIds, int studid, string kurskey, bool synchronizeModule,
            bool synchronizeStudiengang, string sachbearbeiter)
        {
            // This context tracks every Add, every Lernzieldatum change and the final RemoveRange.
            // Nothing reaches the database until the SaveChangesAsync call at the end.
            A1VerwaltungContext a1VerwaltungContext = a1VerwaltungContextFactory.CreateDbContext();

            // All six loads are started before any is awaited so that they can overlap. Their
            // results are read only after WhenAll, so reading .Result does not block.
            var teilnehmerTask = GetBaseTeilnehmerAsync(studid, kurskey);
            var studiengangTask = GetKursStudiengangAbschlussdokumenteAsync(kurskey);
            var teilnehmerAbschluss = GetTeilnehmerAbschlussdokumenteAsync(studid, kurskey);
            var teilnehmerNoten = GetTeilnehmerNoteAsync(studid, kurskey);
            var studiumLzTask = GetTeilnehmerStudiumLzAsync(studid, kurskey);
            var teilnehmerModuleTask = GetTeilnehmerModulAbschlussdokumenteAsync(studid, kurskey);

            // If any load fails, WhenAll throws here, before the try block. Such a failure reaches
            // the caller as an exception instead of being stored in result.Exception.
            await Task.WhenAll(teilnehmerTask, studiengangTask, teilnehmerAbschluss, teilnehmerNoten, studiumLzTask, teilnehmerModuleTask);

            var studiengang  = studiengangTask.Result;
            TeilnehmerViewModel teilnehmer = teilnehmerTask.Result;
            // The participant view model is filled from the parallel loads. Every existence check
            // below runs against this snapshot, not against rows added during this run.
            teilnehmer.StudentNote = teilnehmerNoten.Result;
            teilnehmer.StudiumLz = studiumLzTask.Result;
            teilnehmer.TeilnehmerAbschlussdokumente = teilnehmerAbschluss.Result;
            teilnehmer.TeilnehmerModule = teilnehmerModuleTask.Result;

            TeilnehmerSynchronizationResult result = new()
            {
                Studid = studid,
                KursKey = kurskey
            };

            // Wenn der Teilnehmernote nicht vorhanden, dann muss erst das Verknüpfung mit dem Kurs in StudentKursNote hergestellt werden
            if (teilnehmer.StudentNote == null)
            {
                // This checks the database rather than the snapshot, so an existing link row is
                // never added a second time. The new row is only tracked here and is saved
                // together with the documents.
                if (!a1VerwaltungContext.StudentKursNotes.Any(a => a.STUDID == studid && a.KURSKEY == kurskey))
                {
                    a1VerwaltungContext.StudentKursNotes.Add(new StudentKursNote
                    {
                        STUDID = studid,
                        KURSKEY = kurskey
                    });
                }
                // This gives an empty note so the Print* reads below never hit null. All its print
                // dates are empty, so documents created in this run start unprinted and with
                // Validiert false.
                teilnehmer.StudentNote = new TeilnehmerNoteViewModel();
            }

            // Hier werden sämtliche studiengangsbezogene Dokumenten synchronisiert
            HashSet<StudentKursAbschlussDokumente> deleteAbschlussDokumente = [];

            // Herkunft 1 marks documents derived from the course program. Each program flag maps
            // to a fixed Typ: Zeugnis 8, Diplom 6, Lizenz 2, Zertifikat 4, Abschiedsbrief 12,
            // Abschlussbescheinigung 11.
            if (synchronizeStudiengang)
            {
                // Zeugnis
                if (studiengang.HasZeugnis)
                {
                    // Wenn im vorgegebenen Studiengang+Teilnehmer noch kein Abschlussdokument Zeugnis vorhanden ist, wird es neu angelegt
                    if (!teilnehmer.TeilnehmerAbschlussdokumente.Any(a => a.Herkunft == 1 && a.Typ == 8))
                    {
                        // The stored print date is copied onto the document, and Validiert is true
                        // exactly when that date is present.
                        StudentKursAbschlussDokumente newAbschlussDokumente = new()
                        {
                            Herkunft = 1,
                            Druckdatum = teilnehmer.StudentNote.PrintZeugnis,
                            Name = "Zeugnis",
                            STUDID = teilnehmer.Studid,
                            KURSKEY = teilnehmer.KursKey,
                            Typ = 8,
                            Validiert = teilnehmer.StudentNote.PrintZeugnis.HasValue
                        };
                        // A document is added only when no Herkunft 1 document of this Typ exists
                        // yet. Running the method again therefore creates no duplicate.
                        a1VerwaltungContext.StudentKursAbschlussDokumentes.Add(newAbschlussDokumente);
                    }
                }
                else if (teilnehmer.TeilnehmerAbschlussdokumente.Any(a => a.Herkunft == 1 && a.Typ == 8 && !a.Druckdatum.HasValue))
                {
                    // Wenn vorhanden und die Zeugnis noch nicht gedruckt ist, muss das Zeugnis gelöscht werden
                    StudentKursAbschlussDokumente item = a1VerwaltungContext.StudentKursAbschlussDokumentes
                        .Where(a => a.STUDID == studid && a.KURSKEY == kurskey && a.Herkunft == 1 && a.Typ == 8 && !a.Druckdatum.HasValue)
                        .FirstOrDefault();
                    // Only unprinted documents are removed. A printed Zeugnis stays even when the
                    // program no longer provides one. FirstOrDefault removes at most one matching
                    // row per run.
                    if(item != null)
                    {
                        // Removals are only collected here and are carried out together with the
                        // RemoveRange before saving.
                        deleteAbschlussDokumente.Add(item);
                    }
                }

                // Diplom
                if (studiengang.HasDiplom)
                {
                    // Wenn im vorgegebenen Studiengang+Teilnehmer noch kein Abschlussdokument Diplom vorhanden ist, wird es neu angelegt
                    if (!teilnehmer.TeilnehmerAbschlussdokumente.Any(a => a.Herkunft == 1 && a.Typ == 6))
                    {
                        // Diplom follows the same rule as Zeugnis: Typ 6, with print date and
                        // Validiert taken from PrintDiplom.
                        StudentKursAbschlussDokumente newAbschlussDokumente = new()
                        {
                            Herkunft = 1,
                            Druckdatum = teilnehmer.StudentNote.PrintDiplom,
                            Name = "Diplom",
                            STUDID = teilnehmer.Studid,
                            KURSKEY = teilnehmer.KursKey,
                            Typ = 6,
                            Validiert = teilnehmer.StudentNote.PrintDiplom.HasValue
                        };
                        a1VerwaltungContext.StudentKursAbschlussDokumentes.Add(newAbschlussDokumente);
                    }
                }
                else if (teilnehmer.TeilnehmerAbschlussdokumente.Any(a => a.Herkunft == 1 && a.Typ == 6 && !a.Druckdatum.HasValue))
                {
                    // Wenn vorhanden und das Diplom noch nicht gedruckt ist, muss das Diplom gelöscht werden
                    StudentKursAbschlussDokumente item = a1VerwaltungContext.StudentKursAbschlussDokumentes
                        .Where(a => a.STUDID == studid && a.KURSKEY == kurskey && a.Herkunft == 1 && a.Typ == 6 && !a.Druckdatum.HasValue)
                        .FirstOrDefault();
                    // Only an unprinted Diplom is removed, and at most one per run.
                    if (item != null)
                    {
                        deleteAbschlussDokumente.Add(item);
                    }
                }

                // Lizenz
                if (studiengang.HasLizenz)
                {
                    // Wenn im vorgegebenen Studiengang+Teilnehmer noch kein Abschlussdokument Lizenz vorhanden ist, wird es neu angelegt
                    if (!teilnehmer.TeilnehmerAbschlussdokumente.Any(a => a.Herkunft == 1 && a.Typ == 2))
                    {
                        // Lizenz follows the same rule: Typ 2, with print date and Validiert taken
                        // from PrintLizenz.
                        StudentKursAbschlussDokumente newAbschlussDokumente = new()
                        {
                            Herkunft = 1,
                            Druckdatum = teilnehmer.StudentNote.PrintLizenz,
                            Name = "Lizenz",
                            STUDID = teilnehmer.Studid,
                            KURSKEY = teilnehmer.KursKey,
                            Typ = 2,
                            Validiert = teilnehmer.StudentNote.PrintLizenz.HasValue
                        };
                        a1VerwaltungContext.StudentKursAbschlussDokumentes.Add(newAbschlussDokumente);
                    }
                }
                else if (teilnehmer.TeilnehmerAbschlussdokumente.Any(a => a.Herkunft == 1 && a.Typ == 2 && !a.Druckdatum.HasValue))
                {
                    // Wenn vorhanden und die Lizenz noch nicht gedruckt ist, muss die Lizenz gelöscht werden
                    StudentKursAbschlussDokumente item = a1VerwaltungContext.StudentKursAbschlussDokumentes
                        .Where(a => a.STUDID == studid && a.KURSKEY == kurskey && a.Herkunft == 1 && a.Typ == 2 && !a.Druckdatum.HasValue)
                        .FirstOrDefault();
                    // Only an unprinted Lizenz is removed, and at most one per run.
                    if (item != null)
                    {
                        deleteAbschlussDokumente.Add(item);
                    }
                }

                // Zertifikat
                if (studiengang.HasZertifikat)
                {
                    // Wenn im vorgegebenen Studiengang+Teilnehmer noch kein Abschlussdokument Zertifikat vorhanden ist, wird es neu angelegt
                    if (!teilnehmer.TeilnehmerAbschlussdokumente.Any(a => a.Herkunft == 1 && a.Typ == 4))
                    {
                        // Zertifikat follows the same rule: Typ 4, with print date and Validiert
                        // taken from PrintZertifikat.
                        StudentKursAbschlussDokumente newAbschlussDokumente = new()
                        {
                            Herkunft = 1,
                            Druckdatum = teilnehmer.StudentNote.PrintZertifikat,
                            Name = "Zertifikat",
                            STUDID = teilnehmer.Studid,
                            KURSKEY = teilnehmer.KursKey,
                            Typ = 4,
                            Validiert = teilnehmer.StudentNote.PrintZertifikat.HasValue
                        };
                        a1VerwaltungContext.StudentKursAbschlussDokumentes.Add(newAbschlussDokumente);
                    }
                }
                else if (teilnehmer.TeilnehmerAbschlussdokumente.Any(a => a.Herkunft == 1 && a.Typ == 4 && !a.Druckdatum.HasValue))
                {
                    // Wenn vorhanden und das Zertifikat noch nicht gedruckt ist, muss das Zertifikat gelöscht werden
                    StudentKursAbschlussDokumente item = a1VerwaltungContext.StudentKursAbschlussDokumentes
                        .Where(a => a.STUDID == studid && a.KURSKEY == kurskey && a.Herkunft == 1 && a.Typ == 4 && !a.Druckdatum.HasValue)
                        .FirstOrDefault();
                    // Only an unprinted Zertifikat is removed, and at most one per run.
                    if (item != null)
                    {
                        deleteAbschlussDokumente.Add(item);
                    }
                }

                // Abschiedsbrief
                if (studiengang.HasAbschiedsbrief)
                {
                    // Wenn im vorgegebenen Studiengang+Teilnehmer noch kein Abschlussdokument Abschiedsbrief vorhanden ist, wird es neu angelegt
                    if (!teilnehmer.TeilnehmerAbschlussdokumente.Any(a => a.Herkunft == 1 && a.Typ == 12))
                    {
                        // Abschiedsbrief follows the same rule: Typ 12, with print date and
                        // Validiert taken from PrintAbschiedsbrief.
                        StudentKursAbschlussDokumente newAbschlussDokumente = new()
                        {
                            Herkunft = 1,
                            Druckdatum = teilnehmer.StudentNote.PrintAbschiedsbrief,
                            Name = "Abschiedsbrief",
                            STUDID = teilnehmer.Studid,
                            KURSKEY = teilnehmer.KursKey,
                            Typ = 12,
                            Validiert = teilnehmer.StudentNote.PrintAbschiedsbrief.HasValue
                        };
                        a1VerwaltungContext.StudentKursAbschlussDokumentes.Add(newAbschlussDokumente);
                    }
                }
                else if (teilnehmer.TeilnehmerAbschlussdokumente.Any(a => a.Herkunft == 1 && a.Typ == 12 && !a.Druckdatum.HasValue))
                {
                    // Wenn vorhanden und der Abschiedsbrief noch nicht gedruckt ist, muss der Abschiedsbrief gelöscht werden
                    StudentKursAbschlussDokumente item = a1VerwaltungContext.StudentKursAbschlussDokumentes
                        .Where(a => a.STUDID == studid && a.KURSKEY == kurskey && a.Herkunft == 1 && a.Typ == 12 && !a.Druckdatum.HasValue)
                        .FirstOrDefault();
                    // Only an unprinted Abschiedsbrief is removed, and at most one per run.
                    if (item != null)
                    {
                        deleteAbschlussDokumente.Add(item);
                    }
                }

                // Abschlussbescheinigung
                if (studiengang.HasAbschlussbescheinigung)
                {
                    // Wenn im vorgegebenen Studiengang+Teilnehmer noch kein Abschlussdokument Abschlussbescheinigung vorhanden ist, wird es neu angelegt
                    if (!teilnehmer.TeilnehmerAbschlussdokumente.Any(a => a.Herkunft == 1 && a.Typ == 11))
                    {
                        // Abschlussbescheinigung is stored as Typ 11, with print date and
                        // Validiert taken from PrintAbschluss.
                        StudentKursAbschlussDokumente newAbschlussDokumente = new()
                        {
                            Herkunft = 1,
                            Druckdatum = teilnehmer.StudentNote.PrintAbschluss,
                            Name = "Abschlussbescheinigung",
                            STUDID = teilnehmer.Studid,
                            KURSKEY = teilnehmer.KursKey,
                            Typ = 11,
                            Validiert = teilnehmer.StudentNote.PrintAbschluss.HasValue
                        };
                        a1VerwaltungContext.StudentKursAbschlussDokumentes.Add(newAbschlussDokumente);
                    }
                }
                else if (teilnehmer.TeilnehmerAbschlussdokumente.Any(a => a.Herkunft == 1 && a.Typ == 11 && !a.Druckdatum.HasValue))
                {
                    // Wenn vorhanden und die Abschlussbescheinigung noch nicht gedruckt ist, muss die Abschlussbescheinigung gelöscht werden
                    StudentKursAbschlussDokumente item = a1VerwaltungContext.StudentKursAbschlussDokumentes
                        .Where(a => a.STUDID == studid && a.KURSKEY == kurskey && a.Herkunft == 1 && a.Typ == 11 && !a.Druckdatum.HasValue)
                        .FirstOrDefault();
                    // Only an unprinted Abschlussbescheinigung is removed, and at most one per
                    // run.
                    if (item != null)
                    {
                        deleteAbschlussDokumente.Add(item);
                    }
                }

                // Lernzielnachweise
                List<StudiumLzViewModel> lizenzen = teilnehmer.StudiumLz.Where(s => s.LernzielformId.GetValueOrDefault() == 5).ToList();
                // Learning goals with LernzielformId 5 become Typ 1 documents, matched per
                // StudiumLzId. A null form id counts as 0 and matches neither this list nor the
                // one for form 3.
                lizenzen.ForEach(l =>
                {
                    // The match includes StudiumLzId, so each learning goal gets its own document.
                    // Validiert always starts false, even when a print date is copied.
                    if (!teilnehmer.TeilnehmerAbschlussdokumente.Any(a => a.Herkunft == 1 && a.StudiumLzId == l.StudiumLzId && a.Typ == 1))
                    {
                        StudentKursAbschlussDokumente newZertifikat = new()
                        {
                            Herkunft = 1,
                            Druckdatum = l.PrintDatum,
                            Name = l.Bezeichnung,
                            STUDID = teilnehmer.Studid,
                            KURSKEY = teilnehmer.KursKey,
                            Typ = 1,
                            Bestanden = l.Bestanden,
                            StudiumLzId = l.StudiumLzId,
                            Lernzieldatum = l.LzDatum,
                            Validiert = false
                        };
                        // The document keeps the learning goal's pass state and date so that it
                        // can be printed without another lookup.
                        a1VerwaltungContext.StudentKursAbschlussDokumentes.Add(newZertifikat);
                    }
                });

                // Lernzielzertifikate
                List<StudiumLzViewModel> zertifikat = teilnehmer.StudiumLz.Where(s => s.LernzielformId.GetValueOrDefault() == 3).ToList();
                // Learning goals with LernzielformId 3 become Typ 3 documents, again one per
                // StudiumLzId.
                zertifikat.ForEach(l =>
                {
                    // Only Herkunft 1 is checked, so a module document of Typ 3 (Herkunft 2) with
                    // the same StudiumLzId does not block creation.
                    if (!teilnehmer.TeilnehmerAbschlussdokumente.Any(a => a.Herkunft == 1 && a.StudiumLzId == l.StudiumLzId && a.Typ == 3))
                    {
                        StudentKursAbschlussDokumente newZertifikat = new()
                        {
                            Herkunft = 1,
                            Druckdatum = l.PrintDatum,
                            Name = l.Bezeichnung,
                            STUDID = teilnehmer.Studid,
                            KURSKEY = teilnehmer.KursKey,
                            Typ = 3,
                            Bestanden = l.Bestanden,
                            StudiumLzId = l.StudiumLzId,
                            Lernzieldatum = l.LzDatum,
                            Validiert = false

                        };
                        // The document is tracked here and is saved together with all other
                        // changes.
                        a1VerwaltungContext.StudentKursAbschlussDokumentes.Add(newZertifikat);
                    }
                });

                // Alle die Lernzielnachweisen/Zertifikaten die vorhanden aber nicht gedruckt sind, aber im Lernziel nicht vorhanden sind, muss es gelöscht werden
                HashSet<int> lizenzenIds = new(zertifikat.Select(a => a.StudiumLzId));
                // The two sets are merged on the next line, so it does not matter which list feeds
                // which set. A Typ 1 or Typ 3 document is kept if its StudiumLzId appears in
                // either list.
                HashSet<int> zertifikateIds = new(lizenzen.Select(a => a.StudiumLzId));
                // Example: form-5 goals {10, 11} and form-3 goals {12} give {10, 11, 12}. An
                // unprinted document for goal 13 would be removed.
                HashSet<int> studLizenzenZertifikate = new(lizenzenIds.Concat(zertifikateIds));

                // This removes every unprinted Herkunft 1 document of Typ 1 or 3 whose learning
                // goal is no longer in the current list. Printed ones always stay.
                a1VerwaltungContext.StudentKursAbschlussDokumentes.Where(a => a.STUDID == studid && a.KURSKEY == kurskey && a.Herkunft == 1 &&
                    (a.Typ == 1 || a.Typ == 3) && !a.Druckdatum.HasValue && !studLizenzenZertifikate.Contains(a.StudiumLzId.Value)).ToList()
                    .ForEach(x => deleteAbschlussDokumente.Add(x));
            } // End of if

            // Hier werden sämtliche modulbezogene Dokumenten synchronisiert
            if (synchronizeModule)
            {
                // Recognised (Anerkannt) modules get no documents. A null modulIds processes all
                // modules; otherwise only the listed ones are processed.
                teilnehmer.TeilnehmerModule.Where(tm => tm.Anerkannt == false && (modulIds == null || modulIds.Contains(tm.ModulId))).ToList()
                .ForEach(
                    teilnehmerModul =>
                    {
                        // Zertifikat
                        List<ModulAbschlussdokumente> abschlussdokumentZertifikate = teilnehmerModul.ModulAbschlussdokumente.Where(a => a.TypId.GetValueOrDefault() == 3).ToList();
                        // When a module has specific definitions, they take priority over the
                        // module's generic HasZertifikat flag handled in the else branch.
                        if (abschlussdokumentZertifikate.Any())
                        {
                            abschlussdokumentZertifikate.ForEach(
                                abschlussdokumentZertifikat =>
                                {
                                    // Wenn im vorgegebenen Studiengang+Teilnehmer+Modul ein Abschlussdokument Zertifikat vorhanden ist
                                    // sowohl mit spezifische ModulAbschlussdokumente.Id als auch 0, dann wird einfach übergegangen, ansonsten neu angelegt
                                    if (!teilnehmer.TeilnehmerAbschlussdokumente.Any(a => a.Herkunft == 2 && a.ModulId == teilnehmerModul.ModulId && a.ModulAbschlussDokumentId == abschlussdokumentZertifikat.IdMad && a.Typ == 3))
                                    {
                                        // No print date is set here, so a new document always
                                        // starts unprinted and not validated.
                                        StudentKursAbschlussDokumente stkad = new()
                                        {
                                            Herkunft = 2,
                                            Name = abschlussdokumentZertifikat.Name,
                                            STUDID = teilnehmer.Studid,
                                            KURSKEY = teilnehmer.KursKey,
                                            Typ = 3, // Zertifikat
                                            Validiert = false,
                                            Modul = teilnehmerModul.ModulId,
                                            ModulAbschlussDokumentId = abschlussdokumentZertifikat.IdMad,
                                            Lernzieldatum = teilnehmerModul.StartDatum
                                        };
                                        a1VerwaltungContext.StudentKursAbschlussDokumentes.Add(stkad);
                                    }
                                    else
                                    {
                                        // Wenn vorhanden muss information für die Lernzieldatum trotzdem schon aktualisiert werden, auch wenn Zertifikat gedruckt wurde
                                        StudentKursAbschlussDokumente stkad = a1VerwaltungContext.StudentKursAbschlussDokumentes
                                            .Where(a => a.STUDID == teilnehmer.Studid && a.KURSKEY == teilnehmer.KursKey && a.Herkunft == 2 && a.Modul == teilnehmerModul.ModulId && a.ModulAbschlussDokumentId == abschlussdokumentZertifikat.IdMad && a.Typ == 3).FirstOrDefault();
                                        // Lernzieldatum follows the module start date even on
                                        // printed documents. The loaded entity is tracked, so this
                                        // assignment is saved at the end.
                                        if (stkad != null)
                                        {
                                            stkad.Lernzieldatum = teilnehmerModul.StartDatum;
                                        }
                                    }

                                    // Wenn es ein Zertifikat geben soll
                                    if (teilnehmer.TeilnehmerAbschlussdokumente.Any(a => a.Herkunft == 2 && a.ModulId == teilnehmerModul.ModulId && !a.ModulAbschlussDokumentId.HasValue &&
                                        a.Typ == 3 && !a.Druckdatum.HasValue))
                                    {
                                        // Wenn es in der Datenbank schon ein Zertifikat mit ModulAbschlussdokumentId = null, dann muss es gelöscht werden.
                                        // Wir hätten ein spezifisches Zertifikat in der Datenbank, das dem Zertifikat sämlichen Module, die nur genau ein Zertifikat aufweisen, gleichst kommen.
                                        StudentKursAbschlussDokumente dok = a1VerwaltungContext.StudentKursAbschlussDokumentes.Where(a => a.STUDID == studid && a.KURSKEY == kurskey && a.Herkunft == 2 && a.Modul == teilnehmerModul.ModulId && a.ModulAbschlussDokumentId.HasValue != true &&
                                            a.Typ == 3 && !a.Druckdatum.HasValue).FirstOrDefault();
                                        // With several definitions this runs once per definition.
                                        // The set and change tracking keep the single generic row
                                        // from being removed twice.
                                        if (dok != null)
                                        {
                                            deleteAbschlussDokumente.Add(dok);
                                        }
                                    }
                                });
                        }
                        else if (teilnehmerModul.HasZertifikat)
                        {
                            // Wenn im vorgegebenen Modul ein Datum für Zertifikat angegeben ist, muss den Zertifikat in der Datenbank entweder aktualisiert (wenn vorhanden)
                            // oder neu angelegt werden (wenn nicht vorhanden)
                            // Der Name des Zertifikat ist der Standard.
                            if (!teilnehmer.TeilnehmerAbschlussdokumente.Any(a => a.Herkunft == 2 && a.ModulId == teilnehmerModul.ModulId && !a.ModulAbschlussDokumentId.HasValue && a.Typ == 3))
                            {
                                // The print date and Validiert come from the module's
                                // PrintZertifikat, in the same way as for program documents.
                                StudentKursAbschlussDokumente newItem = new()
                                {
                                    Herkunft = 2,
                                    Druckdatum = teilnehmerModul.PrintZertifikat,
                                    Name = "Zertifikat",
                                    STUDID = teilnehmer.Studid,
                                    KURSKEY = teilnehmer.KursKey,
                                    Typ = 3,
                                    Validiert = teilnehmerModul.PrintZertifikat.HasValue,
                                    Modul = teilnehmerModul.ModulId,
                                    Lernzieldatum = teilnehmerModul.StartDatum
                                };
                                a1VerwaltungContext.StudentKursAbschlussDokumentes.Add(newItem);
                            }
                            else
                            {
                                // Wenn vorhanden muss information für die Lernzieldatum trotzdem schon aktualisiert werden, auch wenn Zertifikat gedruckt wurde
                                StudentKursAbschlussDokumente item = a1VerwaltungContext.StudentKursAbschlussDokumentes
                                    .Where(a => a.STUDID == teilnehmer.Studid && a.KURSKEY == teilnehmer.KursKey && a.Herkunft == 2 && a.Modul == teilnehmerModul.ModulId && a.ModulAbschlussDokumentId.HasValue != true && a.Typ == 3).FirstOrDefault();
                                // When the generic document already exists, only Lernzieldatum is
                                // refreshed, whether it is printed or not.
                                if (item != null)
                                {
                                    item.Lernzieldatum = teilnehmerModul.StartDatum;
                                }
                            }
                        }
                        else if (teilnehmer.TeilnehmerAbschlussdokumente.Any(a => a.Herkunft == 2 && a.ModulId == teilnehmerModul.ModulId && !a.ModulAbschlussDokumentId.HasValue && a.Typ == 3 && !a.Druckdatum.HasValue))
                        {
                            // Eventuelle vorhande Zertifikat mit ModulAbschlussdokumentId = null entfernen, falls das Zertifikat nicht mehr vorhanden ist
                            // Nicht nur ein so typische fälle, dass sämtliche Module, die jetzt Zertifikat haben, einfach ein einheiliches Zertifikat auch gehabt
                            // hätten. Das muss auch noch gelöscht werden
                            StudentKursAbschlussDokumente dok = a1VerwaltungContext.StudentKursAbschlussDokumentes.Where(a => a.STUDID == studid && a.KURSKEY == kurskey && a.Herkunft == 2 && a.Modul == teilnehmerModul.ModulId && a.ModulAbschlussDokumentId.HasValue != true &&
                                    a.Typ == 3 && !a.Druckdatum.HasValue).FirstOrDefault();
                            // At most one generic document per module and type is removed per run.
                            if (dok != null)
                            {
                                deleteAbschlussDokumente.Add(dok);
                            }
                        }

                        // Lizenz
                        List<ModulAbschlussdokumente> abschlussdokumentLizenzen = teilnehmerModul.ModulAbschlussdokumente.Where(a => a.TypId.GetValueOrDefault() == 1).ToList();
                        if (abschlussdokumentLizenzen.Any())
                        {
                            abschlussdokumentLizenzen.ForEach(
                                abschlussdokumentLizenz =>
                                {
                                    // Wenn im vorgegebenen Studiengang+Teilnehmer+Modul ein Abschlussdokument Lizenz vorhanden ist
                                    // sowohl mit spezifische ModulAbschlussdokumente.Id als auch 0, dann wird einfach übergegangen, ansonsten neu angelegt
                                    if (!teilnehmer.TeilnehmerAbschlussdokumente.Any(a => a.Herkunft == 2 && a.ModulId == teilnehmerModul.ModulId && a.ModulAbschlussDokumentId == abschlussdokumentLizenz.IdMad && a.Typ == 1))
                                    {
                                        StudentKursAbschlussDokumente stkad = new()
                                        {
                                            Herkunft = 2,
                                            Name = abschlussdokumentLizenz.Name,
                                            STUDID = teilnehmer.Studid,
                                            KURSKEY = teilnehmer.KursKey,
                                            Typ = 1, // Lizenz
                                            Validiert = false,
                                            Modul = teilnehmerModul.ModulId,
                                            ModulAbschlussDokumentId = abschlussdokumentLizenz.IdMad,
                                            Lernzieldatum = teilnehmerModul.StartDatum
                                        };
                                        a1VerwaltungContext.StudentKursAbschlussDokumentes.Add(stkad);
                                    }
                                    else
                                    {
                                        // Wenn vorhanden muss information für die Lernzieldatum trotzdem schon aktualisiert werden, auch wenn Lizenz gedruckt wurde
                                        StudentKursAbschlussDokumente stkad = a1VerwaltungContext.StudentKursAbschlussDokumentes
                                            .Where(a => a.STUDID == teilnehmer.Studid && a.KURSKEY == teilnehmer.KursKey && a.Herkunft == 2 && a.Modul == teilnehmerModul.ModulId && a.ModulAbschlussDokumentId == abschlussdokumentLizenz.IdMad && a.Typ == 1).
                                            FirstOrDefault();
                                        // The start date is copied even onto a printed Lizenz.
                                        if (stkad != null)
                                        {
                                            stkad.Lernzieldatum = teilnehmerModul.StartDatum;
                                        }
                                    }

                                    // Wenn es eine Lizenz geben soll
                                    if (teilnehmer.TeilnehmerAbschlussdokumente.Any(a => a.Herkunft == 2 && a.ModulId == teilnehmerModul.ModulId && !a.ModulAbschlussDokumentId.HasValue &&
                                        a.Typ == 1 && !a.Druckdatum.HasValue))
                                    {
                                        // Wenn es in der Datenbank schon eine Lizenz mit ModulAbschlussdokumentId = null, dann muss es gelöscht werden.
                                        // Wir hätten ein spezifische Lizenz in der Datenbank, das der Lizenz sämlichen Module, die nur genau eine Lizenz aufweisen, gleichst kommen.
                                        StudentKursAbschlussDokumente dok = a1VerwaltungContext.StudentKursAbschlussDokumentes.Where(a => a.STUDID == studid && a.KURSKEY == kurskey && a.Herkunft == 2 && a.Modul == teilnehmerModul.ModulId && a.ModulAbschlussDokumentId.HasValue != true &&
                                            a.Typ == 1 && !a.Druckdatum.HasValue).FirstOrDefault();
                                        if (dok != null)
                                        {
                                            deleteAbschlussDokumente.Add(dok);
                                        }
                                    }
                                });
                        }
                        else if (teilnehmerModul.HasLizenz)
                        {
                            // Wenn im vorgegebenen Modul ein Datum für Lizenz angegeben ist, muss den Lizenz in der Datenbank entweder aktualisiert (wenn vorhanden)
                            // oder neu angelegt werden (wenn nicht vorhanden)
                            // Der Name der Lizenz ist der Standard.
                            if (!teilnehmer.TeilnehmerAbschlussdokumente.Any(a => a.Herkunft == 2 && a.ModulId == teilnehmerModul.ModulId && !a.ModulAbschlussDokumentId.HasValue && a.Typ == 1))
                            {
                                // The print date and Validiert come from PrintLizenz.
                                StudentKursAbschlussDokumente newItem = new()
                                {
                                    Herkunft = 2,
                                    Druckdatum = teilnehmerModul.PrintLizenz,
                                    Name = "Lizenz",
                                    STUDID = teilnehmer.Studid,
                                    KURSKEY = teilnehmer.KursKey,
                                    Typ = 1,
                                    Validiert = teilnehmerModul.PrintLizenz.HasValue,
                                    Modul = teilnehmerModul.ModulId,
                                    Lernzieldatum = teilnehmerModul.StartDatum
                                };
                                a1VerwaltungContext.StudentKursAbschlussDokumentes.Add(newItem);
                            }
                            else
                            {
                                // Wenn vorhanden muss information für die Lernzieldatum trotzdem schon aktualisiert werden, auch wenn Lizenz gedruckt wurde
                                StudentKursAbschlussDokumente item = a1VerwaltungContext.StudentKursAbschlussDokumentes
                                    .Where(a => a.STUDID == teilnehmer.Studid && a.KURSKEY == teilnehmer.KursKey && a.Herkunft == 2 && a.Modul == teilnehmerModul.ModulId && a.ModulAbschlussDokumentId.HasValue != true && a.Typ == 1).FirstOrDefault();
                                // The existing generic Lizenz only has its start date refreshed.
                                if (item != null)
                                {
                                    item.Lernzieldatum = teilnehmerModul.StartDatum;
                                }
                            }
                        }
                        else if (teilnehmer.TeilnehmerAbschlussdokumente.Any(a => a.Herkunft == 2 && a.ModulId == teilnehmerModul.ModulId && !a.ModulAbschlussDokumentId.HasValue && a.Typ == 1 && !a.Druckdatum.HasValue))
                        {
                            // Eventuelle vorhande Lizenz mit ModulAbschlussdokumentId = null entfernen, falls die Lizenz nicht mehr vorhanden ist
                            // Nicht nur ein so typische fälle, dass sämtliche Module, die jetzt Lizenz haben, einfach eine einheiliches Lizenz auch gehabt
                            // hätten. Das muss auch noch gelöscht werden
                            StudentKursAbschlussDokumente dok = a1VerwaltungContext.StudentKursAbschlussDokumentes.Where(a => a.STUDID == studid && a.KURSKEY == kurskey && a.Herkunft == 2 && a.Modul == teilnehmerModul.ModulId && a.ModulAbschlussDokumentId.HasValue != true &&
                                    a.Typ == 1 && !a.Druckdatum.HasValue).FirstOrDefault();
                            if (dok != null)
                            {
                                deleteAbschlussDokumente.Add(dok);
                            }
                        }

                        // Zeugnis
                        List<ModulAbschlussdokumente> abschlussdokumentZeugnis = teilnehmerModul.ModulAbschlussdokumente.Where(a => a.TypId.GetValueOrDefault() == 7).ToList();
                        if (abschlussdokumentZeugnis.Any())
                        {
                            abschlussdokumentZeugnis.ForEach(
                                abschlussdokumentZeugnis =>
                                {
                                    // Wenn im vorgegebenen Studiengang+Teilnehmer+Modul ein Abschlussdokument Zeugnis vorhanden ist
                                    // sowohl mit spezifische ModulAbschlussdokumente.Id als auch 0, dann wird einfach übergegangen, ansonsten neu angelegt
                                    if (!teilnehmer.TeilnehmerAbschlussdokumente.Any(a => a.Herkunft == 2 && a.ModulId == teilnehmerModul.ModulId && a.ModulAbschlussDokumentId == abschlussdokumentZeugnis.IdMad && a.Typ == 7))
                                    {
                                        StudentKursAbschlussDokumente stkad = new()
                                        {
                                            Herkunft = 2,
                                            Name = abschlussdokumentZeugnis.Name,
                                            STUDID = teilnehmer.Studid,
                                            KURSKEY = teilnehmer.KursKey,
                                            Typ = 7, // Zeugnis
                                            Validiert = false,
                                            Modul = teilnehmerModul.ModulId,
                                            ModulAbschlussDokumentId = abschlussdokumentZeugnis.IdMad,
                                            Lernzieldatum = teilnehmerModul.StartDatum
                                        };
                                        a1VerwaltungContext.StudentKursAbschlussDokumentes.Add(stkad);
                                    }
                                    else
                                    {
                                        // Wenn vorhanden muss information für die Lernzieldatum trotzdem schon aktualisiert werden, auch wenn Zeugnis gedruckt wurde
                                        StudentKursAbschlussDokumente stkad = a1VerwaltungContext.StudentKursAbschlussDokumentes
                                            .Where(a => a.STUDID == teilnehmer.Studid && a.KURSKEY == teilnehmer.KursKey && a.Herkunft == 2 && a.Modul == teilnehmerModul.ModulId && a.ModulAbschlussDokumentId == abschlussdokumentZeugnis.IdMad && a.Typ == 7).
                                            FirstOrDefault();
                                        // The start date is copied even onto a printed Zeugnis.
                                        if (stkad != null)
                                        {
                                            stkad.Lernzieldatum = teilnehmerModul.StartDatum;
                                        }
                                    }

                                    // Wenn es ein Zeugnis geben soll
                                    if (teilnehmer.TeilnehmerAbschlussdokumente.Any(a => a.Herkunft == 2 && a.ModulId == teilnehmerModul.ModulId && !a.ModulAbschlussDokumentId.HasValue &&
                                        a.Typ == 7 && !a.Druckdatum.HasValue))
                                    {
                                        // Wenn es in der Datenbank schon ein Zeugnis mit ModulAbschlussdokumentId = null, dann muss es gelöscht werden.
                                        // Wir hätten ein spezifische Zeugnis in der Datenbank, das dem Zeugnis sämlichen Module, die nur genau ein Zeugnis aufweisen, gleichst kommen.
                                        StudentKursAbschlussDokumente dok = a1VerwaltungContext.StudentKursAbschlussDokumentes.Where(a => a.STUDID == studid && a.KURSKEY == kurskey && a.Herkunft == 2 && a.Modul == teilnehmerModul.ModulId && a.ModulAbschlussDokumentId.HasValue != true &&
                                            a.Typ == 7 && !a.Druckdatum.HasValue).FirstOrDefault();
                                        if (dok != null)
                                        {
                                            deleteAbschlussDokumente.Add(dok);
                                        }
                                    }
                                });
                        }
                        else if (teilnehmerModul.HasZeugnis)
                        {
                            // Wenn im vorgegebenen Modul ein Datum für Zeugnis angegeben ist, muss den Zeugnis in der Datenbank entweder aktualisiert (wenn vorhanden)
                            // oder neu angelegt werden (wenn nicht vorhanden)
                            // Der Name der Zeugnis ist der Standard.
                            if (!teilnehmer.TeilnehmerAbschlussdokumente.Any(a => a.Herkunft == 2 && a.ModulId == teilnehmerModul.ModulId && !a.ModulAbschlussDokumentId.HasValue && a.Typ == 7))
                            {
                                // The print date and Validiert come from PrintZeugnis.
                                StudentKursAbschlussDokumente newItem = new()
                                {
                                    Herkunft = 2,
                                    Druckdatum = teilnehmerModul.PrintZeugnis,
                                    Name = "Zeugnis",
                                    STUDID = teilnehmer.Studid,
                                    KURSKEY = teilnehmer.KursKey,
                                    Typ = 7,
                                    Validiert = teilnehmerModul.PrintZeugnis.HasValue,
                                    Modul = teilnehmerModul.ModulId,
                                    Lernzieldatum = teilnehmerModul.StartDatum
                                };
                                a1VerwaltungContext.StudentKursAbschlussDokumentes.Add(newItem);
                            }
                            else
                            {
                                // Wenn vorhanden muss information für die Lernzieldatum trotzdem schon aktualisiert werden, auch wenn Zeugnis gedruckt wurde
                                StudentKursAbschlussDokumente item = a1VerwaltungContext.StudentKursAbschlussDokumentes
                                    .Where(a => a.STUDID == teilnehmer.Studid && a.KURSKEY == teilnehmer.KursKey && a.Herkunft == 2 && a.Modul == teilnehmerModul.ModulId && a.ModulAbschlussDokumentId.HasValue != true && a.Typ == 7).
                                    FirstOrDefault();
                                // The existing generic Zeugnis only has its start date refreshed.
                                if (item != null)
                                {
                                    item.Lernzieldatum = teilnehmerModul.StartDatum;
                                }
                            }
                        }
                        else if (teilnehmer.TeilnehmerAbschlussdokumente.Any(a => a.Herkunft == 2 && a.ModulId == teilnehmerModul.ModulId && !a.ModulAbschlussDokumentId.HasValue && a.Typ == 7 && !a.Druckdatum.HasValue))
                        {
                            // Eventuelle vorhande Zeugnis mit ModulAbschlussdokumentId = null entfernen, falls die Zeugnis nicht mehr vorhanden ist
                            // Nicht nur ein so typische fälle, dass sämtliche Module, die jetzt Zeugnis haben, einfach eine einheiliches Zeugnis auch gehabt
                            // hätten. Das muss auch noch gelöscht werden
                            StudentKursAbschlussDokumente dok = a1VerwaltungContext.StudentKursAbschlussDokumentes
                                .Where(a => a.STUDID == studid && a.KURSKEY == kurskey && a.Herkunft == 2 && a.Modul == teilnehmerModul.ModulId && a.ModulAbschlussDokumentId.HasValue != true &&
                                    a.Typ == 7 && !a.Druckdatum.HasValue).FirstOrDefault();
                            if (dok != null)
                            {
                                deleteAbschlussDokumente.Add(dok);
                            }
                        }

                        // Diplom
                        List<ModulAbschlussdokumente> abschlussdokumentDiplom = teilnehmerModul.ModulAbschlussdokumente.Where(a => a.TypId.GetValueOrDefault() == 5).ToList();
                        if (abschlussdokumentDiplom.Any())
                        {
                            abschlussdokumentDiplom.ForEach(
                                abschlussdokumentDiplom =>
                                {
                                    // Wenn im vorgegebenen Studiengang+Teilnehmer+Modul ein Abschlussdokument Diplom vorhanden ist
                                    // sowohl mit spezifische ModulAbschlussdokumente.Id als auch 0, dann wird einfach übergegangen, ansonsten neu angelegt
                                    if (!teilnehmer.TeilnehmerAbschlussdokumente.Any(a => a.Herkunft == 2 && a.ModulId == teilnehmerModul.ModulId && a.ModulAbschlussDokumentId == abschlussdokumentDiplom.IdMad && a.Typ == 5))
                                    {
                                        StudentKursAbschlussDokumente stkad = new()
                                        {
                                            Herkunft = 2,
                                            Name = abschlussdokumentDiplom.Name,
                                            STUDID = teilnehmer.Studid,
                                            KURSKEY = teilnehmer.KursKey,
                                            Typ = 5, // Diplom
                                            Validiert = false,
                                            Modul = teilnehmerModul.ModulId,
                                            ModulAbschlussDokumentId = abschlussdokumentDiplom.IdMad,
                                            Lernzieldatum = teilnehmerModul.StartDatum
                                        };
                                        a1VerwaltungContext.StudentKursAbschlussDokumentes.Add(stkad);
                                    }
                                    else
                                    {
                                        // Wenn vorhanden muss information für die Lernzieldatum trotzdem schon aktualisiert werden, auch wenn Diplom gedruckt wurde 
                                        StudentKursAbschlussDokumente stkad = a1VerwaltungContext.StudentKursAbschlussDokumentes
                                            .Where(a => a.STUDID == teilnehmer.Studid && a.KURSKEY == teilnehmer.KursKey && a.Herkunft == 2 && a.Modul == teilnehmerModul.ModulId && a.ModulAbschlussDokumentId == abschlussdokumentDiplom.IdMad && a.Typ == 5).FirstOrDefault();
                                        // The start date is copied even onto a printed Diplom.
                                        if (stkad != null)
                                        {
                                            stkad.Lernzieldatum = teilnehmerModul.StartDatum;
                                        }
                                    }

                                    // Wenn es ein Diplom geben soll
                                    if (teilnehmer.TeilnehmerAbschlussdokumente.Any(a => a.Herkunft == 2 && a.ModulId == teilnehmerModul.ModulId && !a.ModulAbschlussDokumentId.HasValue &&
                                        a.Typ == 5 && !a.Druckdatum.HasValue))
                                    {
                                        // Wenn es in der Datenbank schon ein Diplom mit ModulAbschlussdokumentId = null, dann muss es gelöscht werden.
                                        // Wir hätten ein spezifische Diplom in der Datenbank, das dem Diplom sämlichen Module, die nur genau ein Diplom aufweisen, gleichst kommen.
                                        StudentKursAbschlussDokumente dok = a1VerwaltungContext.StudentKursAbschlussDokumentes.Where(a => a.STUDID == studid && a.KURSKEY == kurskey && a.Herkunft == 2 && a.Modul == teilnehmerModul.ModulId && a.ModulAbschlussDokumentId.HasValue != true &&
                                            a.Typ == 5 && !a.Druckdatum.HasValue).FirstOrDefault();
                                        if (dok != null)
                                        {
                                            deleteAbschlussDokumente.Add(dok);
                                        }
                                    }

                                });
                        }
                        else if (teilnehmerModul.HasDiplom)
                        {
                            // The generic Diplom is created only when the module has no Diplom
                            // definitions and its flag is set.
                            if (!teilnehmer.TeilnehmerAbschlussdokumente.Any(a => a.Herkunft == 2 && a.ModulId == teilnehmerModul.ModulId && !a.ModulAbschlussDokumentId.HasValue && a.Typ == 5))
                            {
                                // The print date and Validiert come from PrintDiplom.
                                StudentKursAbschlussDokumente newItem = new()
                                {
                                    Herkunft = 2,
                                    Druckdatum = teilnehmerModul.PrintDiplom,
                                    Name = "Diplom",
                                    STUDID = teilnehmer.Studid,
                                    KURSKEY = teilnehmer.KursKey,
                                    Typ = 5,
                                    Validiert = teilnehmerModul.PrintDiplom.HasValue,
                                    Modul = teilnehmerModul.ModulId,
                                    Lernzieldatum = teilnehmerModul.StartDatum
                                };
                                a1VerwaltungContext.StudentKursAbschlussDokumentes.Add(newItem);
                            }
                            else
                            {
                                // Wenn vorhanden muss information für die Lernzieldatum trotzdem schon aktualisiert werden, auch wenn Diplom gedruckt wurde
                                StudentKursAbschlussDokumente item = a1VerwaltungContext.StudentKursAbschlussDokumentes
                                    .Where(a => a.STUDID == teilnehmer.Studid && a.KURSKEY == teilnehmer.KursKey && a.Herkunft == 2 && a.Modul == teilnehmerModul.ModulId && a.ModulAbschlussDokumentId.HasValue != true && a.Typ == 5).
                                    FirstOrDefault();
                                // The existing generic Diplom only has its start date refreshed.
                                if (item != null)
                                {
                                    item.Lernzieldatum = teilnehmerModul.StartDatum;
                                }
                            }
                        }
                        else if (teilnehmer.TeilnehmerAbschlussdokumente.Any(a => a.Herkunft == 2 && a.ModulId == teilnehmerModul.ModulId && !a.ModulAbschlussDokumentId.HasValue && a.Typ == 5 && !a.Druckdatum.HasValue))
                        {
                            // Eventuelle vorhande Diplom mit ModulAbschlussdokumentId = null entfernen, falls die Diplom nicht mehr vorhanden ist
                            // Nicht nur ein so typische fälle, dass sämtliche Module, die jetzt Diplom haben, einfach eine einheiliches Diplom auch gehabt
                            // hätten. Das muss auch noch gelöscht werden
                            StudentKursAbschlussDokumente dok = a1VerwaltungContext.StudentKursAbschlussDokumentes.Where(a => a.STUDID == studid && a.KURSKEY == kurskey && a.Herkunft == 2 && a.Modul == teilnehmerModul.ModulId && a.ModulAbschlussDokumentId.HasValue != true &&
                                    a.Typ == 5 && !a.Druckdatum.HasValue).FirstOrDefault();
                            if (dok != null)
                            {
                                deleteAbschlussDokumente.Add(dok);
                            }
                        }

                        // This collects the IdMad of all four definition types of this module.
                        // Example: definitions 7 and 9 mean that an unprinted specific document
                        // pointing at 12 is removed. Generic documents (null id) are not affected
                        // here.
                        HashSet<int> abschlussIds = new(abschlussdokumentZertifikate.Concat(abschlussdokumentLizenzen).Concat(abschlussdokumentZeugnis).Concat(abschlussdokumentDiplom).Select(a => a.IdMad));
                        // Wenn ein Teilnehmerdokument nichtmehr im Abschlussdokumenttypen vorhanden ist, muss es entfernt werden
                        a1VerwaltungContext.StudentKursAbschlussDokumentes.Where(a => a.STUDID == studid && a.KURSKEY == kurskey && a.Herkunft == 2 && a.ModulAbschlussDokumentId.HasValue && !a.Druckdatum.HasValue && a.Modul == teilnehmerModul.ModulId &&
                            !abschlussIds.Contains(a.ModulAbschlussDokumentId.Value)).ToList()
                            .ForEach(x => deleteAbschlussDokumente.Add(x));
                    });
                // Wenn die Modul gelöscht wurde, muss die studentkursabschlussdokumennt noch gelöscht werden.
                HashSet<Guid> aktuelleModule = teilnehmer.TeilnehmerModule.Where(s => s.Anerkannt == false).Select(a => a.ModulId).ToHashSet();
                // These are the modules that still have Herkunft 2 documents in the loaded
                // snapshot.
                HashSet<Guid> modulGeloescht = teilnehmer.TeilnehmerAbschlussdokumente.Where(s => s.Herkunft == 2 && s.ModulId.HasValue).Select(a => a.ModulId.Value).ToHashSet();
                // Example: documents for modules {A, B, C} with current modules {A, B} leave {C}.
                // Only C's unprinted documents are removed.
                List<Guid> geloeschteModule = modulGeloescht.Except(aktuelleModule).ToList();
                // Printed documents of a removed module stay. An empty list removes nothing.
                a1VerwaltungContext.StudentKursAbschlussDokumentes.Where(a => a.STUDID == studid && a.KURSKEY == kurskey && a.Herkunft == 2 && !a.Druckdatum.HasValue && geloeschteModule.Contains(a.Modul.Value)).ToList()
                    .ForEach(x => deleteAbschlussDokumente.Add(x));
            } // End if

            // Abschließend unter Berücksichtigung der oben gesammelte Abschlussdokumente die Löschung
            try
            {
                // The HashSet holds each tracked entity once, even when several rules picked the
                // same row.
                a1VerwaltungContext.RemoveRange(deleteAbschlussDokumente);
                // The audited save is used only when a protocol context factory exists and a clerk
                // name is given. Otherwise the save runs without an audit log.
                if (a1ProtokollContextFactory != null && !string.IsNullOrWhiteSpace(sachbearbeiter))
                {
                    // The protocol context is created for this save, and the ProtokollTyp.All log
                    // is written under the clerk's name.
                    await a1VerwaltungContext.SaveChangesAsync(a1ProtokollContextFactory.CreateDbContext(), A1VerwaltungContext.ProtokollTyp.All, sachbearbeiter);
                    result.Success = true;
                }
                else
                {
                    // This plain save writes the same changes without an audit entry.
                    await a1VerwaltungContext.SaveChangesAsync();
                    result.Success = true;
                }
            }
            catch (Exception ex)
            {
                // A failed save is reported through the result. The caller must check Success,
                // because nothing is thrown from here.
                result.Exception = ex;
                result.Success = false;
            }
            // The result always carries Studid and KursKey, so the caller can tell which
            // participant it refers to.
            return result;
        }
    } // End of class
} // End of namespace
