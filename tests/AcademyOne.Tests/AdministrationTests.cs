/*
 * Runs the administration services on SQLite contexts and checks their query results, the rows
 * they save, the files they copy, their protocol entries and the mails in the pickup folder.
 * Verwaltung builds the common setup: a context factory, a repository over it and a root folder
 * where the institute's mails land. Mails and Body read those mails back. Rechnungen and the
 * Revisionen class each seed one fixed data set on top of that setup, and the theories vary it
 * through their parameters.
 */
using AcademyOne.Stubs;
using lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Aktionen;
using lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Bildungspartner;
using lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Lernblitz;
using lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Module;
using lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Rechnungswesen;
using lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Revision;
using lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Veranstaltung;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Teilnehmer;
using lorvirex.AcademyOne.Models.Core.Dokumente;
using lorvirex.AcademyOne.Models.Core.Enums;
using lorvirex.AcademyOne.Models.Core.Protokoll;
using lorvirex.AcademyOne.Models.Core.Repositories;
using lorvirex.AcademyOne.Models.Core.Verwaltung;
using Microsoft.EntityFrameworkCore;

namespace AcademyOne.Tests;

/// <summary>
/// Administration services (J38–J42) on SQLite. Foreign keys are off where the lookup rows of a
/// participant would only be filler; Db.Save gives NOT NULL text and byte columns an empty value.
/// </summary>
public class AdministrationTests
{
    /// <summary>An administration database without foreign keys, its default institute writing mails into a pickup folder.</summary>
    internal static (SqliteContextFactory<A1VerwaltungContext> factory, VerwaltungRepository repository, string root) Verwaltung()
    {
        // The root holds the pickup folder and the mail template. Mails reads the messages back
        // from below it.
        var root = Db.NewFolder();
        var factory = Db.Create<A1VerwaltungContext>(foreignKeys: false);
        var institut = Db.Institut(2, true, root);
        // Mails reads *.eml files from the "pickup" folder under root, so the institute's pickup
        // directory must stay this folder.
        institut.UseMSPickUp = true;
        institut.MSPickUpDirectory = Directory.CreateDirectory(Path.Combine(root, "pickup")).FullName;
        institut.EmailTemplateFile = Path.Combine(root, "template.html");
        // The template file is written before the institute row is saved, so it already exists
        // when a service builds a mail.
        File.WriteAllText(institut.EmailTemplateFile, "<html><+HeadLine+>|<+Placeholder+></html>");
        // This is institute 2, which the Kur in Rechnungen and the area in Revisionen refer to
        // through Institut = 2.
        Db.Save(factory, c => c.Add(institut));
        return (factory, new VerwaltungRepository(factory), root);
    }

    /// <summary>
    /// The files come in the order Directory.GetFiles returns them, so only checks on a single mail
    /// don't depend on that order.
    /// </summary>
    static string[] Mails(string root) => Directory.GetFiles(Path.Combine(root, "pickup"), "*.eml").Select(File.ReadAllText).ToArray();

    /// <summary>The Base64 body of a single-part mail, decoded.</summary>
    static string Body(string eml) => System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(
        new string(eml[(eml.IndexOf("\r\n\r\n") + 4)..].Where(c => !char.IsWhiteSpace(c)).ToArray())));

    [Fact]
    public async Task J38_GetStudiengaengeForMatchingtool_lists_active_online_training_programmes_of_area_9()
    {
        var factory = Db.Create<A1VerwaltungContext>(foreignKeys: false);
        // Programm builds an active, online programme with registration management and one
        // variant. Only the area and the variant's training flag differ between the three rows.
        TemplateStudiengang Programm(string key, int bereich, bool ausbildung) => new()
        {
            STUDGANGKEY = key, Studiengang = "Titel " + key, Bereich = bereich, UseAnmeldungsmanagement = true, Aktiv = true, Anm_Online = true,
            TemplateStudiengangVariantens = { new TemplateStudiengangVarianten { Ausbildungsstudiengang = ausbildung } }
        };
        // A is in area 9 and is a training variant. B is in area 9 but is not a training variant,
        // and C is a training variant in area 5. So only A should come back.
        Db.Save(factory, c => c.AddRange(Programm("A", 9, true), Programm("B", 9, false), Programm("C", 5, true)));

        var list = await new BildungspartnerMatching(factory).GetStudiengaengeForMatchingtool();

        // Only the key and the title of the single result are compared.
        Assert.Equal(("A", "Titel A"), (list.Single().StudiengangKey, list.Single().Titel));
    }

    [Fact]
    public async Task J39_ModulService_lists_a_participants_units_lecturers_documents_and_dates()
    {
        var (factory, repository, _) = Verwaltung();
        // The three Guids are the module and two unit templates: Skript with teaching form "l" and
        // Video with "v".
        var (modul, skript, video) = (Guid.NewGuid(), Guid.NewGuid(), Guid.NewGuid());
        // Only Skript is linked to the module through ModulLehreinheiten, while participant 7 in
        // K1 has rows for both units. Lecturer 3 is current and lecturer 4 is not. Seminar
        // template 60 leads through StudiumSem 61 to StudentSeminar 62, then to unit 63 at venue
        // 5.
        Db.Save(factory, c => c.AddRange(
            new ModulLehreinheitTemplate { IDModulLehreinheit = skript, Bezeichnung = "Skript", LehrformID = "l" },
            new ModulLehreinheitTemplate { IDModulLehreinheit = video, Bezeichnung = "Video", LehrformID = "v" },
            new ModulLehreinheiten { ModulID = modul, ModulLehreinheitTemplateID = skript },
            new StudiumLHModul { STUDID = 7, KURSKEY = "K1", ModulID = modul, ModulLehreinheitTemplateID = skript },
            new StudiumLHModul { STUDID = 7, KURSKEY = "K1", ModulID = modul, ModulLehreinheitTemplateID = video },
            new SeminarDoz { SemDozID = 3, Nachname = "Aktuell", Aktuell = true },
            new SeminarDoz { SemDozID = 4, Nachname = "Ehemalig", Aktuell = false },
            new ModulDozent { ModulId = modul, SemDozId = 3, Rank = 1 },
            new ModulDozent { ModulId = modul, SemDozId = 4, Rank = 2 },
            new SeminarDozModulDokumente { ModulId = modul, SeminarDozId = 3, FileName = "folien.pdf", Titel = "Folien" },
            new ModulSeminare { ModulSeminarID = Guid.NewGuid(), ModulID = modul, TemplateSeminarID = 60 },
            new lorvirex.AcademyOne.Models.Core.Verwaltung.Seminar { SemID = 60, SeminarTitel = "Vorlage" },
            new StudiumSem { ID = 61, STUDID = 7, KURSKEY = "K1", SeminarTemplateID = 60, StudentSeminarID = 62 },
            new StudentSeminar { ID = 62, STUDID = 7, KURSKEY = "K1", SeminarEinheit = 63, teilgenommen = true },
            new SeminarEinheit { SemEinheitID = 63, SeminarTitel = "Termin", OrtID = 5 },
            new SeminarOrt { SemOrtID = 5, Ort = "Hamburg" }));
        // The service, its repository and the LernblitzManager all share the one factory and
        // repository, so they see the rows seeded above.
        var service = new ModulService(factory, repository, new LernblitzManager(repository));
        var details = new TeilnehmerModulDetailsViewModel { Studid = 7, KursKey = "K1", ModulId = modul };

        // Only Skript is expected, because Video has no ModulLehreinheiten row for this module.
        Assert.Equal("Skript", (await service.GetModulLehreinheiten(new ModulViewModel { ModulId = modul })).Single().Name);
        // The participant has rows for both templates, yet only Skript is expected in this list,
        // while the count for form "v" below still expects 1.
        Assert.Equal("Skript", (await service.GetTeilnehmerModulLehreinheiten(7, "K1", modul)).Single().Name);
        Assert.Equal(1, await service.CountTeilnehmerModulLehreinheiten(details, "v"));
        // Only the current lecturer 3 is expected in the participant's list, and the count by
        // module also expects one of the two ModulDozent rows.
        Assert.Equal("Aktuell", (await service.GetTeilnehmerModulDozentenAsync(details)).Single().Nachname);
        Assert.Equal(1, await service.CountTeilnehmerModulDozentenAsync(modul));
        // The document's FileName comes back as Dateiname.
        Assert.Equal("folien.pdf", (await service.GetModulDozentDokumente(modul)).Single().Dateiname);
        Assert.Equal(1, await service.CountModulDozentDokumente(modul));
        // The date follows template 60 through StudiumSem 61 to StudentSeminar 62 and unit 63. It
        // takes the venue name from SeminarOrt 5 and Teilgenommen from the StudentSeminar flag.
        var termin = (await service.GetModulTeilnehmerTermineAsync(details)).Single();
        Assert.Equal(("Termin", "Hamburg", true, 63), (termin.Titel, termin.Ort, termin.Teilgenommen, termin.SeminarEinheitId));
    }

    [Fact]
    public async Task J40_VeranstaltungService_lists_the_units_details_with_venue_and_its_participants()
    {
        var (factory, repository, _) = Verwaltung();
        // Unit 10 has one detail, 11, at venue 5 and two enrolments of participant 7: row 20
        // attended, and row 21 is for materials only.
        Db.Save(factory, c => c.AddRange(
            new SeminarOrt { SemOrtID = 5, Ort = "Hamburg", Aktuell = true },
            new SeminarEinheit { SemEinheitID = 10, SeminarTitel = "Klausur", DatumBestaetigt = true },
            new SeminarEinheitDetail { SEDID = 11, SEID = 10, OrtID = 5, Titel = "Termin", Von = DateTime.Today },
            new Person { PID = 1, Vorname = "Ada", Nachname = "Berg" },
            new Student { STUDID = 7, PID = 1 },
            new StudentKur { STUDID = 7, KURSKEY = "K1", StatusID = "a" },
            new StudentSeminar { ID = 20, STUDID = 7, KURSKEY = "K1", SeminarEinheit = 10, teilgenommen = true },
            new StudentSeminar { ID = 21, STUDID = 7, KURSKEY = "K1", SeminarEinheit = 10, NurUnterlagen = true }));
        var service = new VeranstaltungService(repository, factory);

        // The detail of unit 10 joins its own title, the unit's DatumBestaetigt flag and the venue
        // loaded through OrtID 5.
        var detail = (await service.GetSeminarEinheitDetailsAsync(new() { 10 })).Single();
        Assert.Equal(("Termin", true, "Hamburg"), (detail.Titel, detail.DatumBestaetigt, detail.SeminarOrt.Ort));
        // Two StudentSeminar rows exist for unit 10, but a single row is expected for the Seminar
        // form, with Nummer 1, the person's last name and the attended flag.
        var teilnehmer = (await service.GetTeilnehmerListeViewModel(10, SeminarFormen.Seminar)).Single();
        Assert.Equal((1, "Berg", true), (teilnehmer.Nummer, teilnehmer.Nachname, teilnehmer.Teilgenommen));
        Assert.Equal(1, await service.CountTeilnehmer(10, SeminarFormen.Online));
    }

    [Fact]
    public async Task J40_GetPruefungsSeminare_keeps_confirmed_dates_inside_the_registration_window_that_have_a_free_detail()
    {
        var (factory, repository, _) = Verwaltung();
        // Einheit builds a confirmed online unit at venue 5 with 10 places that starts a given
        // number of days from today.
        SeminarEinheit Einheit(int id, int tage) => new()
        {
            SemEinheitID = id, SeminarTitel = "Klausur " + id, OrtID = 5, TerminBestaetigt = true, SeminarFormID = (int)SeminarFormen.Online,
            MaxTeilnehmer = 10, DatumVon = DateTime.Today.AddDays(tage)
        };
        // Unit 70 starts in 30 days and has detail 71. Unit 72 starts in 10 days, which is too
        // early. Unit 73 starts in 40 days. Unit 74 starts in 169 days, one day past 24 weeks.
        Db.Save(factory, c => c.AddRange(
            new SeminarOrt { SemOrtID = 5, Ort = "Hamburg", Aktuell = true },
            // the window is 21 days (minimum) to 24 weeks ahead; 73 has no detail
            Einheit(70, 30), Einheit(72, 10), Einheit(73, 40), Einheit(74, 24 * 7 + 1),
            new SeminarEinheitDetail { SEDID = 71, SEID = 70 }, new SeminarEinheitDetail { SEDID = 75, SEID = 72 },
            new SeminarEinheitDetail { SEDID = 76, SEID = 74 }));

        var termin = (await new VeranstaltungService(repository, factory).GetPruefungsSeminare(SeminarFormen.Online)).Single();

        // Expected days left: 30 days to the start minus the 21-day minimum gives 9. The -1 and +1
        // in the expression cancel each other out.
        Assert.Equal((70, "Hamburg", 30 - 1 + 1 - 21), (termin.SeminarEinheitId, termin.SeminarOrt.Ort, termin.AnzahlTageBisAnmeldefristVorbei));
    }

    // GetMahnungsItems sums decimal amounts in SQL, which SQLite can't (SQL Server can): no test here.
    static async Task<List<lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Rechnungswesen.RechnungsItem>> Rechnungen(int monat, bool verschickt = false,
        bool useFaelligkeiten = false, string status = "a")
    {
        // Rechnungen seeds course K1 of institute 2, participant 7 with the given status, address
        // 3 and three payments. It then asks for the items of the given month, using the 17th as
        // the reference day.
        var (factory, repository, _) = Verwaltung();
        // The payments are: 100 due on 10 March with a due date of 10 April, and 50 due on 10 May,
        // both invoiceable; and 70 due on 20 March with Rechnung false.
        Db.Save(factory, c => c.AddRange(
            new Kur { KURSKEY = "K1", STUDGANGKEY = "S1", Institut = 2, Studgangbez = "Kurs" },
            new TemplateStudiengang { STUDGANGKEY = "S1", Studiengang = "Kurs" },
            new Person { PID = 1, Vorname = "Ada", Nachname = "Berg" },
            new Student { STUDID = 7, PID = 1 },
            new StudentKur { STUDID = 7, KURSKEY = "K1", StatusID = status },
            new Adresse { AID = 3, PID = 1, Ort = "Hamburg" },
            new Zahlung { STUDID = 7, KURSKEY = "K1", Adresse = 3, BetragSoll = 100, ZahlDatSoll = new DateTime(2026, 3, 10), FaelligkeitDat = new DateTime(2026, 4, 10), Rechnung = true },
            new Zahlung { STUDID = 7, KURSKEY = "K1", Adresse = 3, BetragSoll = 50, ZahlDatSoll = new DateTime(2026, 5, 10), Rechnung = true },
            new Zahlung { STUDID = 7, KURSKEY = "K1", Adresse = 3, BetragSoll = 70, ZahlDatSoll = new DateTime(2026, 3, 20), Rechnung = false }));
        // The setting goes on the shared repository before the service is built, so
        // GetRechnungsItems reads the value set here.
        repository.Settings.UseFaelligkeiten = useFaelligkeiten;
        return await new ReweService(repository, factory).GetRechnungsItems(new DateTime(2026, monat, 17), DateTime.MinValue, verschickt);
    }

    [Fact]
    public async Task J41_GetRechnungsItems_lists_the_months_uninvoiced_billable_items_per_address()
    {
        // Month 3 expects only the 100 payment, because the 70 one is not invoiceable and the 50
        // one falls in May. Ort comes from address 3 and DatVon from ZahlDatSoll.
        var rechnung = (await Rechnungen(3)).Single();
        Assert.Equal(("Hamburg", 100.0, new DateTime(2026, 3, 10)), (rechnung.Ort, (double)rechnung.Zahlungs.Single().BetragSoll, rechnung.DatVon));
    }

    /// <summary>
    /// Asking for items already sent in March finds none. With due dates in use, March finds none
    /// and April finds the 100 payment through its 10 April due date. Status "w" finds none in
    /// March.
    /// </summary>
    [Theory]
    [InlineData(3, true, false, "a", 0)]
    [InlineData(3, false, true, "a", 0)]
    [InlineData(4, false, true, "a", 1)]
    [InlineData(3, false, false, "w", 0)]
    public async Task J41_invoiced_items_due_date_setting_and_status_select_the_items(int monat, bool verschickt, bool useFaelligkeiten, string status, int anzahl)
    {
        Assert.Equal(anzahl, (await Rechnungen(monat, verschickt, useFaelligkeiten, status)).Count);
    }

    // J42: a revision of the module exam M (detail 30), of a document D (StudiumLZ 40) and of a practical report.
    sealed class Revisionen
    {
        /// <summary>
        /// The three factories cover the administration, document and protocol databases. The
        /// service writes to all three and the asserts read from them.
        /// </summary>
        public readonly SqliteContextFactory<A1VerwaltungContext> Factory;
        public readonly SqliteContextFactory<A1DokumenteContext> Dokumente;
        public readonly SqliteContextFactory<A1_ProtokollContext> Protokoll;
        public readonly VerwaltungRepository Repository;
        public readonly string Root;
        public readonly RevisionService Service;

        /// <summary>
        /// notenschluessel sets the programme's grading key. endnote sets both ModulLZ.Endnote and
        /// LZ.Endnote. lzForm sets the form of LZ 43, which revision 2 reaches.
        /// </summary>
        public Revisionen(int notenschluessel, bool endnote = true, int lzForm = 1)
        {
            (Factory, Repository, Root) = Verwaltung();
            // The seed holds revisions 1 to 3 by corrector 9 for participant 7 in K1. Revision 1
            // points to module exam detail 30. Revision 2 points to StudiumLZDatum 44 of StudiumLZ
            // 40, which leads through KursrichtlinieLZ 41 to LZDetail 42. Revision 3 points to
            // participant module 50 of module 51, named Praxis.
            Db.Save(Factory, c => c.AddRange(
                new Benutzer { id = 9, Benutzername = "korrektor" },
                new TemplateStudiengangBereich { id = 1, EMail = "bereich@akademie.example", Institut = 2 },
                new TemplateStudiengang { STUDGANGKEY = "S1", Studiengang = "Kurs", Bereich = 1, Notenschluessel = notenschluessel },
                new Kur { KURSKEY = "K1", STUDGANGKEY = "S1" },
                new Person { PID = 1, Vorname = "Ada", Nachname = "Berg", Anrede = 1, Kontaktdatens = { new Kontaktdaten { EmailPriv = "ada@example.org" } } },
                new Student { STUDID = 7, PID = 1 },
                new StudentKur { STUDID = 7, KURSKEY = "K1", StatusID = "a" },
                new ModulLZ { IDModulLZ = 31, Endnote = endnote, Bezeichnung = "Klausur" },
                new ModulLZDetail { IDModulLZDetail = 30, ModulLZID = 31, Bezeichnung = "Modulklausur" },
                new StudiumLZModule { STUDID = 7, KURSKEY = "K1", ModulLZDetailID = 30, Angemeldet = true, EinreichungDatum = DateTime.Today },
                new LZ { ID = 43, LZForm = lzForm, Endnote = endnote },
                new LZDetail { ID = 42, LZID = 43, Bez = "Hausarbeit", templ_LZDetailID = 60 },
                new KursrichtlinieLZ { KRLZID = 41, KURSKEY = "K1", LZDetailID = 42 },
                new StudiumLZ { ID = 40, STUDID = 7, Kurskey = "K1", KRLZID = 41 },
                new StudiumLZDatum { ID = 44, StudiumLZID = 40, EinreichungDatum = DateTime.Today },
                new Modul { IDModul = Guid.Parse("00000000-0000-0000-0000-000000000051"), ModulName = "Praxis" },
                new TeilnehmerModule { STUDID = 7, KURSKEY = "K1", ModulID = Guid.Parse("00000000-0000-0000-0000-000000000051"), TeilnehmerModulID = Guid.Parse("00000000-0000-0000-0000-000000000050"), EingereichtDatum = DateTime.Today },
                new Revision { RevisionID = 1, KorrektorID = 9, Studid = 7, Kurskey = "K1", ModulLzDetailId = 30 },
                new Revision { RevisionID = 2, KorrektorID = 9, Studid = 7, Kurskey = "K1", DokumentID = 44 },
                new Revision { RevisionID = 3, KorrektorID = 9, Studid = 7, Kurskey = "K1", TeilnehmerModulId = Guid.Parse("00000000-0000-0000-0000-000000000050") }));
            // The document and protocol factories are taken from the same Services instance that
            // supplies the notification, learning-goal and exam-registration helpers, so they all
            // share one set of databases.
            var teilnehmer = new Services(Factory, Repository);
            (Dokumente, Protokoll) = (teilnehmer.Dokumente, teilnehmer.Protokoll);
            Service = new RevisionService(Factory, Dokumente, Protokoll, Repository, teilnehmer.Notification, new BildungspartnerNotification(Factory, Repository),
                teilnehmer.Lernziele, teilnehmer.Pruefungsanmeldung);
        }

        /// <summary>
        /// Aktion stores an active action with a fixed subject, the given type and unique name, and
        /// the text that the rejection tests expect in the mail.
        /// </summary>
        public void Aktion(int typ, string uniqueName, string text) => Db.Save(Factory, c => c.Add(
            new lorvirex.AcademyOne.Models.Core.Verwaltung.Aktionen { UniqueName = uniqueName, AktionsTypId = typ, Aktiv = true, EMailBetreff = "Betreff", EMailText = text }));
    }

    [Fact]
    public async Task J42_RevisionAbschliessen_grades_a_failed_module_exam_and_opens_a_new_attempt_with_the_file_copied()
    {
        var r = new Revisionen((int)Notenschluessel.IHK);
        // The submission must already lie in the participant folder as M_7_K1_30.pdf, because the
        // test expects a copy named after the new attempt's id.
        var folder = Directory.CreateDirectory(r.Repository.A1Folders.LZDokumenteTeilnehmer).FullName;
        File.WriteAllText(Path.Combine(folder, "M_7_K1_30.pdf"), "abgabe");
        // This document row ties the upload to detail 30 and corrector 9. After closing, it is
        // expected in the attempts table instead.
        Db.Save(r.Dokumente, c => c.Add(new ModulLzDokumente { Studid = 7, Kurskey = "K1", ModulLzDetailId = 30, Dokument = new byte[] { 1 }, KorrektorId = 9 }));

        // Under the IHK key a grade of 40 is a fail; the theory below shows the pass mark at 50.
        Assert.True(await r.Service.RevisionAbschließen(1, 9, bewertung: 40));

        using var context = r.Factory.CreateDbContext();
        var modul = context.StudiumLZModules.Include(m => m.StudiumLZModuleVersuches).Single();
        var versuch = modul.StudiumLZModuleVersuches.Single();
        // Expected: grade 40 kept, not passed, registration cleared and attempt counter 1.
        Assert.Equal((40, false, false, (int?)1), (modul.Bewertung, modul.Bestanden, modul.Angemeldet, modul.Versuch));
        Assert.True(File.Exists(Path.Combine(folder, $"M_7_K1_30_{versuch.IDVersuch}.pdf")));
        // Closing a failed exam removes revision 1, and ModulLzDokumente is emptied while one
        // ModulLzDokumenteVersuche row points to the new attempt.
        Assert.DoesNotContain(context.Revisions, x => x.RevisionID == 1);
        using var dokumente = r.Dokumente.CreateDbContext();
        Assert.Empty(dokumente.ModulLzDokumente);
        Assert.Equal(versuch.IDVersuch, dokumente.ModulLzDokumenteVersuche.Single().StudiumLzmoduleVersucheId);
        using var protokoll = r.Protokoll.CreateDbContext();
        // The one protocol entry joins the ModulLZDetail name with the grade and takes the user
        // name of Benutzer 9.
        var eintrag = protokoll.RevisionProtocol.Single();
        Assert.Equal(("Modulklausur wurde mit 40 bewertet", "korrektor"), (eintrag.ProtocolMessage, eintrag.ExecutedByUser));
    }

    /// <summary>
    /// The rows show the thresholds: IHK passes at 50 and fails at 49, and key 0 passes at 5 and
    /// fails at 4. For the points key the converted value is stored.
    /// </summary>
    [Theory]
    [InlineData((int)Notenschluessel.IHK, 50, 50, true)]
    [InlineData((int)Notenschluessel.IHK, 49, 49, false)]
    [InlineData(0, 5, 5, true)]
    [InlineData(0, 4, 4, false)]
    // the points key converts percent to the 0-to-15 result first: 54 % gives 5, 53 % gives 4
    [InlineData((int)Notenschluessel.Punktebewertung, 54, 5, true)]
    [InlineData((int)Notenschluessel.Punktebewertung, 53, 4, false)]
    public async Task J42_a_graded_document_passes_above_the_threshold_of_its_grading_key(int notenschluessel, int bewertung, int gespeichert, bool bestanden)
    {
        var r = new Revisionen(notenschluessel);
        // the document's template 60 leads to template 61, the follow-up goal StudiumLZ 47
        Db.Save(r.Factory, c => c.AddRange(new templ_LZDetail { ID = 60 }, new templ_LZDetail_Achievement { IDTemplateLZDetailBase = 60, IDLeadsToAchieveLZDetail = 61 },
            new LZDetail { ID = 45, LZID = 43, templ_LZDetailID = 61 }, new KursrichtlinieLZ { KRLZID = 46, KURSKEY = "K1", LZDetailID = 45 }, new StudiumLZ { ID = 47, STUDID = 7, Kurskey = "K1", KRLZID = 46 }));

        // Revision 2 reaches the document through StudiumLZDatum 44, so StudiumLZ 40 is the row
        // that is graded.
        Assert.True(await r.Service.RevisionAbschließen(2, 9, bewertung: bewertung));

        using var context = r.Factory.CreateDbContext();
        // Only under the points key does the stored grade differ from the input (54 becomes 5).
        // Teilnahme is set whether or not the document passes.
        var lz = context.StudiumLZs.Single(x => x.ID == 40);
        Assert.Equal((gespeichert, bestanden, true), (lz.Bewertung, lz.Bestanden, lz.Teilnahme));
        // The follow-up goal 47 is marked passed only when the document passes; on a fail it stays
        // null.
        Assert.Equal(bestanden ? true : (bool?)null, context.StudiumLZs.Single(x => x.ID == 47).Bestanden);
        // The revision's EndNote is the stored value as text, for example "5" for input 54 under
        // the points key.
        Assert.Equal(gespeichert.ToString(), context.Revisions.Single(x => x.RevisionID == 2).EndNote);
    }

    [Fact]
    public async Task J42_without_grade_or_flag_or_for_an_unknown_revision_nothing_is_closed()
    {
        var r = new Revisionen(0);

        // Revision 2 with neither a grade nor a flag returns false. Revision 99 does not exist and
        // returns false even with the flag.
        Assert.False(await r.Service.RevisionAbschließen(2, 9));
        Assert.False(await r.Service.RevisionAbschließen(99, 9, bestanden: true));
        using var context = r.Factory.CreateDbContext();
        // Bestanden stays null, which shows that neither call changed StudiumLZ 40.
        Assert.Null(context.StudiumLZs.Single().Bestanden);
    }

    [Theory]
    [InlineData(2, true, "Hausarbeit wurde angenommen")]
    [InlineData(1, true, "Modulklausur wurde angenommen")]
    [InlineData(1, false, "Modulklausur wurde abgelehnt")]
    [InlineData(3, true, "Der Praxisbericht \"Praxis\" wurde angenommen")]
    public async Task J42_items_without_final_grade_relevance_are_accepted_or_rejected_by_the_flag(int revisionId, bool bestanden, string protokoll)
    {
        var r = new Revisionen(0, endnote: false);

        Assert.True(await r.Service.RevisionAbschließen(revisionId, 9, bestanden: bestanden));

        using var context = r.Factory.CreateDbContext();
        // An accepted revision stays with RevisionFinished set. A rejected one is either deleted
        // or left unfinished, and SingleOrDefault with ?. turns both cases into false.
        Assert.Equal(bestanden, context.Revisions.SingleOrDefault(x => x.RevisionID == revisionId)?.RevisionFinished is not null);
        // Each revision id reads its own pass flag: the module exam row, the document's Bestanden,
        // or the module's PraxisberichtBestanden.
        Assert.Equal(bestanden, revisionId switch
        {
            1 => context.StudiumLZModules.Single().Bestanden,
            2 => context.StudiumLZs.Single().Bestanden == true,
            _ => context.TeilnehmerModules.Single().PraxisberichtBestanden == true
        });
        using var protokolle = r.Protokoll.CreateDbContext();
        // The message names the item: Bez of LZDetail 42 for the document, the ModulLZDetail name
        // for the exam, and the module name in quotes for the report.
        Assert.Equal(protokoll, protokolle.RevisionProtocol.Single().ProtocolMessage);
    }

    [Fact]
    public async Task J42_a_rejected_document_returns_to_unsubmitted_and_its_revision_is_deleted()
    {
        var r = new Revisionen(0, endnote: false);

        // Rejecting document 2 is expected to clear the submission date of StudiumLZDatum 44, move
        // AbgabeDat past today and delete the revision.
        Assert.True(await r.Service.RevisionAbschließen(2, 9, bestanden: false));

        using var context = r.Factory.CreateDbContext();
        var dokument = context.StudiumLZData.Single();
        Assert.Null(dokument.EinreichungDatum);
        Assert.True(dokument.AbgabeDat > DateTime.Today);
        Assert.DoesNotContain(context.Revisions, x => x.RevisionID == 2);
        using var protokoll = r.Protokoll.CreateDbContext();
        Assert.Equal("Hausarbeit wurde abgelehnt", protokoll.RevisionProtocol.Single().ProtocolMessage);
    }

    [Fact]
    public async Task J42_a_rejected_practical_report_is_reset_and_the_participant_gets_the_mail()
    {
        var r = new Revisionen(0);
        // Action type 1 under the practical-report unique name supplies the mail text that is sent
        // on rejection.
        r.Aktion(1, StudentAktionUniqueNames.PraxisberichtZurueckRevision, "##Anrede##, Ihr Praxisbericht wurde zurückgegeben.");

        Assert.True(await r.Service.RevisionAbschließen(3, 9, bestanden: false));

        using var context = r.Factory.CreateDbContext();
        var modul = context.TeilnehmerModules.Single();
        Assert.Equal((false, (DateTime?)null), (modul.PraxisberichtBestanden, modul.EingereichtDatum));
        var mail = Assert.Single(Mails(r.Root));
        // The mail goes to the person's private address and comes from the e-mail of programme
        // area 1.
        Assert.Contains("To: ada@example.org", mail);
        Assert.Contains("From: bereich@akademie.example", mail);
    }

    [Fact]
    public async Task J42_a_rejected_training_record_keeps_the_remark_and_tells_the_education_partner()
    {
        var r = new Revisionen(0, endnote: false, lzForm: (int)Lernzielform.Ausbildungsnachweis);
        // Action type 4 under the training-record unique name supplies the mail, and its
        // ##Bemerkung## marker is expected to be replaced by the remark.
        r.Aktion(4, StudentAktionUniqueNames.AusbildungsnachweisZurueckRevision, "Zurück: ##Bemerkung##");
        Db.Save(r.Factory, c => c.AddRange(
            new Bildungspartner { BPID = 5, Email = "bp@betrieb.example", FachbereichID = 1 },
            new BildungspartnerStudentKur { STUDID = 7, KURSKEY = "K1", BPID = 5 }));

        Assert.True(await r.Service.RevisionAbschließen(2, 9, bestanden: false, bemerkung: "Unterschrift fehlt"));

        using var context = r.Factory.CreateDbContext();
        Assert.Equal(("Unterschrift fehlt", (DateTime?)null), (context.StudiumLZs.Single().Bemerkung, context.StudiumLZData.Single().EinreichungDatum));
        var mail = Assert.Single(Mails(r.Root));
        Assert.Contains("To: bp@betrieb.example", mail);
        // The body is checked after Body decodes it from Base64, since the replaced remark can't
        // be read in the raw message.
        Assert.Contains("Zurück: Unterschrift fehlt", Body(mail));
    }
}
