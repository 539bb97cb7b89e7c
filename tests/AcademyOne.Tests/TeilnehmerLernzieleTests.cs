/*
 * Tests the learning-objective, exam-registration and module-booking services against a database
 * that Setup seeds with one participant. In that database, module Modul requires module
 * Vorausgesetzt and has one graded final objective, and the participant has a StudiumLZModule row
 * for it. Each test adds the rows it needs, calls the service and checks the returned view models
 * or the rows written back. The prerequisite is met only once a TeilnehmerModule for Vorausgesetzt
 * is saved, so tests that need a grade save it before calling CalculateModulNote.
 */
using lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Teilnehmer;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Modulnotenberechnung;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Teilnehmer;
using lorvirex.AcademyOne.Interessent.Model.Converter;
using lorvirex.AcademyOne.Models.Core.Dokumente;
using lorvirex.AcademyOne.Models.Core.Enums;
using lorvirex.AcademyOne.Models.Core.Verwaltung;

namespace AcademyOne.Tests;

public class TeilnehmerLernzieleTests
{
    /// <summary>
    /// Static, so Setup, Berechnung and the assertions in each test all point at the same two
    /// module ids.
    /// </summary>
    static readonly Guid Modul = Guid.NewGuid(), Vorausgesetzt = Guid.NewGuid();

    /// <summary>A participant in module Modul (prerequisite: module Vorausgesetzt) and a learning objective of form lzForm in it.</summary>
    static (Services services, int studid, Guid teilnehmerModul, int detail) Setup(int lzForm = 1, Action<StudentKur>? setup = null)
    {
        // tm is added through the participant callback, so its TeilnehmerModulID can be linked
        // into the StudiumLZModule row and returned to the caller.
        var tm = new TeilnehmerModule { ModulID = Modul, StartDatum = new DateTime(2025, 10, 1), ModulTypId = 1 };
        var (factory, repository, studid) = Tln.Create(tk => { tk.TeilnehmerModules.Add(tm); setup?.Invoke(tk); });
        // The detail's ModulLZ ties it to Modul as the one final objective (Endnote, weight 100);
        // lzForm chooses the form id it carries.
        var detail = new ModulLZDetail { Bezeichnung = "Aufgabe", Gewichtung = 100, ModulLZ = new ModulLZ { ModulID = Modul, LZForm = new LZForm { ID = lzForm, Name = "Form" }, Endnote = true, Erforderlich = 1 } };
        // Only Modul gets a Modul row; Vorausgesetzt exists just as the reference in the
        // prerequisite row.
        Db.Save(factory, c => c.AddRange(new Modul { IDModul = Modul, ModulName = "Statistik" }, detail, new ModulVoraussetzungen { ModulVoraussetzungsId = Guid.NewGuid(), ModulId = Modul, ModulIdReference = Vorausgesetzt }));
        // A separate save after the first, so detail.IDModulLZDetail is read only after the detail
        // row has been saved; the objective date falls on a Saturday, which the deadline tests
        // rely on.
        Db.Save(factory, c => c.Add(new StudiumLZModule { STUDID = studid, KURSKEY = Tln.Kurs, ModulLZDetailID = detail.IDModulLZDetail, TeilnehmerModulId = tm.TeilnehmerModulID, LZDatum = new DateTime(2026, 1, 3) }));
        return (new Services(factory, repository), studid, tm.TeilnehmerModulID, detail.IDModulLZDetail);
    }

    [Fact]
    public async Task J52_Achievements_with_document_check_and_deadlines()
    {
        // Deadlines use the template's day count, 14 days. The added module is recognised but has
        // no objective row, so it must not add a second achievement.
        var (s, studid, _, detail) = Setup(setup: tk =>
        {
            tk.KURSKEYNavigation.STUDGANGKEYNavigation.EinsendearbeitFristArt = (int)LZFaelligkeitBerechnungArt.TageWieTemplate;
            tk.KURSKEYNavigation.STUDGANGKEYNavigation.EinsendeArbeitenFristTage = 14;
            tk.TeilnehmerModules.Add(new TeilnehmerModule { ModulID = Guid.NewGuid(), StartDatum = new DateTime(2025, 10, 1), Anerkannt = true });
        });
        // A document row for the same participant, course and detail is what makes HasDocument
        // true below.
        using (var c = s.Dokumente.CreateDbContext())
        {
            c.ModulLzDokumente.Add(new ModulLzDokumente { Studid = studid, Kurskey = Tln.Kurs, ModulLzDetailId = detail, Dokument = new byte[] { 1 } });
            c.SaveChanges();
        }

        // Single holds because Setup wrote exactly one StudiumLZModule row; the recognised module
        // contributes none.
        var leistung = Assert.Single(await s.Lernziele.GetTeilnehmerLeistungenAsync(studid, Tln.Kurs));
        Assert.Equal(("Statistik", true), (leistung.Modul, leistung.HasDocument));
        Assert.Equal(1, await s.Lernziele.CountTeilnehmerLeistungenFromStudiumLzModuleAsync(studid, Tln.Kurs));

        // Einsendearbeiten of a module take the course end; other forms count 14 days from the date, a Saturday moves to Monday.
        var hausarbeit = new TeilnehmerLeistung { LernzielformId = (int)Lernzielform.Hausarbeit, ModulLzDetailId = detail, LzDatum = new DateTime(2026, 1, 3) };
        // GetTeilnehmerLernZiele writes AbgabeFrist into the passed objects. Worked example for
        // hausarbeit: Saturday 3 + 14 days gives Saturday 17, moved to Monday 19.
        await s.Lernziele.GetTeilnehmerLernZiele(studid, Tln.Kurs, new List<TeilnehmerLeistung> { leistung, hausarbeit });
        // The expected course end plus the configured number of months; the module objective gets
        // this instead of a day count.
        Assert.Equal(new DateTime(2027, 9, 30).AddMonths(s.Repository.Settings.AnzahlMonateFristLernzielKontrollnachVertragsEnde), leistung.AbgabeFrist);
        Assert.Equal(new DateTime(2026, 1, 19), hausarbeit.AbgabeFrist);
    }

    [Fact]
    public async Task J52_Working_day_deadline_counts_Monday_to_Saturday()
    {
        // Working-day mode with 10 days; the expected date shows that Saturdays are counted and
        // Sundays skipped.
        var (s, studid, _, _) = Setup(setup: tk =>
        {
            tk.KURSKEYNavigation.STUDGANGKEYNavigation.EinsendearbeitFristArt = (int)LZFaelligkeitBerechnungArt.WerktageWieTemplate;
            tk.KURSKEYNavigation.STUDGANGKEYNavigation.EinsendeArbeitenFristTage = 10;
        });

        // ten working days from Saturday 3 January: Monday 5 to Saturday 10, then Monday 12 to Thursday 15
        var hausarbeit = new TeilnehmerLeistung { LernzielformId = (int)Lernzielform.Hausarbeit, LzDatum = new DateTime(2026, 1, 3) };
        await s.Lernziele.GetTeilnehmerLernZiele(studid, Tln.Kurs, new List<TeilnehmerLeistung> { hausarbeit });
        Assert.Equal(new DateTime(2026, 1, 15), hausarbeit.AbgabeFrist);
    }

    [Fact]
    public async Task J53_Upload_list_and_delete_an_achievement_file()
    {
        // A fresh folder gives the upload a real file of three bytes to read.
        var (s, studid, _, detail) = Setup();
        var file = Path.Combine(Db.NewFolder(), "arbeit.pdf");
        File.WriteAllBytes(file, new byte[] { 1, 2, 3 });

        // The service reads the bytes from FilePath; the listing below must return the same bytes
        // and a FileSize of 3.
        var upload = await s.Lernziele.AddTeilnehmerStudiumLzModulUpload(new TeilnehmerUploadViewModel { Studid = studid, KursKey = Tln.Kurs, ModulLzDetailId = detail, FilePath = file, FileName = "arbeit.pdf", UploadTyp = 1 });
        var gelistet = Assert.Single(await s.Lernziele.GetTeilnehmerStudiumLzModulUploads(studid, Tln.Kurs, detail));
        Assert.Equal((upload.UploadId, 3), (gelistet.UploadId, gelistet.FileSize));
        Assert.Equal(new byte[] { 1, 2, 3 }, gelistet.FileData);

        // Another participant's id must not delete the upload, so the row is still there for the
        // owner's call to delete.
        Assert.False(await s.Lernziele.DeleteMultiUploadFile(studid + 1, Tln.Kurs, upload.UploadId.Value));
        Assert.True(await s.Lernziele.DeleteMultiUploadFile(studid, Tln.Kurs, upload.UploadId.Value));
        Assert.Empty(await s.Lernziele.GetTeilnehmerStudiumLzModulUploads(studid, Tln.Kurs, detail));
    }

    [Fact]
    public async Task J54_Exam_eligibility_needs_the_prerequisite_module_and_names_what_is_missing()
    {
        // Gives the participant's person a contact-data row before the prerequisite checks run.
        var (s, studid, teilnehmerModul, _) = Setup(setup: tk => tk.STUD.PIDNavigation.Kontaktdatens.Add(new Kontaktdaten { EmailPriv = "tn@mail.example" }));

        // With no TeilnehmerModule for Vorausgesetzt, both the module check and the per-module
        // check refuse; the latter returns exactly one reason text.
        Assert.False(await s.Lernziele.CheckModulVoraussetzungen(Modul, studid, Tln.Kurs));
        Assert.Equal(new[] { "Du hast noch nicht alle nötigen Modulvoraussetzungen erfüllt." },
            (await s.Lernziele.CheckTeilnehmerModulLzVoraussetzungen(teilnehmerModul)).AblehnungsGründe);

        // Saving the prerequisite module with credit points turns both checks to passed, with no
        // reasons left.
        Db.Save(s.Verwaltung, c => c.Add(new TeilnehmerModule { STUDID = studid, KURSKEY = Tln.Kurs, ModulID = Vorausgesetzt, CreditPoints = 5 }));
        Assert.True(await s.Lernziele.CheckModulVoraussetzungen(Modul, studid, Tln.Kurs));
        Assert.Empty((await s.Lernziele.CheckTeilnehmerModulLzVoraussetzungen(teilnehmerModul)).AblehnungsGründe);
    }

    [Fact]
    public async Task J54_Event_attendance_is_the_truncated_share_attended_or_100_without_events()
    {
        var (s, studid, _, _) = Setup();
        var seminar = new Seminar { SeminarformID = (int)SeminarFormen.Seminar };
        // Each Sem row links this participant to the Seminar-form template through a
        // StudentSeminar whose teilgenommen flag is given.
        StudiumSem Sem(bool teilgenommen) => new() { STUDID = studid, KURSKEY = Tln.Kurs, SeminarTemplate = seminar, StudentSeminar = new StudentSeminar { STUDID = studid, KURSKEY = Tln.Kurs, teilgenommen = teilgenommen } };
        // the container seminar: attended by this participant, not by another one
        var container = new Seminar { SeminarformID = (int)SeminarFormen.DigitalesSeminar };
        // Two attended and one unattended Seminar row give 2/3 = 66.67%, truncated to 66. The
        // other participant's container row has no StudentSeminar and must not change this
        // participant's results.
        Db.Save(s.Verwaltung, c => c.AddRange(Sem(true), Sem(true), Sem(false), new StudiumSem { STUDID = studid + 1, KURSKEY = Tln.Kurs, SeminarTemplate = container },
            new StudiumSem { STUDID = studid, KURSKEY = Tln.Kurs, SeminarTemplate = container, StudentSeminar = new StudentSeminar { STUDID = studid, KURSKEY = Tln.Kurs, teilgenommen = true } }));

        // The container rows use the digital-seminar form, so they do not enter the Seminar share.
        Assert.Equal(66f, await s.Lernziele.CalculateVeranstaltungsTeilnahme(studid, Tln.Kurs, SeminarFormen.Seminar));
        // No Webinar rows exist, so the share defaults to 100.
        Assert.Equal(100f, await s.Lernziele.CalculateVeranstaltungsTeilnahme(studid, Tln.Kurs, SeminarFormen.Webinar));
        // Only the container template is asked for, and this participant attended it.
        Assert.True(await s.Lernziele.CheckVeranstaltungsTeilnahme(studid, Tln.Kurs, new() { container.SemID }));
        // Adding the Seminar template, where one of the three rows is unattended, makes the check
        // fail.
        Assert.False(await s.Lernziele.CheckVeranstaltungsTeilnahme(studid, Tln.Kurs, new() { container.SemID, seminar.SemID }));
    }

    /// <summary>
    /// Input for CalculateModulNote: objective 1 is final with weight 100 and graded by bewertung;
    /// objective 2 is passed, non-final and ungraded. Detail ids above detail need no database
    /// rows.
    /// </summary>
    static TeilnehmerModulModulNotenberechnungViewModel Berechnung(int studid, Guid teilnehmerModul, int detail, int bewertung) => new()
    {
        ModulId = Modul, Modulname = "Statistik", ModulCreditPoints = 5, TeilnehmerModulId = teilnehmerModul, KursKey = Tln.Kurs, Studid = studid,
        Notenschluessel = Notenschluessel.Hochschule,
        ModulLernziele = new() { new() { ModulLzId = 1, Endnote = true, Erforderlich = 1, ModulLzDetails = new() { new() { ModulLzDetailId = detail, Gewichtung = 100 } } },
            new() { ModulLzId = 2, Endnote = false, Erforderlich = 1, ModulLzDetails = new() { new() { ModulLzDetailId = detail + 1 } } } },
        StudiumLzModule = new() { new() { ModulLzId = 1, ModulLzDetailId = detail, Bewertung = bewertung, Bestanden = true, StudiumLzModuleVersuche = new() },
            new() { ModulLzId = 2, ModulLzDetailId = detail + 1, Bestanden = true, StudiumLzModuleVersuche = new() } }
    };

    [Fact]
    public async Task J55_Module_grade_from_the_weighted_final_objective_and_the_grade_average()
    {
        var (s, studid, teilnehmerModul, detail) = Setup();
        // Without this prerequisite row the grade is refused, as the next test shows.
        Db.Save(s.Verwaltung, c => c.Add(new TeilnehmerModule { STUDID = studid, KURSKEY = Tln.Kurs, ModulID = Vorausgesetzt, CreditPoints = 5 }));

        // 80 points go through the same points-to-grade conversion and rounding that the assertion
        // uses; ECTS come from ModulCreditPoints 5.
        var vm = await s.Lernziele.CalculateModulNote(Berechnung(studid, teilnehmerModul, detail, 80));
        Assert.Null(vm.Exception);
        Assert.True(vm.Success);
        Assert.Equal(ValueTextConverter.GetRoundendHochschulNote(ValueTextConverter.GetHochschulNoteFromPunkte(80f)), (float)vm.Note.Value);
        Assert.Equal(5d, vm.ECTS);
        Assert.Null(await s.Lernziele.BerechneAktuelleDurchschnittsnote(studid, Tln.Kurs));

        // two final-grade groups of half weight: a failed goal (grade 5) before a very good one
        // gives an average of 3.0, yet the module is not passed
        var zweiEndnoten = Berechnung(studid, teilnehmerModul, detail, 20);
        // Halves the weight of the first final objective so that both final groups weigh 50.
        zweiEndnoten.ModulLernziele[0].ModulLzDetails[0].Gewichtung = 50;
        zweiEndnoten.ModulLernziele.Add(new() { ModulLzId = 3, Endnote = true, Erforderlich = 1, ModulLzDetails = new() { new() { ModulLzDetailId = detail + 2, Gewichtung = 50 } } });
        zweiEndnoten.StudiumLzModule.Add(new() { ModulLzId = 3, ModulLzDetailId = detail + 2, Bewertung = 100, Bestanden = true, StudiumLzModuleVersuche = new() });
        vm = await s.Lernziele.CalculateModulNote(zweiEndnoten);
        Assert.Equal((false, (double?)null), (vm.Success, vm.Note));

        // only the group without final grade, passed: the module passes without a grade
        var ohneEndnote = Berechnung(studid, teilnehmerModul, detail, 80);
        // Removing index 0 from both lists drops the final objective and its result, leaving only
        // objective 2.
        ohneEndnote.ModulLernziele.RemoveAt(0);
        ohneEndnote.StudiumLzModule.RemoveAt(0);
        vm = await s.Lernziele.CalculateModulNote(ohneEndnote);
        Assert.Equal((true, 5d, (double?)null), (vm.Success, vm.ECTS.Value, vm.Note));
    }

    [Fact]
    public async Task Module_grade_is_refused_while_a_prerequisite_module_is_missing()
    {
        // No prerequisite module is saved here, unlike in J55.
        var (s, studid, teilnehmerModul, detail) = Setup();

        var vm = await s.Lernziele.CalculateModulNote(Berechnung(studid, teilnehmerModul, detail, 80));
        Assert.False(vm.Success);
        Assert.Contains("Voraussetzungen", vm.Exception.Message);
    }

    [Fact]
    public async Task J56_Booking_settings_and_limits_from_the_programme_and_booked_modules()
    {
        var aufbau = Guid.NewGuid();
        var (s, studid, _, _) = Setup(setup: tk =>
        {
            var t = tk.KURSKEYNavigation.STUDGANGKEYNavigation;
            (t.MaxPunkteAufbaumodul, t.UseAnzahlAufbaumodule, t.PflichtWahlModuleMax, t.FuerHochschulstatistik) = (10, false, 1, true);
            // One booked build-up module with 10 credit points already reaches the 10-point cap.
            // One compulsory module already reaches the cap of one.
            tk.TeilnehmerModules.Add(new TeilnehmerModule { ModulID = aufbau, ModulTypId = (int)ModulTyp.Aufbaumodul });
            tk.TeilnehmerModules.Add(new TeilnehmerModule { ModulID = Vorausgesetzt, ModulTypId = (int)ModulTyp.Pflichtmodul });
        });
        // The booking period spans May to July; its label is expected to end with the winter
        // semester text.
        Db.Save(s.Verwaltung, c => c.AddRange(new Modul { IDModul = aufbau, CreditPoints = 10 }, new Buchungszeitraum { Von = new DateTime(2026, 5, 1), Bis = new DateTime(2026, 7, 31) }));
        // TeilnehmerModulBuchung is built by hand from the shared services and a
        // TeilnehmerSynchronizer over the same contexts.
        var buchung = new TeilnehmerModulBuchung(s.Repository, s.Verwaltung, s.Teilnehmer(), s.Lernziele, s.Notification, new TeilnehmerSynchronizer(s.Repository, s.Verwaltung, s.Dokumente, s.Protokoll));

        var settings = await buchung.GetSettingsForBuchbareModule(studid, Tln.Kurs, Tln.Studgang);
        // Current points 10.0 equal the cap 10, so the build-up limit check below is true.
        Assert.Equal((10, 10.0, 1, 1), (settings.MaxPunkteAufbaumodul.Value, settings.AktuellePunkteGebuchterAufbauModule.Value, settings.AktuelleAnzahlGebuchterAufbauModule, settings.AktuelleAnzahlGebuchterPflichtModule));
        Assert.True(settings.MaxVertiefungsmodulErreicht);
        Assert.EndsWith("für das WiSe", Assert.Single(settings.Buchungszeitraeume));
        Assert.True(await buchung.PruefeObAufbaumodulLimitErreicht(studid, Tln.Kurs));
        Assert.True(await buchung.PruefeGesamtenergebnis(studid, Tln.Kurs));
    }

    [Fact]
    public async Task J58_Register_for_a_module_exam_session_and_book_the_exam_fee()
    {
        // The exam fee of 120 on the programme is what the fee booking must use.
        var (s, studid, _, detail) = Setup(setup: tk => tk.KURSKEYNavigation.STUDGANGKEYNavigation.GebuehrPruefung = 120);
        var einheit = new SeminarEinheit { SeminarTitel = "Klausurtag", DatumVon = new DateTime(2026, 3, 17) };
        Db.Save(s.Verwaltung, c => c.Add(einheit));
        var pruefung = s.Pruefungsanmeldung;

        // An id of a unit that does not exist makes the registration fail.
        Assert.False(await pruefung.TeilnehmerLZModulAnmelden(studid, Tln.Kurs, detail, einheit.SemEinheitID + 1, "sb", null));
        Assert.True(await pruefung.TeilnehmerLZModulAnmelden(studid, Tln.Kurs, detail, einheit.SemEinheitID, "sb", null));
        using (var c = s.Verwaltung.CreateDbContext())
        {
            // Single shows that registration updated Setup's StudiumLZModule row rather than
            // adding one; LZDatum takes the unit's start date.
            var lz = c.StudiumLZModules.Single();
            Assert.Equal((true, einheit.DatumVon), (lz.Angemeldet, lz.LZDatum));
            // Registration also creates a StudentSeminar for the unit and a StudiumSem pointing at
            // it.
            var seminar = c.StudentSeminars.Single(x => x.ID == lz.StudentSeminarID);
            Assert.Equal((einheit.SemEinheitID, true), (seminar.SeminarEinheit.Value, c.StudiumSems.Any(x => x.StudentSeminarID == seminar.ID)));
            // The protocol entry names the objective ("Aufgabe") and the unit title.
            Assert.Contains("Anmeldung: Aufgabe - Klausurtag", c.StudentKursProtokolles.Single(p => p.ProtokollArt == (int)ProtokollArt.SEMINAR_TEILNEHMER_ANGEMELDET).WertNachher);
        }

        // Passing true books the fee: one Zahlung of 120, due on the first of the exam's month (17
        // March gives 1 March), with the fee type id the test expects.
        Assert.True(await pruefung.TreatTeilnehmerPrüfungsanmeldungAsync(studid, Tln.Kurs, einheit.SemEinheitID, null, null, true, "sb"));
        using (var c = s.Verwaltung.CreateDbContext())
        {
            var gebuehr = c.Zahlungs.Single();
            Assert.Equal((120m, new DateTime(2026, 3, 1), 3), (gebuehr.BetragSoll.Value, gebuehr.ZahlDatSoll.Value, gebuehr.GebuehrArtID.Value));
        }
    }
}
