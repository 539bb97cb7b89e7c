/*
 * Registration tests over a SQLite administration database and over the DMS HTTP client.
 * RegistrationTests seeds a programme and related rows, then calls TeilnehmerAnmeldung for fee
 * calculation and discount-code checks and TeilnehmerAnmeldecenterService for student files,
 * requirements and the admission route. RegistrationDmsTests points DMSHttpClient at the shared
 * web API fixture: each test resets the fixture, sets the reply for one endpoint, runs the call,
 * and then inspects both the result and the recorded request body. The completion-document tests
 * also read back the archive and document rows that the service writes.
 */
using System.Text.Json;
using AcademyOne.Stubs;
using Microsoft.EntityFrameworkCore;
using lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Teilnehmer;
using lorvirex.AcademyOne.DomainLayer.Core.HttpClients.A1DMSWebApi;
using lorvirex.AcademyOne.Models.Core.Verwaltung;

namespace AcademyOne.Tests;

/// <summary>Registration: pricing and discount codes (J43), student files and admission route (J45).</summary>
public class RegistrationTests
{
    /// <summary>
    /// Base programme S1 with a fee of 1000 over 12 months; the optional action changes fields
    /// before the row is stored.
    /// </summary>
    static TemplateStudiengang Programm(Action<TemplateStudiengang>? set = null)
    {
        var programm = new TemplateStudiengang { STUDGANGKEY = "S1", Studiengang = "Fachwirt", Bereich = 9, Kursgebuehr = 1000, LaufzeitNormal = 12, LMGebuehr = 1200, LaufzeitMax = 24, LCID = 1031 };
        set?.Invoke(programm);
        return programm;
    }

    /// <summary>
    /// Seeds the extra rows with the programme appended and returns CalculateBasisPreis's (total,
    /// monthly rate). The key asked for is always S1, so changing STUDGANGKEY makes the lookup
    /// fail.
    /// </summary>
    static async Task<(float, double)> Preis(TemplateStudiengang programm, int? variante = null, bool erwRaten = false, bool online = false, bool soz = false,
        int? partner = null, float? kurs2 = null, float? skonto = null, params object[] rows)
    {
        var factory = Db.Create<A1VerwaltungContext>(foreignKeys: false);
        Db.Save(factory, c => c.AddRange(rows.Append(programm).ToArray()));
        // The DMS client is null; the price and code calls in these tests run without it.
        return await new TeilnehmerAnmeldung(factory, null!).CalculateBasisPreis("S1", variante, erwRaten, online, soz, partner, kurs2, skonto);
    }

    [Fact]
    public async Task J43_CalculateBasisPreis_takes_the_course_fee_then_course2_discount_then_cash_discount_and_spreads_it_over_the_instalments()
    {
        // 1000 less 10 % for the second course is 900, less 2 % cash discount is 882, and 882 over
        // the 12 normal months is 73.5.
        Assert.Equal((882f, 73.5), await Preis(Programm(), kurs2: 10, skonto: 2));
    }

    [Theory]
    // type 3: online in percent, social status in euro: social status comes off first (1000 - 100 = 900, then 10 % = 810)
    [InlineData(3, true, false, 10f, 100f, 0f, 810f)]
    // type 3: both in euro, one after the other
    [InlineData(3, false, false, 10f, 100f, 0f, 890f)]
    // type 1: online plus social status takes its own combined rate
    [InlineData(1, false, false, 10f, 100f, 15f, 850f)]
    // no type and amounts in euro: the combined amount
    [InlineData(null, false, false, 10f, 100f, 15f, 985f)]
    public async Task J43_online_and_social_discounts_combine_by_discount_type(int? art, bool onlineProzent, bool sozProzent, float online, float soz, float beide, float preis)
    {
        // Enables the reduction and sets the type, the percent flags and the three amounts; only
        // the total is asserted.
        var programm = Programm(p =>
        {
            p.ermaessigung = true; p.ErmaessigungsArt = art; p.RabattOnlineInProzent = onlineProzent; p.RabattSozStatusInProzent = sozProzent;
            p.RabattOnline = online; p.RabattSozStatus = soz; p.RabattOnlineSozStatus = beide;
        });

        // Worked cases: type 1 gives 1000 less 15 % = 850, and no type gives 1000 less the
        // combined 15 = 985.
        Assert.Equal(preis, (await Preis(programm, online: true, soz: true)).Item1);
    }

    [Fact]
    public async Task J43_variant_fee_wins_and_a_percentage_partner_discount_is_taken_from_the_undiscounted_base()
    {
        // The variant row supplies a fee of 2000 and 10 months; the partner with Rabatttyp 2 gives
        // 10 % off.
        var rows = new object[]
        {
            new TemplateStudiengangVarianten { Id = 4, STUDGANGKEY = "S1", GesamtGebuehr = 2000, DauerMonate = 10 },
            new Rabattpartner { ID = 6, Institut = 2, Rabatttyp = 2, Rabattwert = 10 }
        };
        // 2000 - 10 % course 2 = 1800, minus 10 % of 2000 = 1600, over 10 months
        Assert.Equal((1600f, 160.0), await Preis(Programm(), variante: 4, erwRaten: true, partner: 6, kurs2: 10, rows: rows));
    }

    [Fact]
    public async Task J43_an_unknown_programme_throws()
    {
        // With the programme stored as X, the lookup for S1 finds nothing and the call throws
        // ArgumentNullException.
        await Assert.ThrowsAsync<ArgumentNullException>(() => Preis(Programm(p => p.STUDGANGKEY = "X")));
    }

    /// <summary>
    /// Seeds four partners of institute 2 and returns the ID of the partner that CheckRabattCode
    /// accepts, or null.
    /// </summary>
    static async Task<int?> Code(string code, string? studgangkey = null, DateTime? start = null)
    {
        var factory = Db.Create<A1VerwaltungContext>(foreignKeys: false);
        // HERBST is valid through today and tied to one course start. ALT expired yesterday.
        // BEREICH5 is limited to area 5, while the programme is in area 9. ANDERER is limited to
        // programme S2.
        Db.Save(factory, c => c.AddRange(Programm(),
            new Rabattpartner { ID = 1, Institut = 2, Aktuell = true, Rabattcode = "HERBST", Rabatttyp = 1, Rabattwert = 50, GueltigBis = DateTime.Today,
                RabattpartnerKursstarts = { new RabattpartnerKursstart { Startdatum = new DateTime(2026, 10, 1) } } },
            new Rabattpartner { ID = 2, Institut = 2, Aktuell = true, Rabattcode = "ALT", GueltigBis = DateTime.Today.AddDays(-1) },
            new Rabattpartner { ID = 3, Institut = 2, Aktuell = true, Rabattcode = "BEREICH5",
                RabattpartnerFachbereiches = { new RabattpartnerFachbereiche { TemplateStudiengangBereichId = 5 } } },
            new Rabattpartner { ID = 4, Institut = 2, Aktuell = true, Rabattcode = "ANDERER",
                RabattpartnerStudiengaenges = { new RabattpartnerStudiengaenge { STUDGANGKEY = "S2" } } }));
        return (await new TeilnehmerAnmeldung(factory, null!).CheckRabattCode(code, studgangkey, start))?.ID;
    }

    [Fact]
    public async Task J43_CheckRabattCode_finds_a_valid_code()
    {
        // HERBST is accepted: it has no programme limit, the start equals its one course start,
        // and a GueltigBis of today still counts as valid.
        Assert.Equal(1, await Code("HERBST", "S1", new DateTime(2026, 10, 1)));
    }

    [Theory]
    [InlineData("", null)]
    [InlineData("ALT", null)]
    [InlineData("HERBST", "2026-11-01")]
    [InlineData("BEREICH5", null)]
    [InlineData("ANDERER", null)]
    public async Task J43_CheckRabattCode_refuses_expired_codes_other_starts_areas_and_programmes(string code, string? start)
    {
        // Each case breaks one rule: an empty code, an expiry before today, a start other than
        // HERBST's course start, an area other than the programme's, or a programme other than S1.
        Assert.Null(await Code(code, "S1", start is null ? null : DateTime.Parse(start)));
    }

    /// <summary>
    /// Student 7 is person 1 on admission route 1, with a visible file 10 and a hidden file 11.
    /// Requirement 20 belongs to route 1, 21 to route 2 and 5 to no route. File 10 holds student
    /// requirements 40, 41 and 42 for them, in that order.
    /// </summary>
    static async Task<SqliteContextFactory<A1VerwaltungContext>> Akten()
    {
        var factory = Db.Create<A1VerwaltungContext>(foreignKeys: false);
        Db.Save(factory, c => c.AddRange(Programm(),
            new Zulassungswege { Id = 1, Bezeichnung = "Abitur" },
            new Zulassungswege { Id = 2, Bezeichnung = "Beruf" },
            new Person { PID = 1, Vorname = "Ada", Nachname = "Berg", Zulassungsweg = 1 },
            new Student { STUDID = 7, PID = 1 },
            new StudentAkten { StudentAkteId = 10, STUDID = 7, STUDGANGKEY = "S1" },
            new StudentAkten { StudentAkteId = 11, STUDID = 7, STUDGANGKEY = "S1", IsHidden = true },
            new Voraussetzungen { VoraussetzungId = 20, NameExtern = "Zeugnis", Upload = true, OnlineAnmeldung = true, Zulassungsweg = 1 },
            new Voraussetzungen { VoraussetzungId = 21, NameExtern = "Nachweis Beruf", Upload = true, OnlineAnmeldung = true, Zulassungsweg = 2 },
            new Voraussetzungen { VoraussetzungId = 5, NameExtern = "Exmatrikulation", Upload = true, OnlineAnmeldung = true },
            new TemplateStudiengangVoraussetzungen { TemplateStudiengangVoraussetzungId = 30, STUDGANGKEY = "S1", VoraussetzungId = 20, OnlineAnmeldung = true, Upload = true },
            new TemplateStudiengangVoraussetzungen { TemplateStudiengangVoraussetzungId = 31, STUDGANGKEY = "S1", VoraussetzungId = 21, OnlineAnmeldung = true, Upload = true },
            new TemplateStudiengangVoraussetzungen { TemplateStudiengangVoraussetzungId = 32, STUDGANGKEY = "S1", VoraussetzungId = 5, OnlineAnmeldung = true, Upload = true },
            new StudentVoraussetzungen { StudentVoraussetzungId = 40, StudentAkteId = 10, TemplateStudiengangVoraussetzungId = 30 },
            new StudentVoraussetzungen { StudentVoraussetzungId = 41, StudentAkteId = 10, TemplateStudiengangVoraussetzungId = 31 },
            new StudentVoraussetzungen { StudentVoraussetzungId = 42, StudentAkteId = 10, TemplateStudiengangVoraussetzungId = 32 }));
        return factory;
    }

    // GetAktenInformationen needs SQL APPLY (a nested collection with FirstOrDefault), which SQLite lacks: no test here.
    [Fact]
    public async Task J45_TeilnehmerAnmeldecenterService_shows_the_open_file_with_the_requirements_of_the_admission_route()
    {
        var service = new TeilnehmerAnmeldecenterService(await Akten());

        // Only file 10 comes back; the hidden file 11 is not listed.
        var item = Assert.Single(await service.CheckAkten(7));
        Assert.Equal((10, "Deine Uploads", "Abitur"), (item.AkteId, item.Text, item.Zulassungsweg.Bezeichnung));
        var akte = await service.GetStudentAkte(10, 7);
        // The route-2 requirement is left out for a route-1 person, while the routeless one stays;
        // Order() sorts the names so the assertion does not depend on result order.
        Assert.Equal(new[] { "Exmatrikulation", "Zeugnis" }, akte.AktenVoraussetzungen.Select(v => v.Name).Order());
        Assert.Equal("Zeugnis", (await service.GetAktenUploadInfos(40, 7)).Name);
        // Requirement 40 belongs to student 7, so asking as student 8 gives null.
        Assert.Null(await service.GetAktenUploadInfos(40, 8));
        // Counts the two seeded admission routes.
        Assert.Equal(2, (await service.GetZulassungswegsAsync()).Count);
    }

    [Fact]
    public async Task J45_SetZulassungsWeg_stores_the_route_and_marks_the_requirements_it_no_longer_needs()
    {
        var factory = await Akten();

        // Moves student 7 to route 2, with false as the second argument.
        await new TeilnehmerAnmeldecenterService(factory).SetZulassungsWeg(2, false, 7);

        using var context = factory.CreateDbContext();
        Assert.Equal(2, context.People.Single().Zulassungsweg);
        // For rows 40, 41 and 42: route-1 requirement 20 is not needed, route-2 requirement 21 is
        // needed, and routeless requirement 5 is not needed while the flag is false.
        Assert.Equal(new bool?[] { true, false, true }, context.StudentVoraussetzungens.OrderBy(v => v.StudentVoraussetzungId).Select(v => v.NichtErforderlich).ToArray());

        // Saved again with enrolment elsewhere: the requirement without a route (5) is needed again.
        await new TeilnehmerAnmeldecenterService(factory).SetZulassungsWeg(2, true, 7);
        // The projection queries the database again, so the context opened before the second call
        // still sees the new values.
        Assert.Equal(new bool?[] { true, false, false }, context.StudentVoraussetzungens.OrderBy(v => v.StudentVoraussetzungId).Select(v => v.NichtErforderlich).ToArray());
    }

    [Fact]
    public void J45_AllIndexesOf_finds_non_overlapping_matches()
    {
        // Matching resumes after each match, so in "aaaa" the pattern "aa" is found at 0 and 2,
        // not at 1.
        Assert.Equal(new[] { 0, 2 }, TeilnehmerAnmeldecenterService.AllIndexesOf("aaaa", "aa"));
        // An empty pattern is rejected with ArgumentException.
        Assert.Throws<ArgumentException>(() => TeilnehmerAnmeldecenterService.AllIndexesOf("a", ""));
    }
}

/// <summary>Registration confirmation (J44) and completion documents (J46) through the DMS client against the web API stand-in.</summary>
[Collection("WebApiStandIn")]
public class RegistrationDmsTests
{
    /// <summary>
    /// JSON string returned as the DMS reply body; the tests expect the resulting bytes to read as
    /// "%PDF-1.4" in ASCII.
    /// </summary>
    const string Pdf = "\"JVBERi0xLjQ=\"";
    /// <summary>
    /// Shared fixture of the WebApiStandIn collection; xUnit runs the tests of one collection one
    /// at a time, so the reset at the start of each test holds for its whole run.
    /// </summary>
    readonly WebApiStandInFixture standIn;

    public RegistrationDmsTests(WebApiStandInFixture standIn) => this.standIn = standIn;

    /// <summary>
    /// Each call builds a new HttpClient against the fixture's base address.
    /// </summary>
    DMSHttpClient Dms() => new(new HttpClient { BaseAddress = standIn.BaseAddress });

    [Fact]
    public async Task J44_GenerateAnmeldebestaetigung_sends_participant_and_fee_fields_to_template_50_and_returns_the_pdf()
    {
        // Resetting first means the recorded request list holds only this test's call.
        await standIn.ResetAsync();
        await standIn.SetResponseAsync("POST", "/api/DMSController/GetStudiengangDokumentAsPDF", 200, "application/json", Pdf);

        // Student 7 with contract partner 1, which is the seeded person; the last argument is the
        // remark that ends the Zusatztexte field.
        var pdf = await new TeilnehmerAnmeldung(Anmeldung(), Dms()).GenerateAnmeldebestaetigung(7, 1, "S1", new DateTime(2026, 10, 1), null, null, "Bitte Rückruf");

        Assert.Equal("%PDF-1.4", System.Text.Encoding.ASCII.GetString(pdf));
        var sent = JsonDocument.Parse(Assert.Single(await standIn.GetRequestsAsync()).Body).RootElement;
        // The template number 50 and the programme key sit at the top level of the JSON; the
        // document fields sit under layoutData.
        Assert.Equal((50, "S1"), (sent.GetProperty("dmsid").GetInt32(), sent.GetProperty("studgangkey").GetString()));
        var felder = sent.GetProperty("layoutData");
        // Ort comes from the student's address, EMail from the person's contact data, and Dauer
        // from DauerMonate 12.
        Assert.Equal(("Hamburg", "ada@example.org", "12 Monate", 1), (felder.GetProperty("Ort").GetString(), felder.GetProperty("EMail").GetString(),
            felder.GetProperty("Dauer").GetString(), felder.GetProperty("ShowVertragspartner").GetInt32()));
        // Name is built from the Anrede and Titel lookups plus the first and last name; VPName
        // repeats it because the contract partner is the same person.
        Assert.Equal(("Frau Dr. Ada Berg", "Frau Dr. Ada Berg"), (felder.GetProperty("Name").GetString(), felder.GetProperty("VPName").GetString()));
        // LCID 1031 formats 1200 in German style as 1.200,00 €, and the MwSt value 19 appears in
        // the text.
        Assert.StartsWith("Gesamtgebühr: 1.200,00 € (inklusive 19% MwSt.)", felder.GetProperty("Gebuehren").GetString());
        // Rate is set, so 1200 over 12 months gives 12 instalments of 100,00 €.
        Assert.Contains("Raten: 12 x 100,00 €", felder.GetProperty("Gebuehren").GetString());
        Assert.EndsWith("Ihre Bemerkung:\nBitte Rückruf", felder.GetProperty("Zusatztexte").GetString());
    }

    [Fact]
    public async Task J44_a_failing_DMS_gives_null_and_a_contract_partner_not_found_still_sets_the_flag_only()
    {
        await standIn.ResetAsync();
        await standIn.SetResponseAsync("POST", "/api/DMSController/GetStudiengangDokumentAsPDF", 500, null, null);

        // Contract partner 99 does not exist and the DMS answers 500, so the result is null.
        Assert.Null(await new TeilnehmerAnmeldung(Anmeldung(), Dms()).GenerateAnmeldebestaetigung(7, 99, "S1", DateTime.Today, null, null, ""));

        // The request is still sent and recorded: ShowVertragspartner is 1, but no VPName field is
        // written.
        var felder = JsonDocument.Parse(Assert.Single(await standIn.GetRequestsAsync()).Body).RootElement.GetProperty("layoutData");
        Assert.Equal((1, false), (felder.GetProperty("ShowVertragspartner").GetInt32(), felder.TryGetProperty("VPName", out _)));
    }

    /// <summary>
    /// Programme S1 at 1200 over 12 months, person 1 with Anrede and Titel lookups and a private
    /// e-mail, student 7 with one address, and four text resources.
    /// </summary>
    static SqliteContextFactory<A1VerwaltungContext> Anmeldung()
    {
        var factory = Db.Create<A1VerwaltungContext>(foreignKeys: false);
        Db.Save(factory, c => c.AddRange(
            new TemplateStudiengang { STUDGANGKEY = "S1", Studiengang = "Fachwirt", Kursgebuehr = 1200, DauerMonate = 12, Rate = true, LCID = 1031, MwSt = 19 },
            new lst_Anrede { ID = 1, Anrede = "Frau" }, new lst_Titel { ID = 2, Titel = "Dr." },
            new Person { PID = 1, Anrede = 1, Titel = 2, Vorname = "Ada", Nachname = "Berg", Kontaktdatens = { new Kontaktdaten { EmailPriv = "ada@example.org" } } },
            new Student { STUDID = 7, PID = 1, Adresses = { new Adresse { AID = 3, Strasse = "Weg 1", Plz = "20095", Ort = "Hamburg", Land = "D" } } },
            new TextRessourcen { Name = "Step1Widerrufbelehrungheadline", Text = "W" }, new TextRessourcen { Name = "Step1Widerrufbelehrung", Text = "W" },
            new TextRessourcen { Name = "Step1WiderrufsfolgenHeadline", Text = "F" }, new TextRessourcen { Name = "Step1Widerrufsfolgen", Text = "F" }));
        return factory;
    }

    /// <summary>
    /// Document 5 of student 7 in course K1, with type 3, clerk "alt" and dispatch type 1;
    /// mitDokument adds stored content of two bytes.
    /// </summary>
    static SqliteContextFactory<A1VerwaltungContext> Abschluss(bool mitDokument)
    {
        var factory = Db.Create<A1VerwaltungContext>(foreignKeys: false);
        var dokument = new StudentKursAbschlussDokumente { StudentKursAbschlussDokumenteId = 5, STUDID = 7, KURSKEY = "K1", Typ = 3, Herkunft = 1, Sachbearbeiter = "alt", VersandTypId = 1 };
        if (mitDokument)
            dokument.StudentKursAbschlussDokumenteDokument = new StudentKursAbschlussDokumenteDokument { Dokument = new byte[] { 1, 2 } };
        Db.Save(factory, c => c.Add(dokument));
        return factory;
    }

    [Fact]
    public async Task J46_CreateAbschlussdokumentForOC_archives_the_old_document_and_stores_the_fetched_one_released()
    {
        await standIn.ResetAsync();
        await standIn.SetResponseAsync("POST", "/api/DMSController/GetAbschlussDokumentAsPDF", 200, "application/json", Pdf);
        var factory = Abschluss(mitDokument: true);

        // Document 5 is fetched anew with clerk id 9.
        Assert.True(await new TeilnehmerAbschlussdokumente(factory, Dms()).CreateAbschlussdokumentForOC(5, 9, "Sachbearbeiter"));

        var sent = JsonDocument.Parse(Assert.Single(await standIn.GetRequestsAsync()).Body).RootElement;
        // The request carries document type 3 as dmsid, the student and course keys, and the clerk
        // id under layoutData.
        Assert.Equal((3, 7, "K1", 9), (sent.GetProperty("dmsid").GetInt32(), sent.GetProperty("studid").GetInt32(), sent.GetProperty("kursKey").GetString(),
            sent.GetProperty("layoutData").GetProperty("@sachbearbeiterid").GetInt32()));
        using var context = factory.CreateDbContext();
        var archiv = context.StudentKursAbschlussDokumenteArchivs.Single();
        // The archive row keeps the old clerk, the old bytes 1 and 2, and dispatch type 1.
        Assert.Equal(("alt", "1,2", (int?)1), (archiv.Sachbearbeiter, string.Join(",", archiv.Dokument), archiv.VersandTypId));
        var neu = context.StudentKursAbschlussDokumentes.Include(d => d.StudentKursAbschlussDokumenteDokument).Single();
        // The current row now has the new clerk, dispatch type 3, OCFreigeschaltet set and the
        // fetched PDF bytes.
        Assert.Equal(("Sachbearbeiter", (int?)3, (bool?)true, "%PDF-1.4"), (neu.Sachbearbeiter, neu.VersandTypId, neu.OCFreigeschaltet,
            System.Text.Encoding.ASCII.GetString(neu.StudentKursAbschlussDokumenteDokument.Dokument)));
    }

    /// <summary>
    /// Id 5 with a 200 reply stores a new content row; a 500 reply, or the unknown id 6, returns
    /// false and stores nothing.
    /// </summary>
    [Theory]
    [InlineData(5, 200, true)]
    [InlineData(5, 500, false)]
    [InlineData(6, 200, false)]
    public async Task J46_without_a_stored_document_the_fetched_one_gets_a_new_row_and_failures_change_nothing(int id, int status, bool stored)
    {
        await standIn.ResetAsync();
        await standIn.SetResponseAsync("POST", "/api/DMSController/GetAbschlussDokumentAsPDF", status, "application/json", Pdf);
        var factory = Abschluss(mitDokument: false);

        Assert.Equal(stored, await new TeilnehmerAbschlussdokumente(factory, Dms()).CreateAbschlussdokumentForOC(id, null, "Sachbearbeiter"));

        using var context = factory.CreateDbContext();
        // With no previous content there is nothing to archive in any case.
        Assert.Empty(context.StudentKursAbschlussDokumenteArchivs);
        Assert.Equal(stored, context.StudentKursAbschlussDokumenteDokuments.Any());
    }
}
