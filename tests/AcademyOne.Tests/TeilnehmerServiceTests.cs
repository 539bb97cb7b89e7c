/*
 * Tests TeilnehmerService methods. Each test builds a fresh TeilnehmerDb: an administration
 * database holding one participant (Studid 7 on course K1 of programme SG), optional settings
 * rows, and whatever rows the test's seed callback adds. A test calls the service and then checks
 * either the returned objects or the stored rows, read through TeilnehmerDb.Read or through the
 * NSurvey and Protokoll contexts of Services. Because foreign keys are off, seeds add only the
 * rows a query joins through, and ids are set by hand to link them.
 */
using lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Teilnehmer;
using lorvirex.AcademyOne.DomainLayer.Core.Common;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.NSurvey;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Teilnehmer;
using lorvirex.AcademyOne.Models.Core.Repositories;
using lorvirex.AcademyOne.Models.Core.Verwaltung;
using lorvirex.AcademyOne.NSurvey.Model;
using Seminar = lorvirex.AcademyOne.Models.Core.Verwaltung.Seminar;

namespace AcademyOne.Tests;

/// <summary>
/// An administration database with one participant and the participant services over it, on SQLite files. Foreign keys
/// are off, so a test only adds the rows its query joins through.
/// </summary>
sealed class TeilnehmerDb
{
    /// <summary>
    /// Holds the contexts and repository the services are built from; tests reach the NSurvey and
    /// Protokoll stores through it.
    /// </summary>
    public readonly Services S;
    public const int Studid = 7;
    public const string Kurs = "K1";

    /// <summary>A default institute, the given settings rows, one participant on course K1 of programme SG, and what seed adds.</summary>
    public TeilnehmerDb(Action<A1VerwaltungContext> seed = null, params (string name, object value)[] settings)
    {
        // Foreign keys off, so rows such as StudiumSem may point at templates or seminars that
        // were never added.
        var v = Db.Create<A1VerwaltungContext>(foreignKeys: false);
        Db.Save(v, c =>
        {
            c.Instituts.Add(Db.Institut(2, true));
            // Each setting row stores the value's full CLR type name and its text formatted in the
            // current culture, so one name/value pair yields a typed setting.
            foreach (var (name, value) in settings)
                c.A1Settings.Add(new A1Setting { SettingName = name, SettingDataType = value.GetType().FullName, SettingValue = Convert.ToString(value, System.Globalization.CultureInfo.CurrentCulture) });
            // Bereich 4 and the key SG reappear in the campus-activity rows of J73.
            c.TemplateStudiengangs.Add(new TemplateStudiengang { STUDGANGKEY = "SG", Bereich = 4 });
            // Course start 1 January is the start date that a recognised module without its own
            // start date gets in J68.
            c.Kurs.Add(new Kur { KURSKEY = Kurs, STUDGANGKEY = "SG", Beginn = new DateTime(2026, 1, 1) });
            c.Students.Add(new Student { STUDID = Studid });
            c.StudentKurs.Add(new StudentKur { STUDID = Studid, KURSKEY = Kurs, StatusID = "a" });
            // The seed runs in the same save after the defaults, so it can change them through
            // Local, as several tests do with the programme row.
            seed?.Invoke(c);
        });
        S = new Services(v, new VerwaltungRepository(v));
    }

    /// <summary>
    /// Opens a new context for each query, so it sees only what was saved, not entities tracked
    /// elsewhere.
    /// </summary>
    public T Read<T>(Func<A1VerwaltungContext, T> query)
    {
        using var c = S.Verwaltung.CreateDbContext();
        return query(c);
    }

    /// <summary>
    /// Calls S.Teilnehmer() on every access; tests that call the service several times keep it in a
    /// local.
    /// </summary>
    public TeilnehmerService Service => S.Teilnehmer();
}

public class TeilnehmerServiceTests
{
    const int S = TeilnehmerDb.Studid;
    const string K = TeilnehmerDb.Kurs;

    [Fact]
    public void J64_GetDefaultTeilnehmer_takes_its_defaults_from_the_settings()
    {
        // Status and both flags come from the settings; Lerngruppe has no setting and stays false.
        var tn = new TeilnehmerDb(null, ("TeilnehmerStatusAfterCreation", "i"), ("DefaultOnlineFunktionenValue", true), ("RechnungPerPost", true));
        var neu = tn.Service.GetDefaultTeilnehmer();

        Assert.Equal(("i", true, true, false, DateTime.Today), (neu.StatusID, neu.Online, neu.RechnungPerPost, neu.Lerngruppe, neu.AnmDat));
        // Both the password and the initial password on STUD are expected to be eight characters
        // long.
        Assert.Equal(8, neu.Passwort.Length);
        Assert.Equal(8, neu.STUD.PasswortInitial.Length);
    }

    [Fact]
    public async Task J65_GetTeilnehmerStudienmaterial_lists_released_module_material_with_its_documents()
    {
        // buch ships in two days and has a document, seminar is a teaching unit of the Seminar
        // form shipped today, and spaet ships in three days.
        Guid buch = Guid.NewGuid(), seminar = Guid.NewGuid(), spaet = Guid.NewGuid();
        var tn = new TeilnehmerDb(c =>
        {
            c.Lehrforms.AddRange(new Lehrform { LehrformID = "b", Lehrform1 = "Buch" }, new Lehrform { LehrformID = "s", Lehrform1 = "Seminar" });
            // With UseDruckVorstufePfad on, the file name is built from the path and the file
            // name, giving "p/s1.pdf".
            c.ModulLehreinheitTemplates.AddRange(
                new ModulLehreinheitTemplate { IDModulLehreinheit = buch, Aktuell = true, LehrformID = "b", Bezeichnung = "Skript 1", Druckvorstufe = "s1.pdf", DruckvorstufePfad = "p/" },
                new ModulLehreinheitTemplate { IDModulLehreinheit = seminar, Aktuell = true, LehrformID = "s", Bezeichnung = "Seminar" },
                new ModulLehreinheitTemplate { IDModulLehreinheit = spaet, Aktuell = true, LehrformID = "b", Bezeichnung = "Skript 2" });
            c.StudiumLHModuls.AddRange(
                new StudiumLHModul { STUDID = S, KURSKEY = K, ModulLehreinheitTemplateID = buch, Versanddatum = DateTime.Today.AddDays(2) },
                new StudiumLHModul { STUDID = S, KURSKEY = K, ModulLehreinheitTemplateID = seminar, Versanddatum = DateTime.Today },
                new StudiumLHModul { STUDID = S, KURSKEY = K, ModulLehreinheitTemplateID = spaet, Versanddatum = DateTime.Today.AddDays(3) });
            // A visible participant document on the same template shows up as additional material
            // of that material entry.
            c.StudiumDokumentes.Add(new StudiumDokumente { STUDID = S, KURSKEY = K, ModulLehreinheitTemplateID = buch, OCVisible = true, Titel = "Folien", Datei = "f.pdf" });
        }, ("UseDruckVorstufePfad", true));

        // Only buch is listed. seminar is left out despite its date, and spaet, three days ahead,
        // is left out while buch at two days ahead is kept.
        var material = Assert.Single(await tn.Service.GetTeilnehmerStudienmaterial(S, K));
        Assert.Equal(("Skript 1", "p/s1.pdf", "Buch"), (material.Titel, material.Dateiname, material.Lehrform));
        Assert.Equal("Folien", Assert.Single(material.ZusatzMaterial).Titel);
        Assert.Equal(1, await tn.Service.CountTeilnehmerStudienmaterial(S, K));
    }

    [Fact]
    public async Task J66_CountBuchbareTeilnehmerEventsAsync_counts_open_seminars_of_current_templates()
    {
        var tn = new TeilnehmerDb(c =>
        {
            // Template 1 is current, template 2 is not, and template 3 is current but has form 8.
            c.Seminars.AddRange(new Seminar { SemID = 1, Aktuell = true, SeminarformID = 1 }, new Seminar { SemID = 2, Aktuell = false, SeminarformID = 1 }, new Seminar { SemID = 3, Aktuell = true, SeminarformID = 8 });
            // Of these five rows only the first counts: the others are cancelled, already linked
            // to a StudentSeminar, on a non-current template, or of form 8.
            c.StudiumSems.AddRange(
                new StudiumSem { STUDID = S, KURSKEY = K, SeminarTemplateID = 1 },
                new StudiumSem { STUDID = S, KURSKEY = K, SeminarTemplateID = 1, abgesagt = true },
                new StudiumSem { STUDID = S, KURSKEY = K, SeminarTemplateID = 1, StudentSeminarID = 4 },
                new StudiumSem { STUDID = S, KURSKEY = K, SeminarTemplateID = 2 },
                new StudiumSem { STUDID = S, KURSKEY = K, SeminarTemplateID = 3 });
        });

        Assert.Equal(1, await tn.Service.CountBuchbareTeilnehmerEventsAsync(S, K));
        // Filtering by the Seminar form still counts that one row, which has form 1.
        Assert.Equal(1, await tn.Service.CountBuchbareTeilnehmerEventsAsync(S, K, seminarFormen: [lorvirex.AcademyOne.Models.Core.Enums.SeminarFormen.Seminar]));
    }

    [Fact]
    public async Task J67_IsModulBestandenFromSemEinheitId_is_true_once_the_module_of_the_unit_has_credit_points()
    {
        Guid bestanden = Guid.NewGuid();
        var tn = new TeilnehmerDb(c =>
        {
            // Unit 10 uses template 1, unit 11 uses template 2, and unit 12 has no template.
            c.SeminarEinheits.AddRange(new SeminarEinheit { SemEinheitID = 10, IDSeminarTemplate = 1 }, new SeminarEinheit { SemEinheitID = 11, IDSeminarTemplate = 2 }, new SeminarEinheit { SemEinheitID = 12 });
            // Only the first module has credit points; the second is the one unit 11 leads to.
            c.TeilnehmerModules.AddRange(new TeilnehmerModule { TeilnehmerModulID = bestanden, STUDID = S, KURSKEY = K, CreditPoints = 5 }, new TeilnehmerModule { STUDID = S, KURSKEY = K });
            c.StudiumSems.Add(new StudiumSem { STUDID = S, KURSKEY = K, SeminarTemplateID = 1, TeilnehmerModulId = bestanden });
            // Local.Last() is the second module added just above, the one without credit points.
            c.StudiumSems.Add(new StudiumSem { STUDID = S, KURSKEY = K, SeminarTemplateID = 2, TeilnehmerModulId = c.TeilnehmerModules.Local.Last().TeilnehmerModulID });
        });

        var service = tn.Service;
        // Unit 10 leads through template 1 and its StudiumSem to the module with credit points, so
        // it is passed; units 11 and 12 are not.
        Assert.True(await service.IsModulBestandenFromSemEinheitId(S, K, 10));
        Assert.False(await service.IsModulBestandenFromSemEinheitId(S, K, 11));
        Assert.False(await service.IsModulBestandenFromSemEinheitId(S, K, 12));
    }

    [Theory]
    [InlineData(2, 10, 3)]
    [InlineData(1, 10, 7)]
    public async Task J67_GetTeilnehmerSeminarEinheit_shows_the_booked_unit_with_its_cancellation_deadline_per_form(int form, int tag, int frist)
    {
        var tn = new TeilnehmerDb(c =>
        {
            // The programme's registration deadline of 5 days is returned as AnmeldeFristInTagen.
            c.TemplateStudiengangs.Local.Single().Anmeldefrist = 5;
            // The unit form decides which setting sets the cancellation deadline: form 2 uses the
            // 3-day webinar value and form 1 the 7-day seminar value. For example, 10 June 9:00
            // minus 3 days gives 7 June 9:00.
            c.SeminarEinheits.Add(new SeminarEinheit { SemEinheitID = 10, SeminarFormID = form, SeminarTitel = "Praxistag", DatumVon = new DateTime(2026, 6, 10, 9, 0, 0), DatumBis = new DateTime(2026, 6, 10, 17, 0, 0) });
            c.StudentSeminars.Add(new StudentSeminar { STUDID = S, KURSKEY = K, SeminarEinheit = 10, bestaetigt = true });
            // A form-7 unit on the same day is expected to fall back to 7 days: 10 June minus 7
            // gives 3 June.
            c.SeminarEinheits.Add(new SeminarEinheit { SemEinheitID = 11, SeminarFormID = 7, SeminarTitel = "Tutorium", DatumVon = new DateTime(2026, 6, 10, 9, 0, 0) });
            c.StudentSeminars.Add(new StudentSeminar { STUDID = S, KURSKEY = K, SeminarEinheit = 11, bestaetigt = true });
        }, ("MinFristTageAbmeldungWebinar", 3), ("MinFristTageAbmeldungSeminar", 7));

        var einheit = await tn.Service.GetTeilnehmerSeminarEinheit(S, K, 10);
        Assert.Equal(("Praxistag", true, 5, false), (einheit.Titel, einheit.Angemeldet, einheit.AnmeldeFristInTagen, einheit.IsModulFromSeminarBestanden));
        Assert.Equal(new DateTime(2026, 6, tag - frist, 9, 0, 0), einheit.AblaufDatum);
        var tutorium = await tn.Service.GetTeilnehmerSeminarEinheit(S, K, 11);
        Assert.Equal(("Tutorium", new DateTime(2026, 6, 3, 9, 0, 0)), (tutorium.Titel, tutorium.AblaufDatum));
    }

    [Fact]
    public async Task J67_GetTeilnehmerSeminarEinheit_gives_null_for_a_unit_that_is_not_booked()
    {
        // The unit exists but has no StudentSeminar for the participant, so it is not booked.
        var tn = new TeilnehmerDb(c => c.SeminarEinheits.Add(new SeminarEinheit { SemEinheitID = 10, SeminarFormID = 2, SeminarTitel = "Praxistag" }));

        Assert.Null(await tn.Service.GetTeilnehmerSeminarEinheit(S, K, 10));
    }

    [Fact]
    public async Task J68_GetModulInfosAsync_lists_started_or_recognised_unblocked_modules_by_start_date()
    {
        var tn = new TeilnehmerDb(c =>
        {
            // Module B sorts before A by id but after it by start date, so the assertion checks
            // that the list is ordered by date.
            c.Moduls.AddRange(new Modul { IDModul = Guid.Parse("00000000-0000-0000-0000-000000000001"), ModulName = "B" }, new Modul { IDModul = Guid.Parse("00000000-0000-0000-0000-000000000002"), ModulName = "A" });
            // The rows are: B started with a practice report; A recognised with no start date; A
            // started but blocked; A neither started nor recognised. Only the first two are
            // listed.
            c.TeilnehmerModules.AddRange(
                new TeilnehmerModule { STUDID = S, KURSKEY = K, ModulID = Guid.Parse("00000000-0000-0000-0000-000000000001"), StartDatum = new DateTime(2026, 3, 1), HasPraxisbericht = true },
                new TeilnehmerModule { STUDID = S, KURSKEY = K, ModulID = Guid.Parse("00000000-0000-0000-0000-000000000002"), Anerkannt = true },
                new TeilnehmerModule { STUDID = S, KURSKEY = K, ModulID = Guid.Parse("00000000-0000-0000-0000-000000000002"), StartDatum = new DateTime(2026, 2, 1), Gesperrt = true },
                new TeilnehmerModule { STUDID = S, KURSKEY = K, ModulID = Guid.Parse("00000000-0000-0000-0000-000000000002") });
        }, ("UsePraxisberichte", true), ("OnlineEditorBaseUrl", "https://editor.example/"));

        var module = await tn.Service.GetModulInfosAsync(S, K);
        // The recognised A has no start date and takes the course start, 1 January, which puts it
        // before B.
        Assert.Equal([("A", new DateTime(2026, 1, 1)), ("B", new DateTime(2026, 3, 1))], module.Select(m => (m.ModulTitel, m.ModulStartDatum)));
        // an open practice report gets an editor link carrying studid_kurskey_module encrypted
        Assert.Null(module[0].PraxisBerichtEditorUrl);
        // Cutting off the configured base URL leaves the escaped token; it is unescaped and
        // decrypted with the test's EncryptionService.
        var link = module[1].PraxisBerichtEditorUrl["https://editor.example/".Length..];
        Assert.Equal($"{S}_{K}_{module[1].TeilnehmerModulId}", new EncryptionService("12345678").Decrypt(Uri.UnescapeDataString(link)));
        Assert.Equal(("SG", new DateTime(2026, 1, 1)), ((await tn.Service.GetKurs(K)).StudiengangKey, (await tn.Service.GetKurs(K)).Beginn));
    }

    [Fact]
    public async Task J68_GetTeilnehmerVariante_prefers_the_participants_variant_over_the_programme_standard()
    {
        // Variant 4 is the programme standard and variant 3 is not, so without a variant on the
        // enrolment the standard is returned.
        var tn = new TeilnehmerDb(c => c.TemplateStudiengangVariantens.AddRange(new TemplateStudiengangVarianten { Id = 3, STUDGANGKEY = "SG" }, new TemplateStudiengangVarianten { Id = 4, STUDGANGKEY = "SG", IstStandard = true }));
        Assert.Equal(4, await tn.Service.GetTeilnehmerVariante(S, K));
        // Setting variant 3 on the enrolment makes it win over the standard.
        Db.Save(tn.S.Verwaltung, c => c.StudentKurs.Single().StudiengangVariante = 3);
        Assert.Equal(3, await tn.Service.GetTeilnehmerVariante(S, K));
    }

    [Fact]
    public async Task J69_Module_evaluation_asks_the_released_questions_and_closes_the_open_evaluation_once_saved()
    {
        var modul = Guid.NewGuid();
        var tn = new TeilnehmerDb(c =>
        {
            // The module evaluation is set up for a programme used for university statistics and
            // for the UseModulEvaluation setting.
            c.TemplateStudiengangs.Local.Single().FuerHochschulstatistik = true;
            c.ModulEvaluationWizardSteps.AddRange(new ModulEvaluationWizardStep { Id = 1, Aktiv = true, Titel = "Inhalt" }, new ModulEvaluationWizardStep { Id = 6, Aktiv = true, Titel = "Betrieb" });
            // Of three questions only "Gut?" is expected: the draft is not released, and the
            // released question of step 6 is not asked either.
            c.ModulEvaluationFrages.AddRange(
                new ModulEvaluationFrage { Frage = "Gut?", Freigabe = true, WizardStep = 1 },
                new ModulEvaluationFrage { Frage = "Entwurf", Freigabe = false, WizardStep = 1 },
                new ModulEvaluationFrage { Frage = "Betrieb?", Freigabe = true, WizardStep = 6 });
            c.Moduls.Add(new Modul { IDModul = modul, ModulName = "M" });
            // The module started yesterday, so it is listed with an open evaluation until an
            // answer is saved.
            c.TeilnehmerModules.Add(new TeilnehmerModule { STUDID = S, KURSKEY = K, ModulID = modul, StartDatum = DateTime.Today.AddDays(-1) });
        }, ("UseModulEvaluation", true));

        var evaluation = await tn.Service.GetNewTeilnehmerModulEvaluation(S, K, modul);
        Assert.Equal("Gut?", Assert.Single(evaluation.Fragen).Frage);
        Assert.True(Assert.Single(await tn.Service.GetModulInfosAsync(S, K)).OffeneEvaluation);

        evaluation.Fragen[0].Antwort = "5";
        // Saving stores the answer and closes the open evaluation for this module.
        Assert.True(await tn.Service.SaveModulEvaluation(evaluation));
        Assert.Equal("5", tn.Read(c => c.ModulEvaluationAntwortens.Single().Antwort));
        Assert.False(Assert.Single(await tn.Service.GetModulInfosAsync(S, K)).OffeneEvaluation);
    }

    [Fact]
    public async Task J70_Push_settings_are_inserted_updated_and_merged_with_the_push_types()
    {
        // Two push types are active and one is inactive; the list shows only the active ones.
        var tn = new TeilnehmerDb(c => c.Pushs.AddRange(new Push { PushId = 1, Name = "Noten", Active = true }, new Push { PushId = 2, Name = "Termine", Active = true }, new Push { PushId = 3, Name = "Alt", Active = false }));
        var service = tn.Service;

        Assert.True(await service.InsertOrUpdatePushSetting(new TeilnehmerPushItem { Studid = S, PushId = 1, TeilnehmerSettingActive = true }));
        // The setting saved for push 1 carries its name and the active flag. Push 2, with no
        // setting, comes back with no name and false.
        var pushs = await service.getTeilnehmerPushs(S, true);
        Assert.Equal([(1, "Noten", true), (2, null, false)], pushs.Select(p => (p.PushId, p.Bezeichnung, p.TeilnehmerSettingActive)));

        var setting = pushs[0];
        // Saving again through the listed item updates the same row: the setting turns inactive
        // and its ActiveDate becomes null.
        setting.TeilnehmerSettingActive = false;
        Assert.True(await service.InsertOrUpdatePushSetting(setting));
        Assert.Equal((false, null), tn.Read(c => c.PushSettings.Select(p => new { p.Active, p.ActiveDate }).AsEnumerable().Select(p => (p.Active, p.ActiveDate)).Single()));
        // An unknown PushSettingId makes the update return false.
        Assert.False(await service.InsertOrUpdatePushSetting(new TeilnehmerPushItem { PushSettingId = 99, TeilnehmerSettingActive = true }));
    }

    [Fact]
    public async Task J71_Practice_answers_are_kept_on_one_voter_and_read_back_per_library()
    {
        var tn = new TeilnehmerDb();
        Db.Save(tn.S.NSurvey, c =>
        {
            // Two questions in different libraries; only library 1 belongs to the quiz, and answer
            // 1 is marked as the right one.
            c.vts_tbQuestion.AddRange(new vts_tbQuestion { QuestionId = 1, LibraryId = 1, QuestionText = "Frage 1" }, new vts_tbQuestion { QuestionId = 2, LibraryId = 2, QuestionText = "Frage 2" });
            c.vts_tbAnswer.AddRange(new vts_tbAnswer { AnswerId = 1, QuestionId = 1, Selected = true }, new vts_tbAnswer { AnswerId = 2, QuestionId = 1 }, new vts_tbAnswer { AnswerId = 3, QuestionId = 2 });
        });
        // Quiz(first) chooses whether answer 1 is checked; answer 2 is always checked, and the
        // library-2 answer is left unchecked.
        static TeilnehmerQuizFragenViewModel Quiz(bool first) => new()
        {
            STUDID = S, KURSKEY = K, LibraryId = 1,
            Fragen = [new FragenViewModel { Antworten = [new AntwortViewModel { AntwortId = 1, IsChecked = first }, new AntwortViewModel { AntwortId = 2, IsChecked = true }] },
                new FragenViewModel { Antworten = [new AntwortViewModel { AntwortId = 3 }] }]
        };
        var service = tn.Service;

        Assert.True(await service.UpdateUebungsfragenErgebnisse(Quiz(false)));
        // The second save overwrites the first on the same voter, which is why only one voter row
        // exists afterwards.
        Assert.True(await service.UpdateUebungsfragenErgebnisse(Quiz(true)));

        var frage = Assert.Single(await service.GetFragen(Quiz(true)));
        Assert.Equal(("Frage 1", 1), (frage.Frage, frage.LibraryId));
        // Both answers are read back checked; only answer 1 is the right one.
        Assert.Equal([(true, true), (true, false)], frage.Antworten.Select(a => (a.IsChecked, a.Richtig.Value)));
        using var c = tn.S.NSurvey.CreateDbContext();
        Assert.Equal(1, c.vts_tbVoter.Count());
    }

    [Fact]
    public async Task J71_Quiz_results_are_reset_per_exam_and_the_rating_scheme_defaults_to_1()
    {
        var tn = new TeilnehmerDb(c => c.TemplateStudiengangPruefungs.Add(new TemplateStudiengangPruefung { TemplateStudgangPruefungId = 5, Bewertungsschema = 2 }));
        // Two rows for participant 7 (exams 5 and 6) and one for participant 8 on exam 5.
        Db.Save(tn.S.NSurvey, c => c.vts_tbVoter.AddRange(
            new vts_tbVoter { STUDID = S, KURSKEY = K, TemplateStudiengangPruefungId = 5 },
            new vts_tbVoter { STUDID = S, KURSKEY = K, TemplateStudiengangPruefungId = 6 },
            new vts_tbVoter { STUDID = 8, KURSKEY = K, TemplateStudiengangPruefungId = 5 }));

        // Only participant 7's row for exam 5 is removed; the other exam and the other participant
        // keep their rows.
        Assert.True(await tn.Service.ResetBisherigeQuizErgebnisse(S, K, 5));
        using (var c = tn.S.NSurvey.CreateDbContext())
            Assert.Equal([(7, 6), (8, 5)], c.vts_tbVoter.OrderBy(v => v.STUDID).AsEnumerable().Select(v => (v.STUDID.Value, v.TemplateStudiengangPruefungId.Value)));
        Assert.Equal(2, await tn.Service.GetPruefungsBewertungsschema(5));
        // Exam 9 has no row, so the rating scheme defaults to 1.
        Assert.Equal(1, await tn.Service.GetPruefungsBewertungsschema(9));
    }

    [Theory]
    [InlineData(false, 1)]
    [InlineData(true, 0)]
    public async Task J72_DeleteStudentKurs_removes_the_enrolment_and_on_request_the_person(bool deleteStudent, int adressenLeft)
    {
        var tn = new TeilnehmerDb(c =>
        {
            // Links the student to person 30, so that deleting the student can remove the person
            // as well.
            c.Students.Local.Single().PID = 30;
            c.People.Add(new Person { PID = 30 });
            // The address hangs on the student, not on the enrolment, so it is removed only when
            // the student is deleted.
            c.Adresses.Add(new Adresse { AID = 40, StudID = S });
            c.TeilnehmerBemerkungens.Add(new TeilnehmerBemerkungen { Studid = S, Kurskey = K });
            c.TeilnehmerModules.Add(new TeilnehmerModule { STUDID = S, KURSKEY = K });
            c.StudiumSems.Add(new StudiumSem { STUDID = S, KURSKEY = K });
            c.Zahlungs.Add(new Zahlung { STUDID = S, KURSKEY = K });
        });

        // Every enrolment-bound row (remarks, modules, seminars, payments) is removed either way;
        // the Theory data checks address and person.
        Assert.True(await tn.Service.DeleteStudentKurs(S, K, deleteStudent));
        Assert.Equal((0, 0, 0, 0, 0), tn.Read(c => (c.StudentKurs.Count(), c.TeilnehmerBemerkungens.Count(), c.TeilnehmerModules.Count(), c.StudiumSems.Count(), c.Zahlungs.Count())));
        Assert.Equal((adressenLeft, adressenLeft), tn.Read(c => (c.Adresses.Count(), c.People.Count())));
    }

    [Fact]
    public async Task J73_setCampusActive_logs_the_visit_and_with_a_time_span_only_once_in_six_hours()
    {
        var tn = new TeilnehmerDb();
        var service = tn.Service;
        // With a time span, the first call logs and the second, within six hours, does not.
        await service.setCampusActive(S, K, "s1", noTimeSpan: false);
        await service.setCampusActive(S, K, "s2", noTimeSpan: false);
        // With the default noTimeSpan the call is logged even after s1.
        await service.setCampusActive(S, K, "s3");
        // Participant 8 has no enrolment in this database and leaves no row.
        await service.setCampusActive(8, K, "s4");

        using var c = tn.S.Protokoll.CreateDbContext();
        // Each logged row carries the programme key SG and its Bereich 4 from the seeded
        // programme.
        Assert.Equal([("s1", "SG", 4), ("s3", "SG", 4)], c.OnlineCampusActivity.OrderBy(a => a.SessionId).AsEnumerable().Select(a => (a.SessionId, a.StudgangKey, a.Bereich.Value)));
    }
}
