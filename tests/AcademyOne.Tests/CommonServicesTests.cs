/*
 * Tests the shared services: grade conversion, templated mail written to a pickup directory,
 * iCalendar invitations, HTML-to-text conversion, key-based encryption, country lookups, the web
 * document service, participant push notifications and file downloads. Mail tests first point the
 * default institute of a fresh administration database at a temporary directory, then read the
 * .eml files written there. Push tests give the hub client and the PushService the same random
 * connection string and hub name, so the client holds the registrations the test creates and
 * records what the service sends. Download tests share one fixture server through an xUnit
 * collection, reset it at the start of each test, set its responses and read back the requests it
 * received.
 */
using System.Net.Mail;
using System.Text;
using System.Text.Json;
using lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Pushs;
using lorvirex.AcademyOne.DomainLayer.Core.Common;
using lorvirex.AcademyOne.DomainLayer.Core.Constants;
using lorvirex.AcademyOne.DomainLayer.Core.Services;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Teilnehmer;
using lorvirex.AcademyOne.Models.Core.Repositories;
using Microsoft.Azure.NotificationHubs;
using Microsoft.Extensions.DependencyInjection;

namespace AcademyOne.Tests;

public class CommonServicesTests
{
    /// <summary>
    /// Each row traces one score through the scale: 99 points give result 15, school grade "1+" and
    /// university grade 1.0; 82.5 give 10, "2-" and 2.0; 24.99 give 0, "6" and 5.0.
    /// </summary>
    [Theory]
    [InlineData(99f, 15, "1+", "sehr gut (+)", 1.0f)]
    [InlineData(82.5f, 10, "2-", "gut (-)", 2.0f)]
    [InlineData(24.99f, 0, "6", "ungenügend", 5.0f)]
    public void J11_Notenberechnung_converts_points_to_school_and_university_grades(float punkte, int ergebnis, string note, string text, float hochschulNote)
    {
        Assert.Equal(ergebnis, Notenberechnung.GetErgebnisFromPunkte(punkte));
        // The grade text appears twice in the tuple, so the text reached from the points and the
        // text reached from the result cast to float must agree.
        Assert.Equal((note, text, text), (Notenberechnung.GetSchulNoteFromErgebnis(ergebnis), Notenberechnung.GetNoteFromPunkte(punkte), Notenberechnung.GetSchulNoteTextFromErgebnis((float)ergebnis)));
        Assert.Equal(hochschulNote, Notenberechnung.GetHochschulNoteFromPunkte(punkte));
    }

    /// <summary>
    /// RoundNote rounds half up, so 2.5 becomes 3, while the university grade snaps to an allowed
    /// step: 2.5 to 2.3, 2.51 to 2.7, 3.86 to 4.0 and 4.01 to 5.0.
    /// </summary>
    [Theory]
    [InlineData(2.5f, 3, 2.3f)]
    [InlineData(2.51f, 3, 2.7f)]
    [InlineData(3.86f, 4, 4.0f)]
    [InlineData(4.01f, 4, 5.0f)]
    public void Notenberechnung_rounds_half_up_and_snaps_averages_to_allowed_steps(float note, int gerundet, float hochschulNote)
    {
        Assert.Equal(gerundet, Notenberechnung.RoundNote(note));
        Assert.Equal(hochschulNote, Notenberechnung.GetRoundendHochschulNote(note));
    }

    [Fact]
    public void Notenberechnung_gives_no_school_grade_for_a_result_out_of_range()
    {
        // A result below the scale, here -1, yields this text instead of an exception.
        Assert.Equal("ungültiges Ergebnis", Notenberechnung.GetSchulNoteFromErgebnis(-1));
    }

    /// <summary>
    /// Db.Verwaltung makes institute 2 the only default, so Single finds exactly one row; the
    /// repository is built on the same factory after SaveChanges, so it works with the saved pickup
    /// settings.
    /// </summary>
    static VerwaltungRepository PickupRepository(string pickup)
    {
        var (factory, _) = Db.Verwaltung();
        using (var context = factory.CreateDbContext())
        {
            var institut = context.Instituts.Single(i => i.IsDefaultInstitut == true);
            institut.UseMSPickUp = true;
            institut.MSPickUpDirectory = pickup;
            context.SaveChanges();
        }
        return new VerwaltungRepository(factory);
    }

    [Fact]
    public void J12_SendMail_writes_the_templated_mail_with_invitation_and_attachment_to_the_pickup_directory()
    {
        var folder = Db.NewFolder();
        var pickup = Directory.CreateDirectory(Path.Combine(folder, "pickup")).FullName;
        var template = Path.Combine(folder, "vorlage.html");
        // The template holds both placeholders and a literal backslash-o sequence, which the
        // expected body below no longer contains.
        File.WriteAllText(template, "<html><h1><+HeadLine+></h1>\\o<div><+Placeholder+></div></html>");

        var body = MailManager.GenerateMailBodyWithTemplate("Einladung", "Hallo Welt", template);
        Assert.Equal("<html><h1>Einladung</h1><div>Hallo Welt</div></html>", body);

        var repository = PickupRepository(pickup);
        var attachment = new Attachment(new MemoryStream(Encoding.UTF8.GetBytes("Anhang")), "notiz.txt");
        // In the written mail the BCC address shows up as an X-Receiver header, and the attachment
        // appears base64-encoded under its file name.
        MailManager.SendMail(repository, "info@akademie.example", "tn@mail.example", "Einladung", body, [attachment], "bcc@akademie.example");

        var eml = File.ReadAllText(Assert.Single(Directory.GetFiles(pickup, "*.eml")));
        Assert.Contains("From: info@akademie.example", eml);
        Assert.Contains("To: tn@mail.example", eml);
        Assert.Contains("X-Receiver: bcc@akademie.example", eml);
        Assert.Contains("Subject: Einladung", eml);
        Assert.Contains("Content-Type: text/html; charset=utf-8", eml);
        Assert.Contains("<h1>Einladung</h1><div>Hallo Welt</div>", eml);
        Assert.Contains("name=notiz.txt", eml);
        Assert.Contains(Convert.ToBase64String(Encoding.UTF8.GetBytes("Anhang")), eml);

        // With an invitation the calendar goes along as a text/calendar REQUEST view.
        var ical = IcalManager.CreateIcal("uid-1", "Einladung", "Text", new DateTime(2025, 3, 4, 10, 0, 0), "info@akademie.example", "tn@mail.example");
        // This second mail has no attachment and no BCC but carries the calendar text; the pickup
        // directory now holds two files, so the next line picks this one by its To header.
        MailManager.SendMail(repository, "info@akademie.example", "tn2@mail.example", "Einladung", body, null, null, ical);
        var einladung = Directory.GetFiles(pickup, "*.eml").Select(File.ReadAllText).Single(m => m.Contains("To: tn2@mail.example"));
        var view = einladung[einladung.IndexOf("Content-Type: text/calendar; method=REQUEST")..];
        // The part body starts after the first blank line of the calendar section, and its base64
        // lines run up to the next MIME boundary line starting with "--"; joining them undoes the
        // line wrapping, so the decoded text can be compared with the calendar string exactly.
        var base64 = string.Concat(view.Split("\r\n\r\n")[1].Split("\r\n").TakeWhile(l => !l.StartsWith("--")));
        Assert.Equal(ical, Encoding.UTF8.GetString(Convert.FromBase64String(base64)));
    }

    [Fact]
    public void GenerateMailBodyWithTemplate_fails_for_an_empty_or_missing_template()
    {
        var folder = Db.NewFolder();
        var leer = Path.Combine(folder, "leer.html");
        File.WriteAllText(leer, "");
        // An empty template raises a plain Exception whose message names the path, while a missing
        // file surfaces as FileNotFoundException.
        var ex = Assert.Throws<Exception>(() => MailManager.GenerateMailBodyWithTemplate("a", "b", leer));
        Assert.Contains(leer, ex.Message);
        Assert.Throws<FileNotFoundException>(() => MailManager.GenerateMailBodyWithTemplate("a", "b", Path.Combine(folder, "fehlt.html")));
    }

    [Fact]
    public void J13_CreateIcal_builds_a_15_minute_free_meeting_request()
    {
        var ical = IcalManager.CreateIcal(new IcalViewModel
        {
            UniqueId = "uid-7", Subject = "Prüfung", Body = "Raum 3", IcalDate = new DateTime(2025, 3, 4, 10, 0, 0),
            FromMail = "info@akademie.example", ToMail = "tn@mail.example"
        });

        // Folded iCalendar lines continue after CRLF plus a space; removing that pair rejoins them
        // before the text is split into whole lines.
        var lines = ical.Replace("\r\n ", "").Split("\r\n");
        Assert.Contains("METHOD:REQUEST", lines);
        Assert.Contains("BEGIN:VTIMEZONE", lines);
        Assert.Contains("UID:uid-7", lines);
        Assert.Contains("SUMMARY:Prüfung", lines);
        Assert.Contains("DESCRIPTION:Raum 3", lines);
        // DTSTART and DTEND may carry parameters before the colon, so only the prefix and the
        // value are checked: a 10:00 start ends at 10:15.
        Assert.Contains(lines, l => l.StartsWith("DTSTART") && l.EndsWith("20250304T100000"));
        Assert.Contains(lines, l => l.StartsWith("DTEND") && l.EndsWith("20250304T101500"));
        Assert.Contains("X-MICROSOFT-CDO-BUSYSTATUS:FREE", lines);
        // The organizer's common name is the subject, not a person's name.
        Assert.Contains(lines, l => l.StartsWith("ORGANIZER;CN=Prüfung:mailto:info@akademie.example"));
        Assert.Contains(lines, l => l.StartsWith("ATTENDEE") && l.Contains("RSVP=TRUE") && l.EndsWith(":MAILTO:tn@mail.example"));
    }

    /// <summary>
    /// Tags are dropped, entities decoded, and paragraph ends and both br forms become line breaks.
    /// Whitespace runs that include newlines collapse to one space: the div row keeps only " fett
    /// ", and the newline between the two paragraphs becomes the space before "bis bald".
    /// Whitespace-only input yields an empty string.
    /// </summary>
    [Theory]
    [InlineData("<p>Hallo &amp; Welt</p><p>Zeile<br/>zwei<br></p>", "Hallo & Welt\nZeile\nzwei\n\n")]
    [InlineData("<div>\n  <b>fett</b>\n</div>", " fett ")]
    [InlineData("<p>Hallo Max,</p>\n<p>bis bald.</p>", "Hallo Max,\n bis bald.\n")]
    [InlineData("  ", "")]
    public void J14_HtmlToPlainText_strips_tags_and_keeps_line_breaks(string html, string text)
    {
        // The expected texts are written with \n and converted here, because the method emits
        // Environment.NewLine.
        Assert.Equal(text.Replace("\n", Environment.NewLine), HtmlHelper.HtmlToPlainText(html));
    }

    [Fact]
    public void RegexNewLineReplace_matches_each_kind_of_line_break()
    {
        // CRLF counts as one break, so the result has three separators and no empty field.
        Assert.Equal("a|b|c|d", HtmlHelper.RegexNewLineReplace().Replace("a\r\nb\rc\nd", "|"));
    }

    [Fact]
    public void J15_Des_encryption_round_trips_with_the_first_eight_key_characters()
    {
        // Only the first eight key characters take part. A key that differs after them gives the
        // same cipher, and the eight-character prefix alone decrypts it. The same text with the
        // same prefix produced identical cipher text here.
        var service = new EncryptionService("Schluessel-1");
        var cipher = service.Encrypt("Geheimnis äöü");
        Assert.NotEqual("Geheimnis äöü", cipher);
        Assert.Equal("Geheimnis äöü", service.Decrypt(cipher));
        Assert.Equal(cipher, new Encryption64().Encrypt("Geheimnis äöü", "Schluessel-2"));
        Assert.Equal("Geheimnis äöü", new Encryption64().Decrypt(cipher, "Schluess"));
        // The key can be set in the constructor or passed with each call; this ten-character key
        // shares the same eight-character prefix.
        Assert.Equal("Geheimnis äöü", new EncryptionService().Decrypt(cipher, "Schluessel"));
    }

    [Fact]
    public void EncryptionService_without_a_key_refuses_and_a_short_key_gives_the_error_text()
    {
        var ohneKey = new EncryptionService();
        // Without a key given at construction, the single-argument methods throw.
        Assert.Throws<Exception>(() => ohneKey.Encrypt("x"));
        Assert.Throws<Exception>(() => ohneKey.Decrypt("x"));
        var kurz = new EncryptionService("kurz");
        // A key shorter than eight characters does not make Encrypt throw. Encrypt returns the
        // message that Substring raises when asked for eight characters of a four-character
        // string, and the test obtains that message by running the same call.
        Assert.Equal(ExceptionMessage(() => "kurz".Substring(0, 8)), kurz.Encrypt("x"));
        // Decrypting with a different key gives something other than the original text instead of
        // throwing.
        Assert.NotEqual("x", new EncryptionService().Decrypt(new EncryptionService().Encrypt("x", "Schluessel"), "Anderer!"));
    }

    /// <summary>
    /// Returns the message of whatever the action throws, or null when the action completes.
    /// </summary>
    static string ExceptionMessage(Func<object> action)
    {
        try { action(); return null; }
        catch (Exception ex) { return ex.Message; }
    }

    /// <summary>
    /// The alpha-3 lookup accepts lower case, and an unknown code gives null. The name lookup
    /// returns a numeric code, 276 for Deutschland, and null for an unknown name.
    /// </summary>
    [Theory]
    [InlineData("deu", "Deutschland", "Deutschland", 276)]
    [InlineData("XXX", null, "Atlantis", null)]
    public void J16_RegionHelper_looks_up_country_names_and_codes(string alpha3, string name, string landname, int? code)
    {
        Assert.Equal(name, RegionHelper.GetLandFormISO3166Alpha3(alpha3));
        Assert.Equal(code, RegionHelper.GetISO3166Alpha2FromLandname(landname));
    }

    [Fact]
    public async Task J19_Web_DocumentService_opens_nothing_and_reports_a_web_environment_online()
    {
        var service = new DocumentService();
        // In the web environment the service reports itself online and as web, opens no document
        // or video, and lists no calendars or downloads.
        Assert.True(service.HasInternet());
        Assert.True(service.IsWebEnvironment());
        Assert.False(await service.LoadDokumentExtern(new DokumenteViewModel(), true));
        Assert.False(await service.ShowVideoExtern(new ModulDokumenteViewModel()));
        Assert.Empty(await service.GetCalendars());
        Assert.Empty(await service.GetDownloads());
    }

    /// <summary>
    /// Each row sends to participant 4711 in the same course. A deep link or a message id adds that
    /// key to both payloads, and a row with neither adds no such key. The "apple" alert is "Titel:
    /// " plus the message and a space, or the bare title when there is no message.
    /// </summary>
    [Theory]
    [InlineData("https://app.example/kurs", null, "Neu", "\"deepLink\":\"https://app.example/kurs\"", "Titel: Neu ")]
    [InlineData(null, 5, "Neu", "\"idMessage\":\"5\"", "Titel: Neu ")]
    [InlineData(null, null, null, null, "Titel")]
    public async Task J22_SendTeilnehmerPush_sends_fcm_and_apns_payloads_to_the_participant_course_tags(string deeplink, int? messageId, string message, string zusatz, string alert)
    {
        // A new random endpoint for each run; the hub client and the PushService opened with this
        // connection string and hub name share registrations and the record of sent notifications.
        var connection = $"Endpoint=sb://{Guid.NewGuid():N}.example/";
        var hub = new NotificationHubClient(connection, "a1hub");
        // Only this registration holds all three tags the service targets; the second lacks
        // push-active and names another course.
        await hub.CreateRegistrationAsync(new RegistrationDescription("S-4711", "K-Baecker_und_Co", "push-active"));
        await hub.CreateRegistrationAsync(new RegistrationDescription("S-4711", "K-Anderer"));

        var erfolge = await new PushService(connection, "a1hub").SendTeilnehmerPush(new TeilnehmerPushViewModel
        {
            STUDID = 4711, KURSKEY = "Bäcker & Co", Titel = "Titel", Message = message, Deeplink = deeplink, MessageId = messageId
        });

        // The count is the number of successful sends: one fcmv1 and one apple notification.
        Assert.Equal(2, erfolge);
        var sent = hub.SentNotifications;
        Assert.Equal(["fcmv1", "apple"], sent.Select(s => s.Platform));
        // The course key becomes a tag by turning ä into ae, the ampersand into und and spaces
        // into underscores, which yields K-Baecker_und_Co.
        Assert.All(sent, s => Assert.Equal("push-active && S-4711 && K-Baecker_und_Co", s.TagExpression));
        Assert.All(sent, s => Assert.Equal(zusatz == null, !s.Payload.Contains("deepLink") && !s.Payload.Contains("idMessage")));
        // When no extra key is expected, kursKey is searched instead, which the next assertion
        // checks in any case.
        Assert.All(sent, s => Assert.Contains(zusatz ?? "kursKey", s.Payload));
        // The payload keeps the course key in its original spelling, not in the tag form.
        Assert.All(sent, s => Assert.Contains("\"kursKey\":\"Bäcker & Co\"", s.Payload));
        Assert.StartsWith("{\"message\":{\"android\": {\"data\":{", sent[0].Payload);
        // The apple title carries a trailing space.
        Assert.StartsWith($"{{\"aps\":{{\"alert\":\"{alert}\", \"title\":\"Titel \"}}", sent[1].Payload);

        // Quotes in the title must be escaped: both payloads have to parse as JSON and give the
        // title back unchanged, the apple one again with its trailing space.
        await new PushService(connection, "a1hub").SendTeilnehmerPush(new TeilnehmerPushViewModel
        {
            STUDID = 4711, KURSKEY = "Bäcker & Co", Titel = "Termin \"Recht\"", Message = message, Deeplink = deeplink, MessageId = messageId
        });
        // Skip(2) passes over the two notifications of the first send.
        var payloads = hub.SentNotifications.Skip(2).Select(s => JsonDocument.Parse(s.Payload).RootElement).ToList();
        Assert.Equal("Termin \"Recht\"", payloads[0].GetProperty("message").GetProperty("android").GetProperty("data").GetProperty("title").GetString());
        Assert.Equal("Termin \"Recht\" ", payloads[1].GetProperty("aps").GetProperty("title").GetString());
    }

    /// <summary>
    /// A slash in the course key, participant 0, or a device tagged push-inactive each lead to no
    /// send: the result is 0 and the hub records nothing.
    /// </summary>
    [Theory]
    [InlineData(4711, "Kurs/1", "push-active")]
    [InlineData(0, "Kurs1", "push-active")]
    [InlineData(4711, "Kurs1", "push-inactive")]
    public async Task SendTeilnehmerPush_sends_nothing_for_a_bad_course_key_no_participant_or_no_active_device(int studid, string kurskey, string aktiv)
    {
        var connection = $"Endpoint=sb://{Guid.NewGuid():N}.example/";
        var hub = new NotificationHubClient(connection, "a1hub");
        await hub.CreateRegistrationAsync(new RegistrationDescription($"S-{studid}", "K-Kurs1", aktiv));

        Assert.Equal(0, await new PushService(connection, "a1hub").SendTeilnehmerPush(new TeilnehmerPushViewModel { STUDID = studid, KURSKEY = kurskey, Titel = "T", Message = "M" }));
        Assert.Empty(hub.SentNotifications);
    }
}

/// <summary>
/// Tests in this collection share one fixture instance, and xUnit does not run them in parallel, so
/// each test resets the fixture before configuring responses.
/// </summary>
[Collection("WebApiStandIn")]
public class CommonServicesDownloadTests
{
    private readonly WebApiStandInFixture standIn;

    public CommonServicesDownloadTests(WebApiStandInFixture standIn) => this.standIn = standIn;

    /// <summary>
    /// Collects every progress value the download reports.
    /// </summary>
    sealed class Fortschritt : IProgress<double>
    {
        public readonly List<double> Werte = new();
        public void Report(double value) => Werte.Add(value);
    }

    DownloadManager Manager()
    {
        var services = new ServiceCollection();
        // Relative download paths go through the client registered under this name, whose base
        // address points at the fixture; the request log checked below confirms the path.
        services.AddHttpClient("A1-API", c => c.BaseAddress = standIn.BaseAddress);
        return new DownloadManager(services.BuildServiceProvider().GetRequiredService<IHttpClientFactory>());
    }

    [Fact]
    public async Task J18_DownloadAsync_writes_the_file_got_through_the_A1_API_client_or_an_absolute_Lernblitz_url()
    {
        await standIn.ResetAsync();
        // Fourteen characters repeated 500 times gives 7000 characters; the test only requires at
        // least one progress value.
        var inhalt = string.Concat(Enumerable.Repeat("Skript-Inhalt ", 500));
        await standIn.SetResponseAsync("GET", "/api/dokumente/skript.pdf", 200, "application/pdf", inhalt);
        var folder = Db.NewFolder();
        var fortschritt = new Fortschritt();

        var pfad = await Manager().DownloadAsync("skript.pdf", "api/dokumente/skript.pdf", folder, false, fortschritt);

        // The file lands in the target folder under the given name, and exactly one request
        // reached the server, at the relative path with a leading slash.
        Assert.Equal(Path.Combine(folder, "skript.pdf"), pfad);
        Assert.Equal(inhalt, File.ReadAllText(pfad));
        Assert.NotEmpty(fortschritt.Werte);
        Assert.Equal("/api/dokumente/skript.pdf", Assert.Single(await standIn.GetRequestsAsync()).Path);

        // With the flag set, an absolute URL is fetched, and the progress reporter may be left
        // out.
        var lernblitz = await Manager().DownloadAsync("lb.pdf", new Uri(standIn.BaseAddress, "api/dokumente/skript.pdf").ToString(), folder, true);
        Assert.Equal(inhalt, File.ReadAllText(lernblitz));
    }

    [Fact]
    public async Task DownloadAsync_fails_on_an_error_status_and_without_file_or_url()
    {
        await standIn.ResetAsync();
        var folder = Db.NewFolder();
        // After the reset no response is set for this path, so the manager throws with the status
        // name, and no file is left in the folder.
        var ex = await Assert.ThrowsAsync<Exception>(() => Manager().DownloadAsync("fehlt.pdf", "api/dokumente/fehlt.pdf", folder));
        Assert.Equal("Fehler beim Download: NotFound", ex.Message);
        Assert.Empty(Directory.GetFiles(folder));
        // A blank file name or a null URL is rejected with ArgumentNullException.
        await Assert.ThrowsAsync<ArgumentNullException>(() => Manager().DownloadAsync(" ", "api/x", folder));
        await Assert.ThrowsAsync<ArgumentNullException>(() => Manager().DownloadAsync("x.pdf", null, folder));
    }
}
