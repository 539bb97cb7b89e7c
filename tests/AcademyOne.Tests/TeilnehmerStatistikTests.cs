/*
 * Tests for the participant statistics record, enrolment certificate, transcript, exam start link,
 * signature encoding, rest periods and support periods. Each database test calls Tln.Create, which
 * seeds a fresh SQLite administration database with one participant enrolled in course K1 of
 * programme BA. A setup callback can change that enrolment before it is saved. The test then
 * builds the service under test on the same factory and reads the results back through new
 * contexts. Tests that need no data pass null for the service dependencies.
 */
using System.Collections.Specialized;
using System.Text;
using AcademyOne.Stubs;
using lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Teilnehmer;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Hochschulstatistik;
using lorvirex.AcademyOne.Models.Core.Repositories;
using lorvirex.AcademyOne.Models.Core.Verwaltung;
using Microsoft.EntityFrameworkCore;

namespace AcademyOne.Tests;

/// <summary>An administration database (foreign keys off, so lookup rows can be left out) with one participant.</summary>
static class Tln
{
    /// <summary>
    /// Keys of the seeded course and programme. Tests pass Kurs to the services so that the calls
    /// address the seeded enrolment, and pass any other key, such as "K2", to reach the not-found
    /// path.
    /// </summary>
    public const string Kurs = "K1", Studgang = "BA";

    /// <summary>
    /// Returns the factory, a repository over the same factory and the participant key. Callers
    /// must use these together, because every call builds its own in-memory database.
    /// </summary>
    public static (SqliteContextFactory<A1VerwaltungContext> factory, VerwaltungRepository repository, int studid) Create(Action<StudentKur>? setup = null)
    {
        var factory = Db.Create<A1VerwaltungContext>(foreignKeys: false);
        // The expected values later in the file come from this person: the birth date 5 March 1999
        // reappears as "05031999", and the salutation "Frau" is expected as "Ms." in English and
        // inside the transcript's full name.
        var person = new Person { Vorname = "Jörg", Nachname = "Muster", GebDat = new DateTime(1999, 3, 5), AnredeNavigation = new lst_Anrede { Anrede = "Frau" } };
        // The enrolment has status "a" and a contract start of 1 October 2024. The course ends 30
        // September 2027 and the programme lasts 36 months. Hoererstatus is empty, which the
        // enrolment test expects to be shown as "Haupthörer".
        var tk = new StudentKur
        {
            StatusID = "a", Vertragbeginn = new DateTime(2024, 10, 1),
            STUD = new Student { PIDNavigation = person, Hoererstatus = "" },
            KURSKEYNavigation = new Kur { KURSKEY = Kurs, Studgangbez = "Bachelor Pflege", Ende = new DateTime(2027, 9, 30), STUDGANGKEYNavigation = new TemplateStudiengang { STUDGANGKEY = Studgang, Studiengang = "Pflege", Abschluss = "Bachelor of Arts", DauerMonate = 36 } }
        };
        // The callback runs before the save, so the status, payments, modules and leave semesters
        // it adds are inserted together with the enrolment in one save.
        setup?.Invoke(tk);
        Db.Save(factory, c => c.AddRange(Db.Institut(2, true), tk));
        // tk.STUDID is read after the save, so it carries the key assigned on insert rather than
        // its default value.
        return (factory, new VerwaltungRepository(factory), tk.STUDID);
    }
}


public class TeilnehmerStatistikTests
{
    /// <summary>
    /// The expected grade list is the fixed set of ids 0 to 4, 8 and 9, and the leave types must
    /// not include id 8. The towns and the entrance qualifications come from the rows saved here.
    /// </summary>
    [Fact]
    public async Task J47_Code_lists_come_fixed_or_from_their_tables()
    {
        var (factory, _, _) = Tln.Create();
        Db.Save(factory, c => c.AddRange(new Bundesland { LandID = 3, Name = "Niedersachsen" },
            new Stadt { ID = 1, Stadtname = "Hannover", Bezirkname = "H", LandID = 3, BezirkID = 2, StadtID = 41 },
            new Stadt { ID = 2, Stadtname = "Hannover", Bezirkname = "H", LandID = 3, BezirkID = 2, StadtID = 41 },
            new Hochschulzugangsberechtigung { Schulart = "Gymnasium", Pruefung = new Abschluss { Name = "Abitur" } }));
        var statistik = new TeilnehmerHochschulstatistik(factory);

        Assert.Equal(new[] { 0, 1, 2, 3, 4, 8, 9 }, (await statistik.GetNoten()).Select(n => n.Id));
        Assert.DoesNotContain(await statistik.GetBeurlaubungsart(), b => b.Id == 8);
        Assert.Equal(3, (await statistik.GetErgebnis()).Count);
        // The two town rows differ only in ID, and a single entry is expected, so rows with the
        // same name, district and town number count once.
        Assert.Single(await statistik.GetStaedte());
        var berechtigung = Assert.Single(await statistik.GetHochschulberechtigung());
        // The qualification carries the school type and the name of its linked exam row.
        Assert.Equal(("Gymnasium", "Abitur"), (berechtigung.Name, berechtigung.PruefungName));
    }

    [Fact]
    public async Task J48_Save_read_and_calculate_the_statistics_record()
    {
        var (factory, _, studid) = Tln.Create();
        var statistik = new TeilnehmerHochschulstatistik(factory);

        // A successful save also marks the student as processed and writes one protocol row whose
        // previous value is "NEU EINTRAG", as the next block checks.
        Assert.True(await statistik.SaveHochschulstatistik(new HochschulstatistikTeilnehmerViewModel { STUDID = studid, KURSKEY = Tln.Kurs, EF019Wert = "2019" }));
        Assert.Equal("2019", (await statistik.GetHochschulstatistik(studid, Tln.Kurs)).EF019Wert);
        using (var c = factory.CreateDbContext())
        {
            Assert.True(c.Students.Single().DatenVerarbeitet);
            Assert.Single(c.StudentKursProtokolles, p => p.WertVorher == "NEU EINTRAG");
        }

        // With false the calculation stores the coded fields. The EF019Wert saved earlier must
        // survive this, as the assertion below checks.
        await statistik.BerechneSchluesselwerte(studid, Tln.Kurs, false);
        using (var c = factory.CreateDbContext())
        {
            var row = c.Hochschulstatistiks.Single();
            // EF006 is the participant key padded to twelve digits, so key 1 gives "000000000001".
            Assert.Equal(("05", "2280", studid.ToString("000000000000")), (row.EF001, row.EF004, row.EF006));
            // EF008 is the birth date as ddMMyyyy. The expected "Joer" matches the first name with
            // the umlaut spelt "oe" and cut to four characters.
            Assert.Equal(("2", "05031999", "Joer"), (row.EF007, row.EF008, row.EF009));
            Assert.Equal("2019", row.EF019Wert);
            // Changing a stored coded field gives the check run below a difference to find.
            row.EF007 = "1";
            c.SaveChanges();
        }

        // Check mode names the coded fields that differ and saves nothing.
        var abweichend = await statistik.BerechneSchluesselwerte(studid, Tln.Kurs, new List<string> { "EF007", "EF008" }, true, false);
        Assert.Equal(new[] { "EF007" }, abweichend);
        using (var c = factory.CreateDbContext())
            Assert.Equal("1", c.Hochschulstatistiks.Single().EF007);
    }

    [Fact]
    public async Task Statistics_save_refuses_a_record_without_participant_key_and_calculation_skips_an_unknown_participant()
    {
        var (factory, _, studid) = Tln.Create();
        var statistik = new TeilnehmerHochschulstatistik(factory);

        // A course key that is only a space counts as missing, so the save returns false and no
        // record is created.
        Assert.False(await statistik.SaveHochschulstatistik(new HochschulstatistikTeilnehmerViewModel { STUDID = studid, KURSKEY = " " }));
        // An unknown participant key yields an empty result and writes no row, as the next lines
        // confirm.
        Assert.Empty(await statistik.BerechneSchluesselwerte(studid + 1, Tln.Kurs, new List<string> { "EF001" }, false, false));
        using var c = factory.CreateDbContext();
        Assert.Empty(c.Hochschulstatistiks);
    }

    [Fact]
    public async Task J50_Enrolment_certificate_in_English_counts_semesters_without_leave()
    {
        // Lehrgangsform 8 makes the expected study type text "6-semesters (full-time-study)", and
        // the 36-month programme gives the six semesters. One leave semester covers April to
        // September 2025.
        var (factory, _, studid) = Tln.Create(tk =>
        {
            tk.KURSKEYNavigation.STUDGANGKEYNavigation.Lehrgangsform = 8;
            tk.Urlaubssemesters.Add(new Urlaubssemester { Von = new DateTime(2025, 4, 1), Bis = new DateTime(2025, 9, 30) });
        });
        var immatrikulation = new TeilnehmerImmatrikulation(factory);

        var vm = await immatrikulation.Immatrikulation(studid, Tln.Kurs, new DateTime(2025, 10, 1), Language.Englisch);
        // In English the contract start 1 October 2024 is expected in month/day/year form as
        // "10/01/24".
        Assert.Equal(("Ms.", "10/01/24", "Haupthörer"), (vm.Anrede, vm.Vertragsbeginn, vm.HoererStatus));
        Assert.Equal("6-semesters (full-time-study)", vm.Studientyp);
        // From the October 2024 start to the reference date 1 October 2025 there are three
        // semesters (WS 24/25, SS 25, WS 25/26). Leaving out the leave summer gives 2. The
        // reference date lies after the leave, so the participant is not currently on leave.
        Assert.Equal((1, false, 2), (vm.UrlaubsSemester, vm.AktuellImUrlaubssemester, vm.AnzahlSemester));
        Assert.Null(await immatrikulation.Immatrikulation(studid + 1, Tln.Kurs, new DateTime(2025, 10, 1), Language.Englisch));

        Assert.Equal(1, (await immatrikulation.Exmatrikulation(studid, Tln.Kurs)).UrlaubsSemester);
        Assert.Single(await immatrikulation.GetUrlaubssemester(studid, Tln.Kurs));
        // For an unknown participant the enrolment certificate is null, while the exmatriculation
        // still returns an object, only with empty fields.
        Assert.Null((await immatrikulation.Exmatrikulation(studid + 1, Tln.Kurs)).Vorname);
    }

    [Fact]
    public async Task Enrolment_of_a_withdrawn_participant_counts_up_to_the_semester_start_before_the_withdrawal()
    {
        // Status "k" is combined with a withdrawal on 15 February 2025 and a contract start of 1
        // October 2023.
        var (factory, _, studid) = Tln.Create(tk => (tk.StatusID, tk.KuendDat, tk.Vertragbeginn) = ("k", new DateTime(2025, 2, 15), new DateTime(2023, 10, 1)));

        var vm = await new TeilnehmerImmatrikulation(factory).Immatrikulation(studid, Tln.Kurs, new DateTime(2026, 4, 1), Language.Deutsch);
        // The count stops at the semester holding the withdrawal date, not at the later reference
        // date in April 2026. That is WS 23/24, SS 24 and WS 24/25, so 3.
        Assert.Equal(("WS 2024/2025", 3), (vm.AktuellesSemester, vm.AnzahlSemester));
    }

    [Fact]
    public async Task J51_Transcript_lists_achievements_and_modules_with_grade_average()
    {
        Guid statistik = Guid.NewGuid(), ethik = Guid.NewGuid();
        var (factory, repository, studid) = Tln.Create(tk =>
        {
            tk.KURSKEYNavigation.STUDGANGKEYNavigation.BereichNavigation = new TemplateStudiengangBereich { Bereich = "Gesundheit" };
            // Grade 1.74 with 5 credit points and grade 2.0 with 10 credit points give a weighted
            // average of (8.7 + 20) / 15 = 1.913, expected rounded to 1.9.
            tk.TeilnehmerModules.Add(new TeilnehmerModule { ModulID = statistik, ModulTypId = 1, Note = 1.74, CreditPoints = 5, StartDatum = new DateTime(2025, 5, 1) });
            tk.TeilnehmerModules.Add(new TeilnehmerModule { ModulID = ethik, ModulTypId = 2, Note = 2.0, CreditPoints = 10, StartDatum = new DateTime(2025, 11, 3) });
        });
        // The assessment belongs to the first module and counts towards the final grade. The two
        // stored attempts graded 30 and 40 lead to attempt 3 and "endgültig nicht bestanden" in
        // the expected output, which is why not all exams are passed.
        var detail = new ModulLZDetail { Bezeichnung = "Hausarbeit 1", ModulLZ = new ModulLZ { ModulID = statistik, LZFormID = 15, Endnote = true } };
        Db.Save(factory, c => c.AddRange(new Modul { IDModul = statistik, ModulName = "Statistik", ModulCode = "M1" }, new Modul { IDModul = ethik, ModulName = "Ethik" }, detail));
        Db.Save(factory, c => c.Add(new StudiumLZModule
        {
            STUDID = studid, KURSKEY = Tln.Kurs, ModulLZDetailID = detail.IDModulLZDetail, Bewertung = 40, EinreichungDatum = new DateTime(2025, 6, 2),
            StudiumLZModuleVersuches = { new() { Versuch = 1, Note = 30 }, new() { Versuch = 2, Note = 40 } }
        }));
        var uebersicht = new TeilnehmerLeistungsuebersicht(factory, new Services(factory, repository).Lernziele, repository);

        var vm = await uebersicht.Leistungsuebersicht(studid, Tln.Kurs);

        Assert.Equal(("Frau Jörg Muster", "Gesundheit"), (vm.VollerName, vm.Bereich));
        Assert.Equal((1.9m, false), (vm.Durchschnittsnote, vm.AllePruefungenBestanden));
        var arbeit = Assert.Single(vm.Leistungen, l => l.Titel == "Hausarbeit 1");
        // The submission date 2 June 2025 falls in the summer semester "SS 25", and the date is
        // expected in dd.MM.yyyy form.
        Assert.Equal(("Statistik", "02.06.2025", "SS 25", 3), (arbeit.Art, arbeit.Datum, arbeit.Semester, arbeit.Versuch));
        Assert.Equal((40, "endgültig nicht bestanden"), (arbeit.Bewertung, arbeit.Status));
        var modul = Assert.Single(vm.Leistungen, l => l.Titel == "Ethik");
        // The start on 3 November 2025 puts the module in "WS 25/26". The grade is shown with one
        // decimal, and the bonus equals the module's 10 credit points.
        Assert.Equal(("2.0", "bestanden", "WS 25/26", 10.0), (modul.Note, modul.Status, modul.Semester, modul.Bonus));
    }

    [Fact]
    public void J60_Start_link_carries_participant_course_and_event_in_base64()
    {
        // Built without a database, so the link comes only from the arguments.
        var proctorio = new TeilnehmerProctorio(null);
        string B64(string s) => Convert.ToBase64String(Encoding.UTF8.GetBytes(s));
        // The expected course segment is the Base64 of the key's UTF-8 bytes followed by the three
        // bytes 0, 1 and 0.
        var key = Convert.ToBase64String(Encoding.UTF8.GetBytes(Tln.Kurs).Concat(new byte[] { 0, 1, 0 }).ToArray());

        Assert.Equal($"/proctorio/welcome/{B64("4711")}/{key}/{B64("12")}", proctorio.GetProctorioStartLink(4711, Tln.Kurs, 12));
        // The optional fourth argument adds one more Base64 segment at the end of the path.
        Assert.Equal($"/proctorio/welcome/{B64("4711")}/{key}/{B64("12")}/{B64("3")}", proctorio.GetProctorioStartLink(4711, Tln.Kurs, 12, 3));
    }

    [Fact]
    public void J61_Signature_base_encodes_per_RFC_3986_and_sorts_the_parameters()
    {
        // The space and the characters !*'() are percent-encoded, while ~-._ stay as they are.
        Assert.Equal("a%20b%21%2A%27%28%29~-._", "a b!*'()~-._".ToRfc3986EncodedString());

        // RFC 5849 3.4.1.3.2: parameters sorted by name; the signature itself is left out.
        var parameters = new NameValueCollection { { "user_id", "7" }, { "launch_url", "https://editor2.example/proctorio/exam/a b" }, { "oauth_signature", "x" }, { "exam_tag", "" } };
        // The expected order is exam_tag, launch_url, user_id, and oauth_signature is dropped. The
        // empty value still gives "exam_tag=", and the ':' and '/' characters and the space inside
        // the URL value are encoded.
        Assert.Equal("exam_tag=&launch_url=https%3A%2F%2Feditor2.example%2Fproctorio%2Fexam%2Fa%20b&user_id=7",
            parameters.ToNormalizedString(new[] { "oauth_signature" }));
    }

    [Fact]
    public void J62_Rest_period_moves_open_dates_from_its_start_by_its_months()
    {
        var (factory, repository, studid) = Tln.Create(tk =>
        {
            // Of the three payments, 1 March lies after the rest start and is open. 1 January lies
            // before the start, and 1 April is already paid.
            tk.Zahlungs.Add(new Zahlung { ZahlDatSoll = new DateTime(2026, 3, 1) });
            tk.Zahlungs.Add(new Zahlung { ZahlDatSoll = new DateTime(2026, 1, 1) });
            tk.Zahlungs.Add(new Zahlung { ZahlDatSoll = new DateTime(2026, 4, 1), ZahlDatIST = new DateTime(2026, 1, 5) });
            tk.StudiumLHModuls.Add(new StudiumLHModul { ModulLehreinheitTemplateID = Guid.NewGuid(), Versanddatum = new DateTime(2026, 3, 15) });
            tk.TeilnehmerModules.Add(new TeilnehmerModule { ModulID = Guid.NewGuid(), StartDatum = new DateTime(2026, 4, 1) });
        });

        // 15.02. to 10.05.: February counts, May too as it is entered past its first day: 4 months.
        new Services(factory, repository).Ruhezeit().SetTeilnehmerRuhezeit(new StudentKur { STUDID = studid, KURSKEY = Tln.Kurs }, new DateTime(2026, 2, 15), new DateTime(2026, 5, 10));

        using var c = factory.CreateDbContext();
        // Only the open payment after the start moves by four months, from 1 March to 1 July. The
        // earlier one and the paid one keep their dates.
        Assert.Equal(new[] { new DateTime(2026, 1, 1), new DateTime(2026, 4, 1), new DateTime(2026, 7, 1) }, c.Zahlungs.Select(z => z.ZahlDatSoll.Value).OrderBy(d => d));
        Assert.Equal(new DateTime(2026, 7, 15), c.StudiumLHModuls.Single().Versanddatum);
        // The mailing date moves from 15 March to 15 July and the module start from 1 April to 1
        // August, so these shift by the same four months.
        Assert.Equal(new DateTime(2026, 8, 1), c.TeilnehmerModules.Single().StartDatum);
        Assert.Equal((new DateTime(2026, 2, 15), new DateTime(2026, 5, 10)), c.Ruhezeitens.Select(r => new { r.Beginn, r.Ende }).AsEnumerable().Select(r => (r.Beginn, r.Ende)).Single());
    }

    [Fact]
    public void J63_Current_payment_prefers_this_month_then_the_next_future_then_the_latest_past()
    {
        // No dependencies are given, so the selection works only on the payments passed in.
        var ruhezeit = new TeilnehmerRuhezeit(null, null, null, null);
        // The first day of the current month, so the candidates below sit whole months before or
        // after today.
        var monat = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
        Zahlung Z(DateTime d, int? adresse = 1) => new() { ZahlDatSoll = d, Adresse = adresse };
        var diesen = Z(monat); var kuenftig = Z(monat.AddMonths(2)); var frueher = Z(monat.AddMonths(-3)); var spaeter = Z(monat.AddMonths(-1));

        // A payment in the current month wins over the future and the past ones.
        Assert.Same(diesen, ruhezeit.GetCurrentZahlung(new StudentKur { Zahlungs = { kuenftig, diesen, frueher } }));
        // The current-month entry has no address and is passed over, so the next future payment is
        // chosen.
        Assert.Same(kuenftig, ruhezeit.GetCurrentZahlung(new StudentKur { Zahlungs = { Z(monat, null), kuenftig, frueher } }));
        // The only later payment lacks an address, so the most recent past one wins: one month
        // back rather than three.
        Assert.Same(spaeter, ruhezeit.GetCurrentZahlung(new StudentKur { Zahlungs = { frueher, spaeter, Z(monat.AddMonths(1), null) } }));
        Assert.Null(ruhezeit.GetCurrentZahlung(new StudentKur()));
    }

    [Fact]
    public void J63_Support_period_adds_a_payment_like_the_current_one_and_opens_the_participant()
    {
        var (factory, repository, studid) = Tln.Create(tk =>
        {
            tk.StatusID = "o";
            tk.Zahlungs.Add(new Zahlung { ZahlDatSoll = DateTime.Today, Adresse = 7, SepaLastschriftArt = 2 });
            tk.StudiumDokumentes.Add(new StudiumDokumente { DatumVon = new DateTime(2025, 1, 1), DatumBis = new DateTime(2025, 12, 31) });
        });
        DateTime von = new(2026, 1, 1), bis = new(2026, 12, 31), umsatz = new(2026, 1, 15);

        // The method works on the tracked entity passed in, with its payments, documents and
        // student loaded. The changes are stored only by this context's SaveChanges.
        using (var c = factory.CreateDbContext())
        {
            var tk = c.StudentKurs.Include(t => t.Zahlungs).Include(t => t.StudiumDokumentes).Include(t => t.STUD).Single();
            new Services(factory, repository).Ruhezeit().SetTeilnehmerBetreuungszeitraum(tk, von, bis, umsatz, true, 99m, repository);
            c.SaveChanges();
        }

        using var check = factory.CreateDbContext();
        var tn = check.StudentKurs.Include(t => t.StatusVerlaufs).Single();
        Assert.Equal(("p", von, bis), (tn.StatusID, tn.BetreuungBeginn.Value, tn.BetreuungEnde.Value));
        Assert.Equal("p", Assert.Single(tn.StatusVerlaufs).StatusID);
        var neu = check.Zahlungs.Single(z => z.BetragSoll == 99m);
        // The new payment takes its address 7 and SEPA type 2 from the current payment. The
        // booking date 15 January 2026 becomes both the target date and the due date.
        Assert.Equal((umsatz, umsatz, 7, 2, 14), (neu.ZahlDatSoll.Value, neu.FaelligkeitDat.Value, neu.Adresse.Value, neu.SepaLastschriftArt.Value, neu.GebuehrArtID.Value));
        // The existing document's end date is moved to the end of the new support period.
        Assert.Equal(bis, check.StudiumDokumentes.Single().DatumBis);
    }

    [Fact]
    public async Task J63_Support_periods_booked_in_turn_each_open_their_participant()
    {
        var (factory, repository, erster) = Tln.Create(tk => tk.StatusID = "o");
        // A second enrolment in the same course, saved separately so that it gets its own key.
        var zweiter = new StudentKur { StatusID = "o", KURSKEY = Tln.Kurs, STUD = new Student { PIDNavigation = new Person { Vorname = "Ada", Nachname = "Muster" } } };
        Db.Save(factory, c => c.Add(zweiter));
        var service = new Services(factory, repository).Teilnehmer();

        foreach (var studid in new[] { erster, zweiter.STUDID })
            Assert.True(await service.SetTeilnehmerBetreuungszeitraum(studid, Tln.Kurs, new DateTime(2026, 1, 1), new DateTime(2026, 12, 31), null, true, 99m, ""));

        using var c = factory.CreateDbContext();
        Assert.All(c.StudentKurs.Include(t => t.StatusVerlaufs).ToList(), t => Assert.Equal("p", Assert.Single(t.StatusVerlaufs).StatusID));
    }

    [Fact]
    public async Task J63_Support_period_view_without_support_dates_or_without_a_booking()
    {
        var (factory, repository, studid) = Tln.Create();
        var service = new Services(factory, repository).Teilnehmer();

        var view = await service.GetBetreuungszeitenViewModel(studid, Tln.Kurs);
        // Without support dates the view shows DateTime.MinValue for both start and end, yet it
        // still offers extension options.
        Assert.Equal((DateTime.MinValue, DateTime.MinValue), (view.BetreuungszeitStart, view.BetreuungszeitEnde));
        Assert.NotEmpty(view.VerlaengerungsOptionen);
        // An enrolment in a course the participant is not in gives null.
        Assert.Null(await service.GetBetreuungszeitenViewModel(studid, "K2"));
    }

    [Fact]
    public void J63_Booking_period_recurs_every_year()
    {
        var service = new Services(Tln.Create().factory, Tln.Create().repository).Teilnehmer();
        // The year 2000 dates are expected to match today in any year. The first period covers the
        // whole year, while the second covers only 1 January, so the false assertion assumes the
        // test does not run on New Year's Day.
        var jahr = new Buchungszeitraum { Von = new DateTime(2000, 1, 1), Bis = new DateTime(2000, 12, 31, 23, 59, 0) };
        var neujahr = new Buchungszeitraum { Von = new DateTime(2000, 1, 1), Bis = new DateTime(2000, 1, 1) };

        Assert.True(service.IsInBuchungszeitraum(new List<Buchungszeitraum> { neujahr, jahr }));
        Assert.False(service.IsInBuchungszeitraum(new List<Buchungszeitraum> { neujahr }));
    }
}
