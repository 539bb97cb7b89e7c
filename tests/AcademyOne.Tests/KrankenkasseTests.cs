/*
 * Tests the exchange of reports with health insurers: the insurer register read from the embedded
 * contribution-rate file, university reports (HSTOKV) built and read back, insurer sendings
 * (KVTOHS) parsed, and the KrankenkasseMeldungen service that stores incoming reports in SQLite
 * and writes replies. Eingang builds one incoming insurer report, Kvtohs wraps such reports in an
 * ISO-8859-1 encoded sending from the receiving office, and Grund20 builds an enrolment report.
 * The database tests seed rows through Row and Setup, then drive the service and read the stored
 * rows back through the same context factory. Kasse and Annahme tie test data to the register
 * entries described below.
 */
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using AcademyOne.Stubs;
using lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Krankenkasse;
using lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Krankenkasse.BeitragsatzdateiParser;
using lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Krankenkasse.MeldungGenerator;
using lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Krankenkasse.MeldungGenerator.Header;
using lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Krankenkasse.MeldungParser;
using lorvirex.AcademyOne.Models.Core.Verwaltung;
using Meldung_Krankenkassen = lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Krankenkasse.KrankenkasseMeldungModels.Meldung_Krankenkassen;

namespace AcademyOne.Tests;

public class KrankenkasseTests
{
    // Insurers of the embedded beitragsatzdatei.xml: 90000001 is current, its newest DFUE names 91000002
    // (an older one 91000001); 90000003 has ended, 90000004 was merged.
    const string Kasse = "90000001", Annahme = "91000002";

    /// <summary>
    /// The sending's XML declaration names ISO-8859-1, so every byte array the tests build or read
    /// uses this encoding. UTF-8 bytes would turn umlauts such as the ü in the default surname into
    /// mis-decoded characters. ISO-8859-1 is built into .NET and needs no extra encoding provider.
    /// </summary>
    static readonly Encoding Iso = Encoding.GetEncoding("ISO-8859-1");

    /// <summary>
    /// An incoming insurer report for one insurance number, with Kasse as insurer and record id
    /// 5002. The J35 round-trip test shows that such a report carries status reason 10 with code 1.
    /// Tests vary only the surname so that reports sharing an insurance number can be told apart.
    /// </summary>
    static Meldung_Krankenkassen Eingang(string kvnr, string nachname = "Müller") =>
        MeldungKrankenkasseGenerator.CreateMeldungKrankenkasse("Anna", nachname, null, null, "W", kvnr, new DateTime(2001, 2, 3),
            "Weg", "1", null, "10115", "Berlin", Kasse, "5002");

    /// <summary>
    /// Serializes without an XML declaration so that the result can be pasted inside the Verfahren
    /// element of a sending. A declaration in the middle of a document would make it malformed.
    /// </summary>
    static string Xml<T>(T value)
    {
        using var writer = new StringWriter();
        // The inner using disposes the XmlWriter, and with it flushes the writer, before ToString
        // reads the StringWriter. Without that step the returned text could be cut short.
        using (var xml = XmlWriter.Create(writer, new XmlWriterSettings { OmitXmlDeclaration = true }))
            new XmlSerializer(typeof(T)).Serialize(xml, value);
        return writer.ToString();
    }

    /// <summary>An insurer's sending (KVTOHS) that carries the given reports.</summary>
    static byte[] Kvtohs(params Meldung_Krankenkassen[] meldungen) => Iso.GetBytes(
        "<?xml version=\"1.0\" encoding=\"ISO-8859-1\"?><KVTOHS Versionsnummer=\"1.0.0\" xmlns=\"http://www.gkv-datenaustausch.de/XMLSchema/KVTOHS/01\">" +
        $"<SendungsHeaderKVTOHS Versionsnummer=\"1.0.0\"><Vorlaufsatz><Absendernummer>{Annahme}</Absendernummer><Empfaengernummer>H0003083</Empfaengernummer>" +
        "<Datum_Erstellung>2024-03-01T08:00:00</Datum_Erstellung><Dateifolgenummer>000007</Dateifolgenummer></Vorlaufsatz></SendungsHeaderKVTOHS>" +
        $"<Sendungs_Body><Verfahren>{string.Concat(meldungen.Select(m => Xml(m)))}</Verfahren></Sendungs_Body></KVTOHS>");

    /// <summary>
    /// An enrolment report (reason 20) with record id 5, file number 000003 and Annahme as
    /// receiving office. The street parameter lets tests pass a long street or none at all.
    /// </summary>
    static HSTOKV Grund20(string kvnr, string strasse = "Hauptstraße") => MeldungHochschuleGenerator.CreateMeldungHochschule("Anna", "Müller", "von", null, "W", kvnr,
        new DateTime(2001, 2, 3), strasse, "1", null, "10115", "Berlin", Kasse, 5, new DateTime(2024, 3, 15), new DateTime(2024, 4, 1), Annahme, "000003");

    [Fact]
    public void J33_GetKrankenkassen_lists_current_insurers_with_the_sender_of_their_newest_DFUE()
    {
        // Reads all five address entries of the register, including the ended insurer and the
        // merged one.
        var datei = BeitragsatzdateiParser.GetBeitragsatzdatei();
        Assert.Equal(5, datei.ADR.Count);
        Assert.Equal("Gesundkasse Süd", datei.ADR[1].Kurzbezeichnung);

        var kassen = BeitragsatzdateiParser.GetKrankenkassen();
        // Only current insurers are listed. Of the five entries, 90000003 (ended) and 90000004
        // (merged) drop out, which leaves three, in register order.
        Assert.Equal(new[] { Kasse, "90000002", "90000005" }, kassen.Select(k => k.Betriebsnummer));
        // The sender is taken from the insurer's newest DFUE entry, so the older 91000001 must not
        // appear here.
        Assert.Equal(Annahme, kassen[0].BetriebsnummerAbsender);
        Assert.Equal("BKK Nordstadt", kassen[0].Bezeichnung);
    }

    [Fact]
    public void J35_Hochschulmeldung_Grund20_serializes_valid_and_parses_back_to_the_same_data()
    {
        // The 40-character street checks truncation: the report read back keeps 33 characters.
        var xml = KrankenkasseMeldungen.SerializeHochschulmeldungToXmlDocument(Grund20("A123456789", new string('S', 40)));
        var bytes = Iso.GetBytes(xml.OuterXml);

        // Parses the serialized bytes through the byte-array overload, so this test covers
        // serialization and parsing together.
        var back = MeldungHochschuleParser.GetMeldungHochschuleHeader(bytes);
        var m = Assert.Single(back.Sendungs_Body.Meldung_Hochschulen);
        Assert.Equal(("Müller", "Anna", "von", "A123456789", "2001-02-03"), (m.Angaben_Student.Familienname.Text, m.Angaben_Student.Vorname.Text,
            m.Angaben_Student.Vorsatzwort.Text, m.Angaben_Student.KVNR.Text, m.Angaben_Student.Geburtsdatum.Text));
        Assert.Equal(33, m.Angaben_Student.Anschrift.Strasse.Length);
        Assert.Equal(("2024-03-15", "2024-04-01"), (m.Meldegrund_20_Beginn_des_Studiums.Tag_der_Einschreibung, m.Meldegrund_20_Beginn_des_Studiums.Beginn_des_Semesters));
        Assert.Equal((Kasse, "5"), (m.Kommunikationsdaten.Betriebsnummer_Krankenkasse.Text, m.Kommunikationsdaten.Datensatz_ID.Text));
        // The receiving office given to the generator becomes the header's Empfaengernummer, and
        // the file number is kept as the given text.
        Assert.Equal((Annahme, "000003"), (back.SendungHeaderHSTOKV.Vorlaufsatz.Empfaengernummer, back.SendungHeaderHSTOKV.Vorlaufsatz.Dateifolgenummer));
        // An enrolment report carries no end-of-study part.
        Assert.Null(m.Meldegrund_30_Ende_des_Studiums);

        // A placeholder insurance number (X000000…) is left out of the report.
        var ohne = MeldungHochschuleGenerator.CreateMeldungHochschule("A", "B", null, null, "M", "X000000123", DateTime.Today, "W", "1", null, "1", "O", Kasse, 1, DateTime.Today, DateTime.Today, Annahme, "1");
        Assert.Null(MeldungHochschuleParser.GetMeldungHochschuleHeader(Iso.GetBytes(KrankenkasseMeldungen.SerializeHochschulmeldungToXmlDocument(ohne).OuterXml))
            .Sendungs_Body.Meldung_Hochschulen[0].Angaben_Student.KVNR);
        // A missing street is left out of the report.
        Assert.Null(MeldungHochschuleParser.GetMeldungHochschuleHeader(Iso.GetBytes(KrankenkasseMeldungen.SerializeHochschulmeldungToXmlDocument(Grund20("A123456789", null)).OuterXml))
            .Sendungs_Body.Meldung_Hochschulen[0].Angaben_Student.Anschrift.Strasse);
    }

    [Fact]
    public void J35_Hochschulmeldung_Grund30_round_trips_through_the_file_overloads()
    {
        var hstokv = MeldungHochschuleGenerator.CreateMeldungHochschuleEndeDesStudiums("Anna", "Müller", null, "Dr.", "W", "A123456789", new DateTime(2001, 2, 3),
            "Weg", "2", "Hinterhaus", "10115", "Berlin", Kasse, 9, new DateTime(2024, 9, 30), new DateTime(2024, 9, 30), Annahme, "000004");
        var xml = KrankenkasseMeldungen.SerializeHochschulmeldungToXmlDocument(hstokv);
        var folder = Db.NewFolder();
        var header = Path.Combine(folder, "hstokv.xml");
        var meldung = Path.Combine(folder, "meldung.xml");
        xml.Save(header);
        // Saves only the Meldung_Hochschulen element, looked up by its namespace, to a second
        // file. The single-report overloads expect that element as the document root, whereas the
        // header overload expects the whole sending.
        File.WriteAllText(meldung, xml.GetElementsByTagName("Meldung_Hochschulen", "http://www.gkv-datenaustausch.de/XMLSchema/Meldung_Hochschulen/01")[0]!.OuterXml);

        // File-path overload of the header parser, reading the full document saved just above.
        Assert.Equal("000004", MeldungHochschuleParser.GetMeldungHochschuleHeader(header).SendungHeaderHSTOKV.Vorlaufsatz.Dateifolgenummer);
        var m = MeldungHochschuleParser.GetMeldungHochschule(meldung);
        Assert.Equal(("A123456789", "Dr.", "Hinterhaus"), (m.Angaben_Student.KVNR.Text, m.Angaben_Student.Namenszusatz.Text, m.Angaben_Student.Anschrift.Adresszusatz));
        Assert.Equal(("2024-09-30", "2024-09-30"), (m.Meldegrund_30_Ende_des_Studiums.Tag_der_Exmatrikulation, m.Meldegrund_30_Ende_des_Studiums.Ende_des_Semesters));
        // The XMLDocument overload returns the loaded report, and its root is the report element
        // rather than the sending.
        Assert.Equal("Meldung_Hochschulen", MeldungHochschuleParser.GetMeldungHochschuleXMLDocument(meldung).DocumentElement!.LocalName);

        // A placeholder insurance number (X000000…) is left out, as in the enrolment notice.
        Assert.Null(MeldungHochschuleGenerator.CreateMeldungHochschuleEndeDesStudiums("A", "B", null, null, "M", "X000000123", DateTime.Today, "W", "1", null, "1", "O", Kasse, 1, DateTime.Today, DateTime.Today, Annahme, "1")
            .Sendungs_Body.Meldung_Hochschulen[0].Angaben_Student.KVNR);
    }

    [Fact]
    public void J34_KrankenkasseMeldungParser_reads_a_sending_and_filters_by_KVNR()
    {
        // Three reports; the first and third share an insurance number and differ only in surname,
        // so the test shows which of two matches each accessor returns.
        var bytes = Kvtohs(Eingang("A111111111"), Eingang("B222222222", "Schmidt"), Eingang("A111111111", "Später"));

        var header = KrankenkasseMeldungParser.ReadKrankenkasseHeader(bytes);
        // The header reader returns the whole sending, with all three reports in its body.
        Assert.Equal(("000007", 3), (header.SendungsHeaderKVTOHS.Vorlaufsatz.Dateifolgenummer, header.Sendungs_Body.Verfahren.Meldung_Krankenkassen.Count));
        Assert.Equal(3, KrankenkasseMeldungParser.GetAllMeldungenKrankenkasse(bytes).Count);
        Assert.Equal(2, KrankenkasseMeldungParser.GetMeldungenKrankenkasse(bytes, "A111111111").Count);
        // An insurance number that matches nothing yields an empty list, not null. Null is
        // reserved for the error path tested below.
        Assert.Empty(KrankenkasseMeldungParser.GetMeldungenKrankenkasse(bytes, "C"));
        Assert.Equal("Schmidt", KrankenkasseMeldungParser.GetMeldungKrankenkasse(bytes, "B222222222").Angaben_Student.Familienname.Text);
        // With two matches, the single-report lookup returns the first in document order, so the
        // surname is the one from the first report, not Später.
        Assert.Equal("Müller", KrankenkasseMeldungParser.GetMeldungKrankenkasse(bytes, "A111111111").Angaben_Student.Familienname.Text);
        Assert.Null(KrankenkasseMeldungParser.GetMeldungKrankenkasse(bytes, "C"));
        // Without an insurance number, the first report of the sending is returned.
        Assert.Equal("Müller", KrankenkasseMeldungParser.GetMeldungKrankenkasse(bytes).Angaben_Student.Familienname.Text);

        var folder = Db.NewFolder();
        File.WriteAllBytes(Path.Combine(folder, "kvtohs.xml"), bytes);
        // File-path overload of the header reader over the same bytes.
        Assert.Equal(Annahme, KrankenkasseMeldungParser.ReadKrankenkasseHeader(Path.Combine(folder, "kvtohs.xml")).SendungsHeaderKVTOHS.Vorlaufsatz.Absendernummer);
    }

    [Fact]
    public void J35_MeldungKrankenkasse_generated_report_parses_back_to_the_same_data()
    {
        var file = Path.Combine(Db.NewFolder(), "meldung.xml");
        // The file holds a bare report without a sending around it, which is the form the
        // file-path overload reads.
        File.WriteAllText(file, Xml(Eingang("A111111111")));

        var m = KrankenkasseMeldungParser.GetMeldungKrankenkasse(file);
        Assert.Equal(("Müller", "Anna", "W", "2001-02-03", "A111111111"), (m.Angaben_Student.Familienname.Text, m.Angaben_Student.Vorname.Text,
            m.Angaben_Student.Geschlecht.Text, m.Angaben_Student.Geburtsdatum.Text, m.Angaben_Student.KVNR.Text));
        Assert.Equal(("Weg", "10115", "Berlin"), (m.Angaben_Student.Anschrift.Strasse, m.Angaben_Student.Anschrift.Postleitzahl, m.Angaben_Student.Anschrift.Wohnort));
        // Status reason 10 reads back as the text 1, next to the insurer and the record id set by
        // Eingang.
        Assert.Equal((Kasse, "5002", "1"), (m.Kommunikationsdaten.Betriebsnummer_Krankenkasse.Text, m.Kommunikationsdaten.Datensatz_ID.Text, m.Meldegrund_10_Versicherungsstatus));
        Assert.Equal("Meldung_Krankenkassen", KrankenkasseMeldungParser.GetMeldungKrankenkasseXMLDocument(file).DocumentElement!.LocalName);
    }

    /// <summary>Malformed XML, and a report without the required Familienname.</summary>
    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void J34_invalid_input_takes_the_parsers_error_path(bool schemaBreaking)
    {
        var bytes = Kvtohs(Eingang("A111111111"));
        // True removes the required Familienname element, which leaves well-formed XML that breaks
        // the schema. False cuts the bytes in half, which makes the XML malformed. Both cases must
        // take the same error path.
        if (schemaBreaking)
            bytes = Iso.GetBytes(Regex.Replace(Iso.GetString(bytes), "<Familienname[^>]*>Müller</Familienname>", ""));
        else
            bytes = bytes[..(bytes.Length / 2)];

        // The list and single-report accessors return null on either kind of failure, while the
        // header reader lets the error surface as an InvalidOperationException.
        Assert.Null(KrankenkasseMeldungParser.GetAllMeldungenKrankenkasse(bytes));
        Assert.Null(KrankenkasseMeldungParser.GetMeldungenKrankenkasse(bytes, "A111111111"));
        Assert.Null(KrankenkasseMeldungParser.GetMeldungKrankenkasse(bytes, "A111111111"));
        Assert.Null(KrankenkasseMeldungParser.GetMeldungKrankenkasse(bytes));
        Assert.Throws<InvalidOperationException>(() => KrankenkasseMeldungParser.ReadKrankenkasseHeader(bytes));
    }

    [Fact]
    public void J35_Serialize_rejects_a_report_that_breaks_the_schema()
    {
        var hstokv = Grund20("A123456789");
        // With the required surname removed, serialization validates against the schema and throws
        // instead of returning a document.
        hstokv.Sendungs_Body.Meldung_Hochschulen[0].Angaben_Student.Familienname = null;
        Assert.Throws<XmlSchemaValidationException>(() => KrankenkasseMeldungen.SerializeHochschulmeldungToXmlDocument(hstokv));

        // Renaming the enrolment-date element in both its start and end tags keeps the XML
        // well-formed but unknown to the schema. Parsing must then throw.
        var bytes = Iso.GetBytes(KrankenkasseMeldungen.SerializeHochschulmeldungToXmlDocument(Grund20("A1")).OuterXml.Replace("Tag_der_Einschreibung", "Tag"));
        Assert.Throws<InvalidOperationException>(() => MeldungHochschuleParser.GetMeldungHochschuleHeader(bytes));
    }

    /// <summary>
    /// A stored incoming report; by default it has reason 10, code 1, insurer Kasse and office
    /// Annahme. The stored sending lists another student's report first and the row's own second,
    /// so the inbox has to pick the report by the row's insurance number rather than take the first
    /// one.
    /// </summary>
    static StudentKrankenkasseMeldungen Row(int? grundEingang = 10, DateTime? eingang = null, string kvnr = "A111111111", string kasse = Kasse, string annahme = Annahme) => new()
    {
        MeldegrundEingang = grundEingang, KennzahlEingang = 1, DatumEingangXml = eingang, KrankenversichertenNummer = kvnr,
        BetriebsnummerKrankenkasse = kasse, BetriebsnummerAnnahmestelle = annahme, Vorname = "Anna", Familienname = "Müller", Geschlecht = "W", Geburtsdatum = "03.02.2001",
        XmlEingang = Kvtohs(Eingang("B222222222", "Schmidt"), Eingang(kvnr))
    };

    /// <summary>
    /// Rows are saved in a context of their own, and SaveChanges fills the generated keys. The
    /// returned ids therefore follow the order of the rows passed in.
    /// </summary>
    static (SqliteContextFactory<A1VerwaltungContext> factory, KrankenkasseMeldungen service, int[] ids) Setup(params StudentKrankenkasseMeldungen[] rows)
    {
        var (factory, repository) = Db.Verwaltung();
        using (var context = factory.CreateDbContext())
        {
            context.StudentKrankenkasseMeldungens.AddRange(rows);
            context.SaveChanges();
        }
        return (factory, new KrankenkasseMeldungen(repository, factory), rows.Select(r => r.StudentKrankenkasseMeldungId).ToArray());
    }

    [Fact]
    public void J36_Inbox_lists_new_status_reports_and_handles_a_case()
    {
        // Having a processing date marks this row as already handled.
        var done = Row(eingang: new DateTime(2024, 1, 1));
        done.BearbeitungDatumEingang = DateTime.Now;
        // Five rows: ids[0] and ids[1] are new reason-10 reports, with ids[0] received later and
        // for another insurance number. ids[2] is processed, ids[3] has reason 11, and ids[4] has
        // no receipt date.
        var (factory, service, ids) = Setup(Row(eingang: new DateTime(2024, 3, 2), kvnr: "C333333333"), Row(eingang: new DateTime(2024, 3, 1)),
            done, Row(grundEingang: 11, eingang: new DateTime(2024, 1, 1)), Row(eingang: null));

        var neu = service.GetNeueMeldungen();
        // Only the two new reason-10 rows come back, ordered by receipt date from earliest to
        // latest, so ids[1] comes first.
        Assert.Equal(new[] { ids[1], ids[0] }, neu.Select(n => n.StudentKrankenkasseMeldung.StudentKrankenkasseMeldungId));
        // The parsed report of ids[0] is the one matching its own insurance number, not the first
        // report of its sending.
        Assert.Equal("C333333333", neu[1].XMLFile.Angaben_Student.KVNR.Text);
        Assert.Equal("Versicherungsstatus: Versicherung liegt vor", neu[0].MeldungText);

        // Marking a row processed fails while no student is assigned. Assigning fails for an
        // unknown student and for an unknown record.
        Assert.False(service.SetBearbeitet(ids[1], "sb"));
        Assert.False(service.UpdateStudentZuordnung(ids[1], 4711));
        Assert.False(service.UpdateStudentZuordnung(999, 1));

        int studid;
        using (var context = factory.CreateDbContext())
        {
            var student = new Student();
            // Fills every writable string and byte-array property with an empty value so that the
            // new student satisfies the columns that need one.
            foreach (var p in typeof(Student).GetProperties().Where(p => p.CanWrite))
                if (p.PropertyType == typeof(string)) p.SetValue(student, "");
                else if (p.PropertyType == typeof(byte[])) p.SetValue(student, Array.Empty<byte>());
            context.Students.Add(student);
            context.SaveChanges();
            studid = student.STUDID;
        }
        // The order matters: first assign the student, then mark the row processed, then anonymise
        // it.
        Assert.True(service.UpdateStudentZuordnung(ids[1], studid));
        Assert.True(service.SetBearbeitet(ids[1], "sb"));
        Assert.True(service.AnonymisiereMeldung(ids[1]));
        Assert.False(service.AnonymisiereMeldung(999));
        // Looks up the student's last incoming report by reason: there is none for reason 11, and
        // for reason 10 the tuple's first item is the record id.
        Assert.Null(service.GetLastMeldung(studid, 11));
        Assert.Equal(ids[1], service.GetLastMeldung(studid, 10).Item1);
        Assert.Null(service.GetLastMeldungAusgang(studid, 10));

        using (var context = factory.CreateDbContext())
        {
            var row = context.StudentKrankenkasseMeldungens.Single(x => x.StudentKrankenkasseMeldungId == ids[1]);
            // Anonymisation cuts the first name to its initial and blanks sex and birth date, but
            // keeps the clerk.
            Assert.Equal(("sb", "A", "", ""), (row.SachbearbeiterEingang, row.Vorname, row.Geschlecht, row.Geburtsdatum));
            Assert.NotNull(row.BearbeitungDatumEingang);
        }
        // After ids[1] is processed, only ids[0] is still new.
        Assert.Single(service.GetNeueMeldungen());
    }

    [Theory]
    [InlineData(10, 1, "Versicherungsstatus: Versicherung liegt vor")]
    [InlineData(10, 2, "Versicherungsstatus: Versicherung liegt NICHT vor")]
    [InlineData(10, 3, "Versicherungsstatus")]
    [InlineData(12, 1, "Verzug mit der Zahlung der Beiträge")]
    [InlineData(20, 1, "")]
    [InlineData(null, 1, "")]
    public void J36_GetMeldungText_labels_the_incoming_reason(int? grund, int kennzahl, string text) =>
        Assert.Equal(text, new KrankenkasseMeldungenWrapper { StudentKrankenkasseMeldung = new() { MeldegrundEingang = grund, KennzahlEingang = kennzahl } }.GetMeldungText());

    [Fact]
    public void J37_Grund20_reply_is_stored_with_the_next_file_number_of_the_receiving_office()
    {
        var earlier = Row(annahme: Annahme);
        // Any outgoing file counts. The one-byte array only marks that a reply was sent, with file
        // number 41, to Annahme.
        earlier.XmlAusgang = new byte[1];
        earlier.XmlAusgangDateiFolgenummer = 41;
        var (factory, service, ids) = Setup(Row(), earlier);
        // The next number depends on the receiving office alone: an unrelated insurer argument
        // still gives 41 + 1 = 42, and an office with no sent file starts at 1.
        Assert.Equal(42, service.GetNextDateifolgenummer("x", Annahme));
        Assert.Equal(1, service.GetNextDateifolgenummer(Kasse, "91000001"));

        // The insurer number is passed with spaces inside and around it, and the call still
        // succeeds against the record's insurer Kasse.
        Assert.True(service.CreateHochschuleMeldungGrund20("Anna", "Müller", null, null, "W", "A111111111", new DateTime(2001, 2, 3), "Weg", "1", null, "10115", "Berlin",
            " 9000 0001 ", "sb", ids[0], new DateTime(2024, 3, 15), new DateTime(2024, 4, 1)));

        using (var context = factory.CreateDbContext())
        {
            var row = context.StudentKrankenkasseMeldungens.Single(x => x.StudentKrankenkasseMeldungId == ids[0]);
            // The reply is stored on the record with reason 20, the clerk and file number 42.
            Assert.Equal((20, "sb", 42), (row.MeldegrundAusgang, row.SachbearbeiterAusgang, row.XmlAusgangDateiFolgenummer));
            var sent = MeldungHochschuleParser.GetMeldungHochschuleHeader(row.XmlAusgang);
            // The stored number 42 is written into the header padded to six digits, 000042.
            Assert.Equal((Annahme, "000042"), (sent.SendungHeaderHSTOKV.Vorlaufsatz.Empfaengernummer, sent.SendungHeaderHSTOKV.Vorlaufsatz.Dateifolgenummer));
            // The record id becomes the report's record id, which ties the reply to its stored
            // row.
            Assert.Equal(ids[0].ToString(), sent.Sendungs_Body.Meldung_Hochschulen[0].Kommunikationsdaten.Datensatz_ID.Text);
        }
        // The stored reply now counts, so the next number for the office is 43.
        Assert.Equal(43, service.GetNextDateifolgenummer(Kasse, Annahme));

        // The file variant takes the file number as an argument and returns the report bytes.
        var file = service.CreateHochschuleMeldungGrund20File("Anna", "Müller", null, null, "W", "A111111111", new DateTime(2001, 2, 3), "Weg", "1", null, "10115", "Berlin",
            Kasse, "sb", ids[0], new DateTime(2024, 3, 15), new DateTime(2024, 4, 1), 77);
        Assert.Equal("000077", MeldungHochschuleParser.GetMeldungHochschuleHeader(file).SendungHeaderHSTOKV.Vorlaufsatz.Dateifolgenummer);
        // It stores nothing, so the next number stays 43.
        Assert.Equal(43, service.GetNextDateifolgenummer(Kasse, Annahme));
    }

    /// <summary>The reply needs a stored report whose insurer is current and whose receiving office is that insurer's newest.</summary>
    [Theory]
    [InlineData(Kasse, "91000001", Kasse)]
    [InlineData("90000003", "91000004", "90000003")]
    [InlineData(Kasse, Annahme, "90000002")]
    public void J37_Grund20_reply_is_refused_when_record_and_insurer_register_disagree(string kasse, string annahme, string argument)
    {
        var (factory, service, ids) = Setup(Row(kasse: kasse, annahme: annahme));
        Assert.False(service.CreateHochschuleMeldungGrund20("A", "B", null, null, "W", "K", DateTime.Today, "W", "1", null, "1", "O", argument, "sb", ids[0], DateTime.Today, DateTime.Today));
        Assert.Null(service.CreateHochschuleMeldungGrund20File("A", "B", null, null, "W", "K", DateTime.Today, "W", "1", null, "1", "O", argument, "sb", ids[0], DateTime.Today, DateTime.Today, 1));
        // An unknown record id is refused as well.
        Assert.False(service.CreateHochschuleMeldungGrund20("A", "B", null, null, "W", "K", DateTime.Today, "W", "1", null, "1", "O", argument, "sb", 999, DateTime.Today, DateTime.Today));
        using var context = factory.CreateDbContext();
        // No refused call may leave an outgoing file on the record.
        Assert.Null(context.StudentKrankenkasseMeldungens.Single().XmlAusgang);
    }

    [Fact]
    public void J37_Grund30_without_record_creates_one_for_a_current_insurer()
    {
        var (factory, service, _) = Setup();
        // With no record id, an ended insurer is refused and no row is created.
        Assert.False(service.CreateHochschuleMeldungGrund30("Anna", "Müller", null, null, "W", "A1", new DateTime(2001, 2, 3), "Weg", "1", null, "10115", "Berlin",
            "90000003", "sb", null, new DateTime(2024, 9, 30), new DateTime(2024, 9, 30)));
        // With a current insurer and no record id, a new record is created for the end-of-study
        // report.
        Assert.True(service.CreateHochschuleMeldungGrund30("Anna", "Müller", null, null, "W", "A1", new DateTime(2001, 2, 3), "Weg", "1", null, "10115", "Berlin",
            Kasse, "sb", null, new DateTime(2024, 9, 30), new DateTime(2024, 9, 30)));

        using var context = factory.CreateDbContext();
        var row = context.StudentKrankenkasseMeldungens.Single();
        // The receiving office is filled from the register's newest DFUE entry, and the birth date
        // is stored in day.month.year form. The office's first file gets number 1.
        Assert.Equal((30, Annahme, "03.02.2001", 1), (row.MeldegrundAusgang, row.BetriebsnummerAnnahmestelle, row.Geburtsdatum, row.XmlAusgangDateiFolgenummer));
        var m = MeldungHochschuleParser.GetMeldungHochschuleHeader(row.XmlAusgang).Sendungs_Body.Meldung_Hochschulen[0];
        // The report's record id is the id of the row created for it.
        Assert.Equal((row.StudentKrankenkasseMeldungId.ToString(), "2024-09-30"), (m.Kommunikationsdaten.Datensatz_ID.Text, m.Meldegrund_30_Ende_des_Studiums.Tag_der_Exmatrikulation));
    }
}
