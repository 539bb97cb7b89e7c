/*
 * Tests mail notifications: plain template mails, participant actions that also write a forum
 * message and a log row, partner and partner-contact actions, and the routing of sales mail.
 * MailDb builds a SQLite administration database whose institute sends mail to a pickup folder and
 * uses a template file. Eml reads the written .eml files back, unfolding headers, decoding
 * encoded-word subjects, base64 and quoted-printable bodies and multipart attachments. That lets
 * the tests check sender, receivers, subject, body and attachments. Teilnehmer and Bildungspartner
 * seed the participants, partners and actions the tests use.
 */
using System.Collections.Specialized;
using System.Text;
using System.Text.RegularExpressions;
using AcademyOne.Stubs;
using lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Aktionen;
using lorvirex.AcademyOne.Forum.Model;
using lorvirex.AcademyOne.Models.Core.Repositories;
using lorvirex.AcademyOne.Models.Core.Verwaltung;

namespace AcademyOne.Tests;

/// <summary>A mail written to a pickup folder, its parts decoded.</summary>
sealed record Eml(Dictionary<string, string> Headers, string Subject, string Body, List<(string Name, string Content)> Attachments)
{
    /// <summary>
    /// Repeated X-Receiver header lines are joined with commas by Split, so this yields one list of
    /// every envelope receiver, BCC included.
    /// </summary>
    public string[] Receivers => Headers["X-Receiver"].Split(',');

    /// <summary>
    /// Reads every .eml file of the folder. Directory.GetFiles does not fix an order, so tests with
    /// more than one mail sort them or key them by recipient.
    /// </summary>
    public static Eml[] In(string folder) => Directory.GetFiles(folder, "*.eml").Select(f => Read(File.ReadAllText(f))).ToArray();

    static Eml Read(string text)
    {
        var (headers, rest) = Split(text);
        // Removes whitespace between adjacent encoded words, since it does not belong to the text.
        // Each UTF-8 word is then decoded: B as base64, Q as quoted-printable with underscores
        // meaning spaces.
        var subject = Regex.Replace(Regex.Replace(headers.GetValueOrDefault("Subject", ""), @"\?=\s+=\?", "?==?"), @"=\?utf-8\?([BQ])\?(.*?)\?=", m => m.Groups[1].Value == "B"
            ? Encoding.UTF8.GetString(Convert.FromBase64String(m.Groups[2].Value)) : Qp(m.Groups[2].Value.Replace('_', ' ')), RegexOptions.IgnoreCase);
        // Without a boundary parameter the mail is single-part and has no attachments.
        var boundary = Regex.Match(headers["Content-Type"], "boundary=\"?([^\";]+)");
        if (!boundary.Success)
            return new(headers, subject, Decode(headers, rest), []);
        // The text before the first boundary is skipped, and so is the closing part that starts
        // with --. Each remaining part is split into its own headers and body.
        var parts = rest.Split("--" + boundary.Groups[1].Value).Skip(1).Where(p => !p.StartsWith("--")).Select(p => Split(p.TrimStart('\r', '\n'))).ToList();
        // The first part is the message body. Every further part is an attachment named by the
        // name parameter of its Content-Type.
        return new(headers, subject, Decode(parts[0].headers, parts[0].rest),
            parts.Skip(1).Select(p => (Regex.Match(p.headers["Content-Type"], "name=\"?([^\";]+)").Groups[1].Value, Decode(p.headers, p.rest))).ToList());
    }

    static (Dictionary<string, string> headers, string rest) Split(string text)
    {
        // The header block ends at the first empty line. Text without one would make end -1 and
        // the slice below would throw.
        var end = text.IndexOf("\r\n\r\n");
        var headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        // Unfolds continuation lines, which start with a space or tab, before splitting the text
        // into header lines.
        foreach (var line in Regex.Replace(text[..end], "\r\n[ \t]+", " ").Split("\r\n"))
        {
            // Splits at the first colon only, so values that contain colons stay whole.
            var (key, value) = (line[..line.IndexOf(':')], line[(line.IndexOf(':') + 1)..].Trim());
            headers[key] = headers.TryGetValue(key, out var before) ? before + "," + value : value;
        }
        // Adding 4 skips both line breaks of the empty line.
        return (headers, text[(end + 4)..]);
    }

    /// <summary>
    /// Base64 bodies have their line breaks removed before decoding. Quoted-printable bodies lose
    /// their soft line breaks (= at line end). The encoding name is matched case-sensitively, and
    /// anything else is returned as it stands.
    /// </summary>
    static string Decode(Dictionary<string, string> headers, string body) => headers.GetValueOrDefault("Content-Transfer-Encoding") switch
    {
        "base64" => Encoding.UTF8.GetString(Convert.FromBase64String(body.Replace("\r\n", "").Trim())),
        "quoted-printable" => Qp(body.Replace("=\r\n", "")),
        _ => body
    };

    /// <summary>
    /// Collects raw bytes, turning each =XX into its byte and other characters into UTF-8, and
    /// decodes them once at the end. That way a multi-byte character written as several escapes
    /// joins up again.
    /// </summary>
    static string Qp(string text)
    {
        var bytes = new List<byte>();
        for (var i = 0; i < text.Length; i++)
            if (text[i] == '=' && i + 2 < text.Length) { bytes.Add(Convert.ToByte(text.Substring(i + 1, 2), 16)); i += 2; }
            else bytes.AddRange(Encoding.UTF8.GetBytes(text[i].ToString()));
        return Encoding.UTF8.GetString(bytes.ToArray());
    }
}

/// <summary>An administration database (foreign keys off: lookup rows would only be filler) whose default institute
/// writes mail to a pickup folder, and a template file beside it.</summary>
sealed record MailDb(SqliteContextFactory<A1VerwaltungContext> Factory, VerwaltungRepository Repository, string Pickup, string Template)
{
    /// <summary>
    /// In J25, the subject shows up in place of HeadLine, the filled text in place of Placeholder,
    /// and the extra value PreviewText in the italic part.
    /// </summary>
    public const string TemplateText = "<html><h1><+HeadLine+></h1>\\o<div><+Placeholder+></div><i>##PreviewText##</i></html>";

    /// <summary>
    /// Each call gets a new folder with a pickup directory and the template file, plus a database
    /// with foreign keys off. Seed data and settings are saved in the same step as the institute.
    /// </summary>
    public static MailDb Create(Action<A1VerwaltungContext>? seed = null, params A1Setting[] settings)
    {
        var root = Db.NewFolder();
        var pickup = Directory.CreateDirectory(Path.Combine(root, "pickup")).FullName;
        var template = Path.Combine(root, "template.html");
        File.WriteAllText(template, TemplateText);
        var factory = Db.Create<A1VerwaltungContext>(foreignKeys: false);
        Db.Save(factory, context =>
        {
            var institut = Db.Institut(2, true, root);
            (institut.UseMSPickUp, institut.MSPickUpDirectory, institut.EmailTemplateFile) = (true, pickup, template);
            context.Instituts.Add(institut);
            context.A1Settings.AddRange(settings);
            seed?.Invoke(context);
        });
        return new(factory, new VerwaltungRepository(factory), pickup, template);
    }

    /// <summary>
    /// Re-reads the folder on every access, so it reflects mails sent since the last read.
    /// </summary>
    public Eml[] Mails => Eml.In(Pickup);

    /// <summary>Participant 7 (Anna Müller) in course K1 of programme BA, whose area mails from sport@ with its own template.</summary>
    public static void Teilnehmer(A1VerwaltungContext context, int studid = 7, string? email = "anna@example.org")
    {
        // The person, contact, student and course-membership rows all share the given id. Without
        // an email no contact row is added, which leaves that participant without an address.
        context.People.Add(new Person { PID = studid, Anrede = 1, Vorname = "Anna", Nachname = "Müller" });
        if (email != null)
            context.Kontaktdatens.Add(new Kontaktdaten { ID = studid, PID = studid, EmailPriv = email });
        context.Students.Add(new Student { STUDID = studid, PID = studid, Benutzername = "amueller", PasswortInitial = "geheim" });
        context.StudentKurs.Add(new StudentKur { STUDID = studid, KURSKEY = "K1", StatusID = "a" });
        // The lookup rows (salutation, area, programme, course) are added only with participant 7.
        // A second call for another participant in the same context then does not add the same
        // keys twice.
        if (studid != 7)
            return;
        context.lst_Anredes.Add(new lst_Anrede { ID = 1, Anrede = "Frau" });
        context.TemplateStudiengangBereiches.Add(new TemplateStudiengangBereich { id = 1, Bereich = "Sport", KurzTitel = "SP", EMail = "sport@akademie.example" });
        context.TemplateStudiengangs.Add(new TemplateStudiengang { STUDGANGKEY = "BA", Studiengang = "Bachelor Sport", Bereich = 1 });
        context.Kurs.Add(new Kur { KURSKEY = "K1", STUDGANGKEY = "BA" });
    }

    /// <summary>
    /// An active action that sends mail with an archive BCC and placeholders in subject and text.
    /// The tests use type 1 for participant actions and type 4 for partner actions.
    /// </summary>
    public static Aktionen Aktion(int id, string name, int typ = 1, bool aktiv = true) => new()
    {
        ID = id, UniqueName = name, Name = name, AktionsTypId = typ, Aktiv = aktiv, SendEMail = true, BCC = "archiv@akademie.example",
        EMailBetreff = "Willkommen ##Vorname##", EMailText = "Hallo ##Vorname##,\nIhr Login: ##Benutzername##"
    };
}

public class NotificationTests
{
    [Fact]
    public void J25_SendNotification_fills_template_placeholders_from_the_database_and_sends_through_the_pickup_folder()
    {
        var db = MailDb.Create(context =>
        {
            MailDb.Teilnehmer(context);
            context.Bildungspartners.Add(new Bildungspartner { BPID = 3, Firma = "Fit & Co", Email = "bp@example.org", AdressID = 4 });
            context.Adresses.Add(new Adresse { AID = 4, PID = 7, Strasse = "Weg 1", Plz = "50667", Ort = "Köln" });
        });
        var notification = new Notification(db.Repository, db.Factory);
        // Builds the placeholder values from the keys given. The test expects the participant's
        // salutation and surname, HTML-encoded, under Teilnehmer, and no value for the
        // seminar-unit key.
        var nvc = notification.GetNameValueCollection(new() { ["studid"] = "7", ["kurskey"] = "K1", ["bpid"] = "3", ["seminareinheitid"] = "x" });

        // The CC list holds empty entries between and after semicolons. The test expects them to
        // be dropped.
        notification.SendNotification("info@akademie.example", "anna@example.org", "Liebe ##TNVorname##\n<ul>\n<li>##BPFirma##, ##bpplz## ##BPOrt##</li>\n</ul>",
            "Für ##TeilnehmerNachname##", nvc, db.Template, "a@example.org;;b@example.org;", null, new NameValueCollection { ["PreviewText"] = "Kurz" });

        var mail = Assert.Single(db.Mails);
        Assert.Equal(("info@akademie.example", "anna@example.org", "Für Müller"), (mail.Headers["From"], mail.Headers["To"], mail.Subject));
        Assert.Equal(new[] { "anna@example.org", "a@example.org", "b@example.org" }, mail.Receivers);
        // The line break after the greeting becomes <br>, while those around the list tags vanish.
        // Non-ASCII characters are encoded as numeric entities and the ampersand as &amp;.
        // Placeholders resolve regardless of case (##bpplz##), and the preview text is followed by
        // padding, hence StartsWith.
        Assert.StartsWith("<html><h1>Für M&#252;ller</h1><div>Liebe Anna<br><ul><li>Fit &amp; Co, 50667 K&#246;ln</li></ul></div><i>Kurz&#8199;", mail.Body);
        Assert.Equal("Frau M&#252;ller", nvc["Teilnehmer"]);
        Assert.Null(nvc["SeminarEinheitID"]);
    }

    [Fact]
    public void J25_SendNotification_sends_nothing_without_a_recipient_or_template_text_and_fails_on_a_missing_template()
    {
        var db = MailDb.Create();
        var notification = new Notification(db.Repository, db.Factory);
        var empty = Path.Combine(Path.GetDirectoryName(db.Template)!, "leer.html");
        File.WriteAllText(empty, "");

        // A blank recipient or an empty template file sends nothing. A missing template file
        // throws instead.
        notification.SendNotification("info@akademie.example", " ", "Text", "Betreff", null, db.Template);
        notification.SendNotification("info@akademie.example", "anna@example.org", "Text", "Betreff", null, empty);
        Assert.Throws<FileNotFoundException>(() => notification.SendNotification("info@akademie.example", "anna@example.org", "Text", "Betreff", null, db.Template + ".fehlt"));

        Assert.Empty(db.Mails);
    }

    static (MailDb db, SqliteContextFactory<A1ForumContext> forum, TeilnehmerNotification sender) Teilnehmer()
    {
        var db = MailDb.Create(context =>
        {
            MailDb.Teilnehmer(context);
            MailDb.Teilnehmer(context, 8, email: null);
            context.Aktionens.AddRange(MailDb.Aktion(5, "willkommen"), MailDb.Aktion(6, "ruhend", aktiv: false), MailDb.Aktion(7, "partner", typ: 4), MailDb.Aktion(9, "variante"));
            // Local reaches an entity added in this context but not yet saved, so its text can be
            // changed before the save.
            context.Aktionens.Local.Single(a => a.ID == 5).EMailText = "##Anrede##: ##InformellerTitelVorUndNachname##,\nIhr Login: ##Benutzername##";
            context.lst_Titels.Add(new lst_Titel { ID = 1, Titel = "Dr." });
            context.People.Local.Single(p => p.PID == 7).Titel = 1;
            // The MailFrom block replaces the area's sender address for action 5 only.
            context.AktionBausteins.AddRange(new AktionBaustein { AktionBausteinId = 1, AktionId = 5, Name = "MailFrom", Wert = "info@akademie.example" },
                new AktionBaustein { AktionBausteinId = 2, AktionId = 5, Name = "Kurs", Wert = "Kurs K1" });
            // Only the active attachment may be sent.
            context.AktionAnhangs.AddRange(new AktionAnhang { AktionAnhangId = 1, AktionId = 5, Aktiv = true, Name = "plan.txt", Anhang = "Plan"u8.ToArray() },
                new AktionAnhang { AktionAnhangId = 2, AktionId = 5, Aktiv = false, Name = "alt.txt", Anhang = "Alt"u8.ToArray() });
            context.AktionenVariantens.Add(new AktionenVarianten { AktionenVariantenId = 1, AktionenId = 9, Aktiv = true, MailBetreff = "BA: ##Nachname##", MailText = "Variante für ##Studiengang##" });
            context.AktionenVariantenStudiengaenges.Add(new AktionenVariantenStudiengaenge { AktionenVariantenId = 1, STUDGANGKEY = "BA" });
        });
        var forum = Db.Create<A1ForumContext>();
        return (db, forum, new TeilnehmerNotification(db.Factory, forum, db.Repository));
    }

    [Fact]
    public void J26_SendStudentAktionByUniqueName_mails_the_participant_writes_a_forum_message_and_logs_the_action()
    {
        var (db, forum, sender) = Teilnehmer();

        // The extra BCC is added to the action's own BCC.
        Assert.True(sender.SendStudentAktionByUniqueName(7, "K1", "willkommen", bcc: "chef@akademie.example", protokollValue: "v1"));

        var mail = Assert.Single(db.Mails);
        Assert.Equal(("info@akademie.example", "anna@example.org", "Willkommen Anna"), (mail.Headers["From"], mail.Headers["To"], mail.Subject));
        // The salutation placeholder resolves to salutation and full name, and the informal one to
        // title and full name. Line breaks become <br>.
        Assert.Contains("<div>Frau Anna Müller: Liebe Dr. Anna Müller,<br>Ihr Login: amueller</div>", mail.Body);
        Assert.Equal(new[] { "anna@example.org", "archiv@akademie.example", "chef@akademie.example" }, mail.Receivers);
        Assert.Equal(("plan.txt", "Plan"), Assert.Single(mail.Attachments));
        using var forumContext = forum.CreateDbContext();
        var user = Assert.Single(forumContext.ForumUsers);
        var message = Assert.Single(forumContext.ForumPersonalMessages);
        Assert.Equal(("Anna Müller", "anna@example.org", 7, "K1"), (user.UserName, user.Email, user.Studid, user.Kurskey));
        // The forum message gets the filled text without the template around it and is marked as
        // new.
        Assert.Equal((user.UserId, "Willkommen Anna", "Frau Anna Müller: Liebe Dr. Anna Müller,<br>Ihr Login: amueller", true), (message.ToUserId, message.Subject, message.Body, message.New));
        using var context = db.Factory.CreateDbContext();
        var log = Assert.Single(context.StudentAktionens);
        // The log row links participant, course, action, the sent mail and the forum message, and
        // keeps the protocol value.
        Assert.Equal((7, "K1", 5, true, false, null, message.MessageId, "v1"),
            (log.Studid, log.Kurskey, log.Aktion, log.EmailSent, log.PushSent, log.PushDevices, log.MessageId, log.Value));
    }

    [Fact]
    public void J26_programme_variant_replaces_text_and_an_explicit_recipient_redirects_only_the_mail()
    {
        var (db, forum, sender) = Teilnehmer();

        // Action 9's programme variant replaces subject and text for programme BA. The explicit
        // recipient only changes where the mail goes.
        Assert.True(sender.SendStudentAktionById(7, "K1", 9, mailTo: "pruefung@akademie.example"));
        Assert.True(sender.SendStudentAktionById(7, "K1", 9));

        // Sorted by recipient because the order of files in the folder is not fixed.
        var mails = db.Mails.OrderBy(m => m.Headers["To"]).ToArray();
        Assert.Equal(new[] { "anna@example.org", "pruefung@akademie.example" }, mails.Select(m => m.Headers["To"]));
        // Action 9 has no MailFrom block, so both mails come from the area's address.
        Assert.All(mails, m => Assert.Equal(("sport@akademie.example", "BA: Müller"), (m.Headers["From"], m.Subject)));
        Assert.Contains("<div>Variante für Bachelor Sport</div>", mails[0].Body);
        using var forumContext = forum.CreateDbContext();
        // Both calls still write a forum message to participant 7, but a forum user is created
        // only once.
        Assert.Equal(2, forumContext.ForumPersonalMessages.Count(m => m.Studid == 7 && m.Subject == "BA: Müller"));
        Assert.Single(forumContext.ForumUsers);
    }

    [Fact]
    public void J26_actions_that_are_unknown_inactive_of_another_type_or_without_address_send_nothing_a_test_mail_sends_an_inactive_one()
    {
        var (db, forum, sender) = Teilnehmer();

        // An unknown name, the inactive action 6, the partner-type action 7 and participant 8
        // without an address each return false and send nothing.
        Assert.False(sender.SendStudentAktionByUniqueName(7, "K1", "unbekannt"));
        Assert.False(sender.SendStudentAktionById(7, "K1", 6));
        Assert.False(sender.SendStudentAktionById(7, "K1", 7));
        Assert.False(sender.SendStudentAktionById(8, "K1", 5));
        Assert.Empty(db.Mails);

        // A test mail goes out even for an inactive action, only to the given address with no BCC,
        // and writes neither forum message nor log row.
        Assert.True(sender.SendTestMail(7, "K1", 6, "test@akademie.example"));
        var mail = Assert.Single(db.Mails);
        Assert.Equal(new[] { "test@akademie.example" }, mail.Receivers);
        using var forumContext = forum.CreateDbContext();
        Assert.Empty(forumContext.ForumPersonalMessages);
        using var context = db.Factory.CreateDbContext();
        Assert.Empty(context.StudentAktionens);
    }

    /// <summary>
    /// Partner 3 has an address person with a male salutation and one contact (id 11). Its area
    /// supplies the sender, and action 5 is the partner-type action.
    /// </summary>
    static MailDb Bildungspartner() => MailDb.Create(context =>
    {
        context.lst_Anredes.Add(new lst_Anrede { ID = 2, Anrede = "Herr" });
        context.People.Add(new Person { PID = 2, Anrede = 2, Vorname = "Bernd", Nachname = "Berg" });
        context.Adresses.Add(new Adresse { AID = 4, PID = 2 });
        context.TemplateStudiengangBereiches.Add(new TemplateStudiengangBereich { id = 1, EMail = "partner@akademie.example" });
        context.Bildungspartners.Add(new Bildungspartner { BPID = 3, Firma = "Fit GmbH", Email = "bp@example.org", AdressID = 4, FachbereichID = 1, Benutzername = "fit" });
        context.BildungspartnerKontaktes.Add(new BildungspartnerKontakte { IdBpContact = 11, BPID = 3, Anrede = "Frau", Vorname = "Clara", Name = "Kolb", Email = "kolb@example.org" });
        context.Aktionens.AddRange(MailDb.Aktion(5, "zugang", typ: 4), MailDb.Aktion(6, "teilnehmer", typ: 1));
        // The text uses salutation, user name and company placeholders, which let the test tell
        // the partner's mail from the contact's.
        context.Aktionens.Local.Single(a => a.ID == 5).EMailText = "##Anrede##, Ihr Zugang: ##Benutzername## (##Firma##)";
    });

    [Fact]
    public void J28_SendBildungspartnerAktion_mails_the_partner_and_its_contact_and_logs_each()
    {
        var db = Bildungspartner();
        var sender = new BildungspartnerNotification(db.Factory, db.Repository);

        Assert.True(sender.SendBildungspartnerAktionByUniqueName(3, "zugang"));
        Assert.True(sender.SendBildungspartnerKontaktAktionById(11, 5));

        var mails = db.Mails.ToDictionary(m => m.Headers["To"]);
        Assert.Equal("partner@akademie.example", mails["bp@example.org"].Headers["From"]);
        // The partner mail gets the formal male salutation from its address person, and user name
        // and company are filled.
        Assert.Contains("<div>Sehr geehrter Herr Berg, Ihr Zugang: fit (Fit GmbH)</div>", mails["bp@example.org"].Body);
        // In the contact mail the user name resolves to empty and the company placeholder stays
        // unreplaced, and this test pins both results.
        Assert.Contains("<div>Sehr geehrte Frau Kolb, Ihr Zugang:  (##Firma##)</div>", mails["kolb@example.org"].Body);
        Assert.Contains("archiv@akademie.example", mails["kolb@example.org"].Receivers);
        using var context = db.Factory.CreateDbContext();
        // Each send logs one row, and the contact's mail is logged under its partner, 3.
        Assert.Equal(new[] { (3, 5, true), (3, 5, true) }, context.BildungspartnerAktionens.Select(a => ValueTuple.Create(a.BPID.Value, a.AktionId.Value, a.EMailSent.Value)));
    }

    [Fact]
    public void J28_partner_action_of_another_type_or_unknown_partner_sends_nothing()
    {
        var db = Bildungspartner();
        var sender = new BildungspartnerNotification(db.Factory, db.Repository);

        // A participant-type action, an unknown partner and an unknown action name all return
        // false and send nothing.
        Assert.False(sender.SendBildungspartnerAktionById(3, 6));
        Assert.False(sender.SendBildungspartnerAktionById(99, 5));
        Assert.False(sender.SendBildungspartnerKontaktAktionByUniqueName(11, "unbekannt"));
        Assert.Empty(db.Mails);
    }

    [Theory]
    [InlineData(1, 1, null, null, "sport@sales-a.example")]
    [InlineData(1, 7, null, null, "gesundheit@university-a.example")]
    [InlineData(1, 9, 2, null, "tourismus@sales-a.example")]
    [InlineData(1, 9, 3, "BAMG", "gesundheit@university-a.example")]
    [InlineData(1, 9, 3, "BA", "fitness@sales-a.example")]
    [InlineData(1, 9, 5, null, null)]
    [InlineData(1, null, null, null, null)]
    [InlineData(2, 1, null, null, null)]
    public void J29_GetVertriebsMail_routes_platform_area_and_faculty_to_the_sales_mailbox(int plattform, int? bereich, int? fakultaet, string? studgang, string? expected)
    {
        // The null factory and repository show that routing needs no database for these cases. On
        // platform 1, areas 1 and 7 map straight to a mailbox. Area 9 depends on the faculty, and
        // for faculty 3 also on the programme. Faculty 5, a missing area and platform 2 give null.
        Assert.Equal(expected, new BildungspartnerNotification(null!, null!).GetVertriebsMail(plattform, bereich, fakultaet, studgang));
    }
}
