/*
 * Tests the prospect services against per-test SQLite databases: sending an action mail, importing
 * a prospect with duplicate detection and a DOI mail, mailing a calendar request, and anonymizing
 * and restoring personal data. Eva builds a prospect with course details. Interessenten seeds a
 * prospect database with two courses and one mail action carrying sender and attachment.
 * Verwaltung seeds an administration mail database with DOI texts and settings. Mails are captured
 * by MailDb and checked by header, subject and body, and stored rows are read back through a fresh
 * context.
 */
using AcademyOne.Stubs;
using HashidsNet;
using lorvirex.AcademyOne.DomainLayer.Core.A1Interessent;
using lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Aktionen;
using lorvirex.AcademyOne.Interessent.Model;
using A1Setting = lorvirex.AcademyOne.Models.Core.Verwaltung.A1Setting;
using TextRessourcen = lorvirex.AcademyOne.Models.Core.Verwaltung.TextRessourcen;

namespace AcademyOne.Tests;

/// <summary>Prospect database with foreign keys off (lookup rows such as Prioritaet would only be filler).</summary>
public class InteressentTests
{
    /// <summary>
    /// Each course id becomes one intDet row; email is nullable so prospects without address can be
    /// built.
    /// </summary>
    static interessent Eva(int id = 0, string? email = "eva@example.org", params int[] studiengaenge)
    {
        var eva = new interessent { INTID = id, Anrede = "Frau", Vorname = "Eva", Nachname = "Ernst", Strasse = "Hof 2", Plz = "53111", Ort = "Bonn", Land = "D", Email = email, ErstInteressePerEmail = false };
        foreach (var studgang in studiengaenge)
            eva.intDet.Add(new intDet { STUDGANGID = studgang });
        return eva;
    }

    static SqliteContextFactory<A1InteressentContext> Interessenten(params interessent[] prospects)
    {
        // Foreign keys are off, so courses, action rows and details need no further lookup rows.
        var factory = Db.Create<A1InteressentContext>(foreignKeys: false);
        Db.Save(factory, context =>
        {
            context.Studiengang.AddRange(new Studiengang { STUDGANGID = 1, Studiengang1 = "Fitness", Bereich = 16 },
                new Studiengang { STUDGANGID = 2, Studiengang1 = "Tourismus", Bereich = 2 });
            // The action's placeholders (##Vorname##, ##InformelleAnrede##, ##IntDetListe##,
            // ##AbmeldeLinkId##) are checked in J27; the MailFrom building block sets the sender
            // and the active attachment is sent along.
            context.Aktion.Add(new Aktion { AktionId = 2, Name = "InfomaterialPerMail", Aktiv = true, SendEMail = true, EMailBetreff = "Info für ##Vorname##",
                EMailText = "##InformelleAnrede##,\n##IntDetListe##\n##AbmeldeLinkId##", Beschreibung = "", SQLCommand = "", LINQCommand = "" });
            context.AktionBaustein.Add(new AktionBaustein { AktionBausteinId = 1, AktionId = 2, Name = "MailFrom", Wert = "info@akademie.example" });
            context.AktionAnhang.Add(new AktionAnhang { AktionAnhangId = 1, AktionId = 2, Aktiv = true, Name = "info.txt", Anhang = "Info"u8.ToArray() });
            context.interessent.AddRange(prospects);
        });
        return factory;
    }

    [Fact]
    public void J27_SendInteressentAktionByUniqueName_mails_the_prospect_with_its_placeholders_and_records_the_action()
    {
        var db = MailDb.Create();
        // Two courses so ##IntDetListe## lists both names.
        var interessenten = Interessenten(Eva(1, studiengaenge: [1, 2]));
        var hashids = new Hashids("salz");

        Assert.True(new InteressentNotification(interessenten, db.Repository, hashids).SendInteressentAktionByUniqueName(1, "InfomaterialPerMail"));

        var mail = Assert.Single(db.Mails);
        Assert.Equal(("info@akademie.example", "eva@example.org", "Info für Eva"), (mail.Headers["From"], mail.Headers["To"], mail.Subject));
        // The text is wrapped in a div, newlines become <br>, course names are joined by <br/>,
        // the informal salutation becomes "Liebe Frau Eva Ernst" and the unsubscribe key is
        // hashids.Encode of the prospect id.
        Assert.Contains($"<div>Liebe Frau Eva Ernst,<br>Fitness<br/>Tourismus<br>{hashids.Encode(1)}</div>", mail.Body);
        Assert.Equal(("info.txt", "Info"), Assert.Single(mail.Attachments));
        using var context = interessenten.CreateDbContext();
        var aktion = Assert.Single(context.InteressentAktion);
        // The recorded action links prospect 1 to action 2 and notes that the mail went out.
        Assert.Equal((1, 2, true), (aktion.INTID, aktion.AktionId, aktion.EMailSent));
    }

    [Fact]
    public void J27_unknown_action_or_prospect_without_address_sends_nothing_a_test_mail_records_nothing()
    {
        var db = MailDb.Create();
        var interessenten = Interessenten(Eva(1), Eva(3, email: null));
        var sender = new InteressentNotification(interessenten, db.Repository);

        // An unknown action name returns false, and so does a prospect without e-mail; no mail is
        // sent for either.
        Assert.False(sender.SendInteressentAktionByUniqueName(1, "Unbekannt"));
        Assert.False(sender.SendInteressentAktionById(3, 2));
        Assert.Empty(db.Mails);
        // A test mail goes to the given address even for a prospect without e-mail, and writes no
        // action row.
        Assert.True(sender.SendTestMail(3, 2, "test@akademie.example"));

        var mail = Assert.Single(db.Mails);
        Assert.Equal("test@akademie.example", mail.Headers["To"]);
        Assert.Contains("<br>##AbmeldeLinkId##</div>", mail.Body);    // without Hashids the key is not filled
        using var context = interessenten.CreateDbContext();
        Assert.Empty(context.InteressentAktion);
    }

    /// <summary>Administration database with the DOI texts and settings; the brochure action goes out on platform 1.</summary>
    static MailDb Verwaltung() => MailDb.Create(context =>
        {
            // Every DOI text is stored once plain and once with "_en", both name and text
            // suffixed, so a test sees from the suffix which language variant was used.
            foreach (var (name, text) in new[] { ("Betreff", "Bitte bestätigen"), ("Mail", "##FormAnrede####Anrede####Nachname##: ##Link##"),
                         ("MailMitNL", "##FormAnrede####Nachname##: ##Link## ##NewsletterLink##"), ("Link", "bestätigen") })
                foreach (var suffix in new[] { "", "_en" })
                    context.TextRessourcens.Add(new TextRessourcen { Name = "AutoMailInteressentDOI" + name + suffix, Text = text + suffix, Kommentar = "", RessourceTyp = 2 });
        },
        new A1Setting { IDSetting = 1, SettingName = "DOIMailAdresse", SettingDataType = "System.String", SettingValue = "doi@akademie.example" },
        new A1Setting { IDSetting = 2, SettingName = "BaseUrlDoubleOptIn", SettingDataType = "System.String", SettingValue = "https://doi.example/b" },
        new A1Setting { IDSetting = 3, SettingName = "BaseUrlDoubleOptInNl", SettingDataType = "System.String", SettingValue = "https://doi.example/nl" },
        new A1Setting { IDSetting = 4, SettingName = "AnzahlStundenDOINichtBestaetigt", SettingDataType = "System.Int32", SettingValue = "24" },
        new A1Setting { IDSetting = 5, SettingName = "ChangelogPlattformId", SettingDataType = "System.Int32", SettingValue = "1" });

    /// <summary>
    /// Both prospect and administration factories share one mail repository; the notification is
    /// built without Hashids.
    /// </summary>
    static InteressentImport Import(MailDb db, SqliteContextFactory<A1InteressentContext> interessenten)
        => new(interessenten, db.Factory, db.Repository, new InteressentNotification(interessenten, db.Repository));

    [Fact]
    public void J30_AddInteressentWhenNotExisting_stores_a_new_prospect_and_sends_the_DOI_mail_and_the_brochure_action()
    {
        var db = Verwaltung();
        var interessenten = Interessenten();
        var eva = Eva(studiengaenge: [1, 2]);
        // The padded first name is stored trimmed as "Eva".
        eva.Vorname = " Eva ";

        Assert.True(Import(db, interessenten).AddInteressentWhenNotExisting(eva, 80, 2, TimeSpan.FromDays(30), true, db.Template, "", false,
            out var id, out var doi, out var oldId, sendBroschuere: true));

        // A new prospect reports a sent DOI mail and -1 as the old id.
        Assert.Equal((true, -1), (doi, oldId));
        using var context = interessenten.CreateDbContext();
        var stored = context.interessent.Single();
        Assert.Equal((id, "Eva", 2, true, 1, false, true, true), (stored.INTID, stored.Vorname, stored.Organisation, stored.HasPostAdresse, stored.InteressensTypId,
            stored.DoubleOptIn, stored.FreigabeInformationenPerMail, stored.DoubleOptInKey != null));
        // Courses are ranked 1 and 2 in given order, with the brochure flag set because
        // sendBroschuere is true.
        Assert.Equal(new[] { (1, 1, true), (2, 2, true) }, context.intDet.OrderBy(d => d.Rank).Select(d => ValueTuple.Create(d.STUDGANGID.Value, d.Rank.Value, d.Broschuere.Value)));
        // Keyed by sender: ToDictionary throws on a duplicate sender, so this also proves one DOI
        // mail and one action mail.
        var mails = db.Mails.ToDictionary(m => m.Headers["From"]);
        Assert.Equal(("eva@example.org", "Bitte bestätigen"), (mails["doi@akademie.example"].Headers["To"], mails["doi@akademie.example"].Subject));
        // The DOI body joins "Sehr geehrte ", the salutation and the surname, then links the DOI
        // base URL setting plus the stored key under the Link text.
        Assert.Contains($"<div>Sehr geehrte Frau Ernst: <a href='https://doi.example/b/{stored.DoubleOptInKey}' target='_blank'>bestätigen</a></div>", mails["doi@akademie.example"].Body);
        Assert.Equal("Info für Eva", mails["info@akademie.example"].Subject);
        Assert.Equal(2, context.InteressentAktion.Single(a => a.INTID == id).AktionId);

        // A prospect without e-mail (and so no known customer) is stored too.
        var ohneMail = Eva(email: null);
        ohneMail.Nachname = "Ohnemail";
        // Stored even without e-mail, and not marked as customer.
        Assert.True(Import(db, interessenten).AddInteressentWhenNotExisting(ohneMail, 80, 2, null, false, db.Template, "", false, out var idOhneMail, out _));
        var gespeichert = context.interessent.Single(i => i.INTID == idOhneMail);
        Assert.Equal(("Ohnemail", false), (gespeichert.Nachname, gespeichert.IsKunde));
        Assert.Null(gespeichert.Email);
    }

    [Fact]
    public void J30_a_recent_duplicate_is_merged_courses_ranked_after_its_own_and_an_old_unconfirmed_DOI_resent()
    {
        var db = Verwaltung();
        // The stored address is upper case, so the match ignores case; entered 10 days ago,
        // updated 100 days ago, DOI mail sent two days ago, past the 24-hour setting.
        var alt = Eva(1, "EVA@example.org", 1);
        (alt.EintDat, alt.Aktualisiert, alt.Tel, alt.DoubleOptInVersandDatum) = (DateTime.Today.AddDays(-10), DateTime.Today.AddDays(-100), "0228 1", DateTime.Now.AddDays(-2));
        var interessenten = Interessenten(alt);
        var neu = Eva(studiengaenge: [1, 2]);
        (neu.Tel, neu.Mobil) = ("", "0170 2");

        // Suffix "_en" and the newsletter flag select the "MailMitNL_en" text.
        Assert.True(Import(db, interessenten).AddInteressentWhenNotExisting(neu, 80, 2, TimeSpan.FromDays(30), true, db.Template, "_en", true,
            out var id, out var doi, out var oldId));

        // A merge reports no new id (-1), a DOI mail and the matched id 1.
        Assert.Equal((-1, true, 1), (id, doi, oldId));
        using var context = interessenten.CreateDbContext();
        var merged = context.interessent.Single();
        // The empty new phone keeps the stored one, the new mobile number is taken, and the row is
        // scored 100 and blocked.
        Assert.Equal(("0228 1", "0170 2", 100, true), (merged.Tel, merged.Mobil, merged.Doublette, merged.Gesperrt));
        // Outside the grace period the known course is reset and ranked again after the new one.
        Assert.Equal(new[] { (1, 2), (2, 3) }, context.intDet.OrderBy(d => d.STUDGANGID).Select(d => ValueTuple.Create(d.STUDGANGID.Value, d.Rank.Value)));
        var mail = Assert.Single(db.Mails);
        // The mail goes to the stored address as written there, with the "_en" subject.
        Assert.Equal(("EVA@example.org", "Bitte bestätigen_en"), (mail.Headers["To"], mail.Subject));
        // The template yields the DOI link with "bestätigen_en" and a second link from the
        // newsletter base URL with the same key.
        Assert.Contains($"<div>Sehr geehrte Ernst: <a href='https://doi.example/b/{merged.DoubleOptInKey}' target='_blank'>bestätigen_en</a> <a href='https://doi.example/nl/{merged.DoubleOptInKey}' target='_blank'>Link</a>_en</div>", mail.Body);
    }

    [Theory]
    [InlineData("L1", "53111", 2, false, 1, null)]   // the lead id is known: nothing stored
    [InlineData(null, "10115", 2, true, 2, 50)]      // surname and e-mail agree, Plz not: stored apart with score 50
    [InlineData(null, "53111", 0, true, 2, null)]    // the match is older than the years searched: stored as new
    public void J30_a_known_lead_is_refused_a_weak_or_old_match_is_stored_as_a_new_prospect(string? leadId, string plz, int jahre, bool result, int count, int? doublette)
    {
        var db = Verwaltung();
        var alt = Eva(1, studiengaenge: [1]);
        (alt.LeadId, alt.EintDat) = ("L1", DateTime.Today.AddDays(-10));
        var interessenten = Interessenten(alt);
        var neu = Eva(studiengaenge: [2]);
        (neu.LeadId, neu.Plz) = (leadId, plz);

        // With no grace period and false for the next flag, no DOI mail goes out in any row.
        Assert.Equal(result, Import(db, interessenten).AddInteressentWhenNotExisting(neu, 80, jahre, null, false, db.Template, "", false, out var id, out var doi));

        using var context = interessenten.CreateDbContext();
        Assert.Equal(count, context.interessent.Count());
        // A refused import has no row under the returned id, so Doublette is compared to null.
        Assert.Equal(result ? doublette : null, context.interessent.FirstOrDefault(i => i.INTID == id)?.Doublette);
        Assert.False(doi);
        Assert.Empty(db.Mails);
    }

    [Fact]
    public void J31_CreateAndSendICal_mails_a_calendar_request_for_the_note()
    {
        var db = Verwaltung();
        var notiz = new InteressentNotizen { NotizId = 12, Betreff = "Rückruf", INT = Eva(42) };

        // The call returns false while still sending one mail.
        Assert.False(Import(db, Interessenten()).CreateAndSendICal(notiz, new DateTime(2027, 3, 1, 9, 30, 0), "crm@akademie.example", "berater@akademie.example"));

        var mail = Assert.Single(db.Mails);
        // The subject reads "Interessent ( 42 ) : Frau Eva Ernst - Rückruf"; the body starts with
        // a link of the application scheme carrying the prospect id.
        Assert.Equal(("crm@akademie.example", "berater@akademie.example", "Interessent ( 42 ) : Frau Eva Ernst - Rückruf"), (mail.Headers["From"], mail.Headers["To"], mail.Subject));
        Assert.StartsWith("url:A1Interessent://42", mail.Body);
        // The pickup directory holds exactly one written mail, whose calendar part uses method
        // REQUEST.
        var ical = File.ReadAllText(Directory.GetFiles(db.Pickup).Single());
        Assert.Contains("text/calendar; method=REQUEST", ical);
    }

    [Fact]
    public void J32_AnonymizeInteressent_encrypts_person_and_protocol_values_and_DeAnonymizeInteressent_restores_them()
    {
        var eva = Eva(1);
        (eva.Tel, eva.DoubleOptInKey) = ("0228 1", Guid.NewGuid());
        // Protocol values are "Key: value \n" lines; Email and Vorname must be hidden while Ort
        // stays readable.
        eva.InteressentProtokoll.Add(new InteressentProtokoll { Sachbearbeiter = "crm", EintragDatum = DateTime.Now, WertVorher = null, WertNachher = "Email: eva@example.org \nVorname: Eva Maria \nOrt: Bonn \n" });
        var interessenten = Interessenten(eva);
        var anonymizer = new InteressentAnonymizer(interessenten);

        anonymizer.AnonymizeInteressent(1);

        using (var context = interessenten.CreateDbContext())
        {
            var stored = context.interessent.Single();
            // Anonymizing sets the flag, clears the DOI key and keeps Ort.
            Assert.Equal((true, null, "Bonn"), (stored.IsAnonymisiert, stored.DoubleOptInKey, stored.Ort));
            Assert.DoesNotContain("eva", stored.Email + stored.Vorname + stored.Tel, StringComparison.OrdinalIgnoreCase);
            Assert.DoesNotContain("0228", stored.Tel);
            var protokoll = context.InteressentProtokoll.Single().WertNachher;
            Assert.DoesNotContain("eva", protokoll);
            Assert.Contains("Ort: Bonn \n", protokoll);
        }

        // Restoring brings back every value; Mobil, never set, comes back as "" rather than null.
        anonymizer.DeAnonymizeInteressent(1);

        using (var context = interessenten.CreateDbContext())
        {
            var stored = context.interessent.Single();
            Assert.Equal((false, "eva@example.org", "Eva", "Ernst", "Hof 2", "0228 1", ""), (stored.IsAnonymisiert, stored.Email, stored.Vorname, stored.Nachname, stored.Strasse, stored.Tel, stored.Mobil));
            Assert.Equal("Email: eva@example.org \nVorname: Eva Maria \nOrt: Bonn \n", context.InteressentProtokoll.Single().WertNachher);
        }
    }

    [Fact]
    public void J32_AnonymizeAllInteressenten_anonymizes_old_prospects_and_only_the_address_of_unconfirmed_ones_with_a_postal_address()
    {
        // Entered four years ago, this prospect is fully anonymized.
        var alt = Eva(1);
        alt.EintDat = DateTime.Today.AddYears(-4);
        // DOI sent a year ago, unconfirmed, with a postal address: only the e-mail is replaced,
        // the name stays and the flag is untouched.
        var unbestaetigt = Eva(2, "uwe@example.org");
        (unbestaetigt.EintDat, unbestaetigt.DoubleOptInVersandDatum, unbestaetigt.HasPostAdresse) = (DateTime.Today.AddYears(-1), DateTime.Today.AddYears(-1), true);
        // Same age without a postal address: fully anonymized.
        var ohnePost = Eva(3, "otto@example.org");
        (ohnePost.EintDat, ohnePost.DoubleOptInVersandDatum, ohnePost.HasPostAdresse) = (DateTime.Today.AddYears(-1), DateTime.Today.AddYears(-1), false);
        // Confirmed DOI: left as is.
        var bestaetigt = Eva(4, "bea@example.org");
        (bestaetigt.EintDat, bestaetigt.DoubleOptInVersandDatum, bestaetigt.DoubleOptIn) = (DateTime.Today.AddYears(-1), DateTime.Today.AddYears(-1), true);
        var interessenten = Interessenten(alt, unbestaetigt, ohnePost, bestaetigt);

        // The count covers the two fully anonymized rows, 1 and 3, not the address-only change to
        // row 2.
        Assert.Equal(2, new InteressentAnonymizer(interessenten).AnonymizeAllInteressenten());

        using var context = interessenten.CreateDbContext();
        var rows = context.interessent.OrderBy(i => i.INTID).ToList();
        // Rows left unflagged keep null, not false.
        Assert.Equal(new bool?[] { true, null, true, null }, rows.Select(i => i.IsAnonymisiert));
        Assert.Equal(new[] { false, false, false, true }, rows.Select(i => i.Email.Contains('@')));
        Assert.Equal(new[] { false, true, false, true }, rows.Select(i => i.Vorname == "Eva"));
    }
}
