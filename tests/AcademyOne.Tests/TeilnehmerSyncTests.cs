/*
 * Tests for one participant's study plan, synchronisation with course rules and templates, final
 * documents, attendance lists, event booking, online test scoring and payment checks. Each test
 * builds a TeilnehmerDb seeded with participant S in course K of programme "SG". A callback can
 * add rows, and an optional setting override can follow it. The tests drive the services from tn.S
 * and read results back through tn.Read or new contexts. The NSurvey database is a separate
 * factory from the administration database.
 */
using lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Lernblitz;
using lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Teilnehmer;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Webtest;
using lorvirex.AcademyOne.Models.Core.Verwaltung;
using lorvirex.AcademyOne.NSurvey.Model;
using Microsoft.EntityFrameworkCore;

namespace AcademyOne.Tests;

/// <summary>Study plan, synchronisation, attendance, event booking, online tests and payments of one participant (see TeilnehmerDb).</summary>
public class TeilnehmerSyncTests
{
    const int S = TeilnehmerDb.Studid;
    const string K = TeilnehmerDb.Kurs;

    /// <summary>
    /// Builds a new synchronizer on every call, so tests that call it twice use separate instances
    /// over the same databases.
    /// </summary>
    static TeilnehmerSynchronizer Synchronizer(TeilnehmerDb tn) => new(tn.S.Repository, tn.S.Verwaltung, tn.S.Dokumente, tn.S.Protokoll);

    [Fact]
    public async Task J74_Studienverlauf_puts_module_seminars_into_the_plan_of_a_module_course_and_saves_addresses()
    {
        Guid modul = Guid.NewGuid(), skript = Guid.NewGuid();
        var tn = new TeilnehmerDb(c =>
        {
            // The seeded course is already tracked in the callback's context, so changing it
            // through Local alters the row that gets saved.
            c.Kurs.Local.Single().UseModules = true;
            c.Lehrforms.Add(new Lehrform { LehrformID = "b", Lehrform1 = "Buch" });
            c.Moduls.Add(new Modul { IDModul = modul, ModulName = "M" });
            c.TemplateStudiengangModules.Add(new TemplateStudiengangModule { STUDGANGKEY = "SG", ModulID = modul, ModulTypId = 1 });
            c.ModulLehreinheitTemplates.Add(new ModulLehreinheitTemplate { IDModulLehreinheit = skript, LehrformID = "b", Bezeichnung = "Skript", Aktuell = true });
            c.StudiumLHModuls.Add(new StudiumLHModul { STUDID = S, KURSKEY = K, ModulID = modul, ModulLehreinheitTemplateID = skript, Versanddatum = new DateTime(2026, 2, 1) });
            c.Seminars.Add(new lorvirex.AcademyOne.Models.Core.Verwaltung.Seminar { SemID = 1, SeminarTitel = "Praxistag" });
            c.ModulSeminares.Add(new ModulSeminare { ModulID = modul, TemplateSeminarID = 1 });
            c.StudiumSems.Add(new StudiumSem { STUDID = S, KURSKEY = K, SeminarTemplateID = 1 });
            c.Adresses.Add(new Adresse { AID = 40 });
            c.Kurs.Add(new Kur { KURSKEY = "K2", STUDGANGKEY = "SG" });
        });
        var verlauf = new TeilnehmerStudienverlauf(tn.S.Verwaltung);

        var plan = await verlauf.Studienverlauf(S, K);
        var modulItem = Assert.Single(plan.Modulplan);
        // The plan item takes its name from the teaching-unit template and its teaching form from
        // the "b" lookup row.
        Assert.Equal(("Skript", "Buch"), (modulItem.LHBezeichnung, modulItem.Lehrform));
        Assert.Equal("Praxistag", Assert.Single(plan.Studiengangplan).LHBezeichnung);

        modulItem.Adr_AID = 40;
        Assert.True(await verlauf.SaveStudienverlauf(plan.Modulplan));
        // Saving the plan writes the chosen address 40 onto the stored letter row.
        Assert.Equal(40, tn.Read(c => c.StudiumLHModuls.Single().Adresse));

        var fremd = await verlauf.Studienverlauf(S, "K2");
        // The participant is not enrolled in K2, so the plan comes back empty with no surname
        // rather than null.
        Assert.Equal((null, 0, 0), (fremd.TeilnehmerNachname, fremd.Studiengangplan.Count, fremd.Modulplan.Count));
    }

    [Fact]
    public async Task J75_SynchronizeStudiumLHWithKursrichtlinieLHAsync_adds_missing_reschedules_and_drops_unsent_letters()
    {
        DateTime d1 = new(2026, 2, 1), d2 = new(2026, 3, 1);
        var tn = new TeilnehmerDb(c =>
        {
            // Letters 1 and 2 are current and have target dates d1 and d2, while letters 3 and 4
            // are no longer current.
            c.LHs.AddRange(new LH { LHID = 1, templ_LHID = 101, Aktuell = true }, new LH { LHID = 2, templ_LHID = 102, Aktuell = true },
                new LH { LHID = 3, templ_LHID = 103, Aktuell = false }, new LH { LHID = 4, templ_LHID = 104, Aktuell = false });
            c.KursrichtlinieLHs.AddRange(new KursrichtlinieLH { KRLHID = 1, KURSKEY = K, LHID = 1, regVersanddatum = d1 }, new KursrichtlinieLH { KRLHID = 2, KURSKEY = K, LHID = 2, regVersanddatum = d2 },
                new KursrichtlinieLH { KRLHID = 3, KURSKEY = K, LHID = 3 }, new KursrichtlinieLH { KRLHID = 4, KURSKEY = K, LHID = 4 });
            c.Adresses.Add(new Adresse { AID = 40 });
            // The participant holds letter 2 dated d1, an unsent letter 3 with address 40 marked
            // online, and letter 4 that was already sent.
            c.StudiumLHs.AddRange(new StudiumLH { STUDID = S, KURSKEY = K, KRLHID = 2, Versanddatum = d1 },
                new StudiumLH { STUDID = S, KURSKEY = K, KRLHID = 3, Versanddatum = d1, Adresse = 40, online = true },
                new StudiumLH { STUDID = S, KURSKEY = K, KRLHID = 4, Versanddatum = d1, verschicktDat = d1 });
        });
        var synchronizer = Synchronizer(tn);
        Assert.False(await synchronizer.CheckKursrichtlinieLHSynchronizeStatusAsync(S, K));

        var result = await synchronizer.SynchronizeStudiumLHWithKursrichtlinieLHAsync(S, K, "Sachbearbeiter");

        Assert.True(result.Success, result.Exception?.ToString());
        // After the sync, letter 1 has been added and letter 2 has moved to d2. The unsent,
        // non-current letter 3 is gone, while the sent letter 4 is kept. The new letter 1 is
        // expected with address 40 and online set.
        Assert.Equal([(1, d1, 40, true), (2, d2, (int?)null, false), (4, d1, null, false)],
            tn.Read(c => c.StudiumLHs.OrderBy(l => l.KRLHID).AsEnumerable().Select(l => (l.KRLHID, l.Versanddatum.Value, l.Adresse, l.online ?? false)).ToList()));
    }

    [Fact]
    public async Task J75_CheckKursrichtlinieSeminarSynchronizeStatusAsync_compares_the_current_plan_seminars()
    {
        var tn = new TeilnehmerDb(c =>
        {
            c.KursrichtlinieSems.AddRange(new KursrichtlinieSem { KRSEMID = 1, KURSKEY = K, Aktuell = true }, new KursrichtlinieSem { KRSEMID = 2, KURSKEY = K, Aktuell = false });
            c.StudiumSems.Add(new StudiumSem { STUDID = S, KURSKEY = K, KRSEMID = 1 });
        });
        // The participant holds exactly the current seminar, so the status is in sync.
        Assert.True(await Synchronizer(tn).CheckKursrichtlinieSeminarSynchronizeStatusAsync(S, K));
        Db.Save(tn.S.Verwaltung, c => c.StudiumSems.Add(new StudiumSem { STUDID = S, KURSKEY = K, KRSEMID = 2 }));
        // An extra row for the non-current seminar 2 makes the check fail.
        Assert.False(await Synchronizer(tn).CheckKursrichtlinieSeminarSynchronizeStatusAsync(S, K));
    }

    [Fact]
    public async Task J76_SynchronizeModuleWithTemplate_adds_the_missing_standard_modules_once_and_a_versioned_one_in_its_version()
    {
        Guid vorhanden = Guid.NewGuid(), fehlt = Guid.NewGuid(), wahl = Guid.NewGuid(), stamm = Guid.NewGuid(), version = Guid.NewGuid();
        var tn = new TeilnehmerDb(c =>
        {
            c.Moduls.AddRange(new Modul { IDModul = vorhanden, ModulName = "A" }, new Modul { IDModul = fehlt, ModulName = "B" }, new Modul { IDModul = wahl, ModulName = "C" },
                new Modul { IDModul = stamm, ModulName = "D" }, new Modul { IDModul = version, ModulName = "D 2" });
            c.ModulVersions.Add(new ModulVersion { StammModulId = stamm, VersionModulId = version, Version = 2 });
            // The template has a module already held, a missing one with a practice report, one of
            // type 3 that is not expected to be added, and a base module mapped to version 2.
            c.TemplateStudiengangModules.AddRange(new TemplateStudiengangModule { STUDGANGKEY = "SG", ModulID = vorhanden, ModulTypId = 1 },
                new TemplateStudiengangModule { STUDGANGKEY = "SG", ModulID = fehlt, ModulTypId = 1, Praxisbericht = true },
                new TemplateStudiengangModule { STUDGANGKEY = "SG", ModulID = wahl, ModulTypId = 3 },
                new TemplateStudiengangModule { STUDGANGKEY = "SG", ModulID = stamm, VersionModulId = version, ModulTypId = 1 });
            c.TeilnehmerModules.Add(new TeilnehmerModule { STUDID = S, KURSKEY = K, ModulID = vorhanden });
        });

        await Synchronizer(tn).SynchronizeModuleWithTemplate(S, K, new DateTime(2026, 4, 1));
        // The second run must add no duplicate and must keep the first start date of 1 April.
        await Synchronizer(tn).SynchronizeModuleWithTemplate(S, K, new DateTime(2026, 5, 1));

        var neu = tn.Read(c => c.TeilnehmerModules.Where(m => m.ModulID != vorhanden).OrderBy(m => m.Modul.ModulName).AsEnumerable()
            .Select(m => (m.ModulID, m.StartDatum.Value, m.HasPraxisbericht.Value)).ToList());
        // Sorted by module name, "B" comes before "D 2". The versioned module is stored under its
        // version id, and the practice report flag comes from the template.
        Assert.Equal([(fehlt, new DateTime(2026, 4, 1), true), (version, new DateTime(2026, 4, 1), false)], neu);
    }

    [Fact]
    public async Task J77_SynchronizeByStudid_loads_the_participant_and_saves()
    {
        var tn = new TeilnehmerDb();
        var result = await Synchronizer(tn).SynchronizeByStudid(S, K, "Sachbearbeiter");
        Assert.True(result.Success, result.Exception?.ToString());
        Assert.Equal((S, K), (result.Studid, result.KursKey));
    }

    [Fact]
    public async Task J78_SynchronizeTeilnehmerAbschlussdokumenteAsync_follows_the_programme_documents()
    {
        var tn = new TeilnehmerDb(c =>
        {
            // The programme now requires a Zeugnis.
            c.TemplateStudiengangs.Local.Single().Zeugnis = true;
            // Of the two existing documents, "Diplom" is unprinted, while "Lizenz" has a print
            // date.
            c.StudentKursAbschlussDokumentes.AddRange(new StudentKursAbschlussDokumente { STUDID = S, KURSKEY = K, Herkunft = 1, Typ = 6, Name = "Diplom" },
                new StudentKursAbschlussDokumente { STUDID = S, KURSKEY = K, Herkunft = 1, Typ = 2, Name = "Lizenz", Druckdatum = new DateTime(2026, 1, 1) });
        });

        var result = await Synchronizer(tn).SynchronizeTeilnehmerAbschlussdokumenteAsync([], S, K, false, true, null);

        Assert.True(result.Success, result.Exception?.ToString());
        // Afterwards the unprinted "Diplom" is gone and the printed "Lizenz" is kept. A "Zeugnis"
        // has been added, together with one note row.
        Assert.Equal(["Lizenz", "Zeugnis"], tn.Read(c => c.StudentKursAbschlussDokumentes.OrderBy(d => d.Name).Select(d => d.Name).ToList()));
        Assert.Equal(1, tn.Read(c => c.StudentKursNotes.Count()));
    }

    [Fact]
    public async Task J79_GetTeilnehmerTeilnahmeUebersicht_lists_the_booked_participants_by_name()
    {
        var tn = new TeilnehmerDb(c =>
        {
            c.SeminarDozs.Add(new SeminarDoz { SemDozID = 3, Nachname = "Dozentin" });
            c.SeminarEinheits.Add(new SeminarEinheit { SemEinheitID = 10, SeminarTitel = "Praxistag", DozentID = 3, DatumVon = new DateTime(2026, 5, 4) });
            c.People.AddRange(new Person { PID = 1, Nachname = "Zander" }, new Person { PID = 2, Nachname = "Adam" }, new Person { PID = 3, Nachname = "Nur" }, new Person { PID = 4, Nachname = "Gekuendigt" });
            // The seeded student is linked to person 1, so it appears in the list with that
            // surname.
            c.Students.Local.Single().PID = 1;
            for (int studid = 8; studid <= 10; studid++)
            {
                c.Students.Add(new Student { STUDID = studid, PID = studid - 6 });
                // Participant 10 has status "k". Participant 9 is booked for materials only, as
                // the next loop sets.
                c.StudentKurs.Add(new StudentKur { STUDID = studid, KURSKEY = K, StatusID = studid == 10 ? "k" : "a" });
            }
            for (int studid = 7; studid <= 10; studid++)
                c.StudentSeminars.Add(new StudentSeminar { STUDID = studid, KURSKEY = K, SeminarEinheit = 10, NurUnterlagen = studid == 9 });
        });
        var uebersicht = await new TeilnehmerTeilnahmeUebersicht(tn.S.Verwaltung, tn.S.Lernziele, tn.S.Repository).GetTeilnehmerTeilnahmeUebersicht(10);

        // Only the two active, fully booked participants are listed, sorted by surname. The
        // materials-only and the withdrawn participant are left out.
        Assert.Equal(["Adam", "Zander"], uebersicht.TeilnehmerListe.Select(t => t.Nachname));
        Assert.Equal(("Praxistag", "Dozentin", new DateTime(2026, 5, 4)), (uebersicht.SeminarTitel, uebersicht.DozentName, uebersicht.SeminarDatum.Value));
    }

    [Fact]
    public async Task J80_BuchbareTerminAnmeldung_books_a_unit_of_the_course_plan_and_refuses_others()
    {
        var tn = new TeilnehmerDb(c =>
        {
            // Unit 10 belongs to seminar template 1, which is in the course plan. Unit 11 belongs
            // to template 2, which is not. Unit 12 is template 1 with seminar form 5.
            c.SeminarEinheits.AddRange(new SeminarEinheit { SemEinheitID = 10, IDSeminarTemplate = 1, SeminarFormID = 1, SeminarTitel = "Praxistag" },
                new SeminarEinheit { SemEinheitID = 11, IDSeminarTemplate = 2, SeminarFormID = 1, SeminarTitel = "Fremd" },
                new SeminarEinheit { SemEinheitID = 12, IDSeminarTemplate = 1, SeminarFormID = 5, SeminarTitel = "Nachklausur" });
            c.KursrichtlinieSems.Add(new KursrichtlinieSem { KURSKEY = K, Aktuell = true, SeminarTemplateID = 1 });
            c.StudiumSems.Add(new StudiumSem { STUDID = S, KURSKEY = K, SeminarTemplateID = 1 });
            // an event fee, an exam fee, and an exam (LZForm 2) already linked to a unit
            c.Seminars.Add(new Seminar { SemID = 1, Preis = 80 });
            (c.TemplateStudiengangs.Local.Single().Pruefungsgebuehr, c.TemplateStudiengangs.Local.Single().GebuehrPruefung) = (true, 50);
            c.StudentKurs.Local.Single().Vertragbeginn = new DateTime(2024, 10, 1);
            c.StudiumLZs.Add(new StudiumLZ { ID = 40, STUDID = S, Kurskey = K, KRLZ = new KursrichtlinieLZ { KURSKEY = K, LZDetail = new LZDetail { LZ = new LZ { LZForm = 2 } } },
                StudiumLZSemEinheit = new StudiumLZSemEinheit { StudentSeminar = 99 } });
        }, ("UseKostenpflichtigeVeranstaltungen", true));
        var anmeldung = new TeilnehmerVeranstaltungsanmeldung(tn.S.Repository, tn.S.Verwaltung, tn.S.Protokoll, tn.S.Notification);

        Assert.True(await anmeldung.BuchbareTerminAnmeldung(S, K, 10, false, false, false, false, "Sachbearbeiter"));
        // Unit 11's template is not in the course plan, so the booking is refused.
        Assert.False(await anmeldung.BuchbareTerminAnmeldung(S, K, 11, false, false, false, false, "Sachbearbeiter"));

        var gebucht = tn.Read(c => c.StudiumSems.Include(s => s.StudentSeminar).Single());
        // The booking links the plan row to unit 10 and confirms both the plan row and the
        // booking.
        Assert.Equal((10, true, true), (gebucht.StudentSeminar.SeminarEinheit.Value, gebucht.bestaetigt.Value, gebucht.StudentSeminar.bestaetigt.Value));

        Assert.True(await anmeldung.BuchbareTerminAnmeldung(S, K, 12, false, true, false, false, "Sachbearbeiter"));
        // After both bookings there is an event fee of 80 with fee type 0 and an exam fee of 50
        // with fee type 3.
        Assert.Equal([(0, 80m), (3, 50m)], tn.Read(c => c.Zahlungs.OrderBy(z => z.GebuehrArtID).Select(z => new { z.GebuehrArtID, z.BetragSoll }).ToList()).Select(z => (z.GebuehrArtID.Value, z.BetragSoll.Value)));
        // The exam's unit link, seeded as 99, now points to the new booking of unit 12.
        Assert.Equal(tn.Read(c => c.StudentSeminars.Single(s => s.SeminarEinheit == 12).ID), tn.Read(c => c.StudiumLZSemEinheits.Single().StudentSeminar));
    }

    [Theory]
    [InlineData(1, 3)]
    [InlineData(2, 1)]
    [InlineData(3, 2)]
    [InlineData(9, 0)]
    public async Task J81_GetTeilnehmerWebtestScoreAsync_scores_the_answers_by_the_rating_scheme(int schema, int punkte)
    {
        var tn = new TeilnehmerDb();
        // Answers 1, 2, 4 and 6 are the correct ones.
        Db.Save(tn.S.NSurvey, c => c.vts_tbAnswer.AddRange(Enumerable.Range(1, 6).Select(id => new vts_tbAnswer { AnswerId = id, QuestionId = 1, Selected = id is 1 or 2 or 4 or 6 })));
        static WebtestAntwortViewModel A(int id, bool checkedByTn) => new() { AntwortId = id, AntwortChecked = checkedByTn };
        var test = new TeilnehmerWebtestViewModel
        {
            BewertungsSchema = schema,
            // right, right, wrong | wrong, wrong (scheme 3 gives -2, counted as 0) | right
            Fragen = [new WebtestFrageViewModel { Antworten = [A(1, true), A(2, true), A(3, true)] }, new WebtestFrageViewModel { Antworten = [A(4, false), A(5, true)] },
                new WebtestFrageViewModel { Antworten = [A(6, true)] }]
        };

        // Under scheme 3 the questions score 2−1 = 1, then −2 counted as 0, then 1, for 2 in
        // total. The unknown scheme 9 gives 0.
        Assert.Equal(punkte, await new TeilnehmerWebtest(tn.S.Repository, new LernblitzManager(tn.S.Repository), tn.S.Verwaltung, tn.S.NSurvey).GetTeilnehmerWebtestScoreAsync(test));
    }

    [Theory]
    [InlineData(2, 50, true, null)]
    [InlineData(1, 25, false, 2)]
    public async Task J81_SaveTeilnehmerWebtest_stores_the_answers_and_rates_the_module_achievement_in_percent(int angekreuzt, int bewertung, bool bestanden, int? versuch)
    {
        var tn = new TeilnehmerDb(c =>
        {
            c.TemplateStudiengangs.Local.Single().Notenschluessel = 2;
            c.StudiumLZModules.Add(new StudiumLZModule { STUDID = S, KURSKEY = K, ModulLZDetailID = 5 });
        });
        // Two questions are saved, with answers 1 and 2 on question 1 and answers 3 and 4 on
        // question 2.
        Db.Save(tn.S.NSurvey, c => c.vts_tbQuestion.AddRange(Enumerable.Range(1, 2).Select(q => new vts_tbQuestion { QuestionId = q,
            vts_tbAnswer = [new vts_tbAnswer { AnswerId = 2 * q - 1 }, new vts_tbAnswer { AnswerId = 2 * q }] })));
        var test = new TeilnehmerWebtestViewModel
        {
            STUDID = S, KURSKEY = K, ModulLZDetailId = 5,
            Fragen = [new WebtestFrageViewModel { Ranking = 2, Antworten = [new() { AntwortId = 1, AntwortChecked = true }, new() { AntwortId = 2 }] },
                new WebtestFrageViewModel { Ranking = 1, Antworten = [new() { AntwortId = 3, AntwortChecked = angekreuzt == 2 }, new() { AntwortId = 4 }] }]
        };

        var webtest = new TeilnehmerWebtest(tn.S.Repository, new LernblitzManager(tn.S.Repository), tn.S.Verwaltung, tn.S.NSurvey);
        var voterId = await webtest.SaveTeilnehmerWebtest(test);

        using (var c = tn.S.NSurvey.CreateDbContext())
            Assert.Equal(4, c.vts_tbVoterAnswers.Count(a => a.VoterID == voterId));
        using (var c = tn.S.NSurvey.CreateDbContext())
            Assert.Equal(((int?)S, K), (c.vts_tbVoter.Find(voterId).STUDID, c.vts_tbVoter.Find(voterId).KURSKEY));
        var lz = tn.Read(c => c.StudiumLZModules.Include(m => m.StudiumLZModuleVersuches).Single());
        // The expected rating is 50 with two checked answers and 25 with one, under grading key 2.
        // Only the failing run records attempt 2 and creates one attempt row.
        Assert.Equal((voterId, bewertung, bestanden, true, versuch), (lz.VoterID.Value, lz.Bewertung.Value, lz.Bestanden, lz.Teilnahme, lz.Versuch));
        Assert.Equal(versuch, lz.StudiumLZModuleVersuches.SingleOrDefault()?.Versuch);
        var details = await webtest.GetWebtestDetails(voterId, 0); // no achievement of studid 0: the survey side alone
        Assert.Equal(angekreuzt, details.Punkte);
        // The questions are expected ordered by their Ranking, so question 2 with ranking 1 comes
        // before question 1.
        Assert.Equal([2, 1], details.Fragen.Select(f => f.FrageId));

        // A second achievement already rated 40 is added.
        Db.Save(tn.S.Verwaltung, c => c.StudiumLZModules.Add(new StudiumLZModule { STUDID = S, KURSKEY = K, ModulLZDetailID = 6, Bewertung = 40 }));
        test.ModulLZDetailId = 6;
        await webtest.SaveTeilnehmerWebtest(test);
        var bewertet = tn.Read(c => c.StudiumLZModules.Single(m => m.ModulLZDetailID == 6));
        // Saving the test again keeps the existing rating of 40, while the pass flag matches the
        // first run.
        Assert.Equal((40, bestanden), (bewertet.Bewertung.Value, bewertet.Bestanden));
    }

    /// <summary>
    /// Zahlungsverlauf, HasOffenePruefungsgebuehr and the balance part of HasOffenePosten sum decimal columns in SQL,
    /// which the SQLite provider refuses (SQL Server only); the due-date check and the RADatum rule run here.
    /// </summary>
    [Fact]
    public async Task J82_CheckMahndaten_and_HasOffenePosten_flag_overdue_payments_and_a_set_RADatum()
    {
        var tn = new TeilnehmerDb(c =>
        {
            // A set RADatum alone is enough for HasOffenePosten to report open items.
            c.StudentKurs.Local.Single().RADatum = new DateTime(2026, 3, 1);
            // With a threshold of 14 days, payment 1 has been due for exactly 14 days and payment
            // 2 for only 13.
            c.Zahlungs.AddRange(new Zahlung { ZahlungID = 1, STUDID = S, KURSKEY = K, FaelligkeitDat = DateTime.Today.AddDays(-14) },
                new Zahlung { ZahlungID = 2, STUDID = S, KURSKEY = K, ZahlDatSoll = DateTime.Today.AddDays(-13) });
        }, ("TageVerzugZE", 14));
        var zahlungen = new TeilnehmerZahlungsverlauf(tn.S.Verwaltung, tn.S.Repository);

        Assert.True(await zahlungen.HasOffenePosten(S, K));
        Assert.True(await zahlungen.CheckMahndaten(S, K));
        Db.Save(tn.S.Verwaltung, c => c.Zahlungs.Remove(c.Zahlungs.Find(1)));
        // With payment 1 removed, the 13-day-old payment stays under the threshold, so no reminder
        // data is flagged.
        Assert.False(await zahlungen.CheckMahndaten(S, K));
    }
}
