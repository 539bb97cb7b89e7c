/*
 * Tests for the survey library service, the Lernblitz client and the employee-trainer client.
 * LibraryServiceTests seeds the NSurvey and administration databases and checks how questions,
 * answers and exams are selected and shaped. LernblitzAndTrainerTests runs the HTTP clients
 * against the shared web API fixture: each test resets it, sets a reply for one path, and then
 * checks the result together with the recorded request bodies.
 */
using System.Net;
using System.Text.Json;
using lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Lernblitz;
using lorvirex.AcademyOne.DomainLayer.Core.MitarbeiterTrainer;
using lorvirex.AcademyOne.DomainLayer.Core.MitarbeiterTrainer.Models;
using lorvirex.AcademyOne.DomainLayer.Core.Services;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Teilnehmer;
using lorvirex.AcademyOne.Models.Core.Repositories;
using lorvirex.AcademyOne.Models.Core.Verwaltung;
using lorvirex.AcademyOne.NSurvey.Model;

namespace AcademyOne.Tests;

/// <summary>Foreign keys are off where lookup rows (programme, module, survey) would only be filler.</summary>
public class LibraryServiceTests
{
    [Fact]
    public async Task J20_GetLibraryDetails_gives_the_questions_that_have_answers_with_their_answers()
    {
        var nsurvey = Db.Create<A1NSurveyContext>(foreignKeys: false);
        Db.Save(nsurvey, context =>
        {
            // Library 3 has one question with two answers and one question without answers.
            context.vts_tbLibrary.Add(new vts_tbLibrary { LibraryId = 3, LibraryName = "Anatomie" });
            context.vts_tbQuestion.AddRange(new vts_tbQuestion { QuestionId = 10, LibraryId = 3, QuestionText = "Knochen?" },
                new vts_tbQuestion { QuestionId = 11, LibraryId = 3, QuestionText = "ohne Antworten" });
            context.vts_tbAnswer.AddRange(new vts_tbAnswer { AnswerId = 100, QuestionId = 10, AnswerText = "206", Selected = true, ScorePoint = 2 },
                new vts_tbAnswer { AnswerId = 101, QuestionId = 10, AnswerText = "150" });
        });
        // The administration database stays empty; only the survey data matters here.
        var service = new LibraryService(nsurvey, Db.Create<A1VerwaltungContext>());

        var library = await service.GetLibraryDetails(3);

        Assert.Equal((3, "Anatomie"), (library.LibraryId, library.Titel));
        // Question 11 has no answers and is left out, so one question remains.
        var frage = Assert.Single(library.Fragen);
        Assert.Equal((10, "Knochen?"), (frage.FrageId, frage.Frage));
        // Answer 100 maps Selected to Richtig and ScorePoint 2 to Punkte; answer 101 has neither
        // set and comes back as false and 0.
        Assert.Equal(new[] { ("206", true, (int?)2), ("150", false, 0) },
            frage.Antworten.OrderBy(a => a.AntwortId).Select(a => (a.Antwort, a.Richtig.Value, a.Punkte)));
        // An unknown library gives null.
        Assert.Null(await service.GetLibraryDetails(4));
    }

    [Fact]
    public async Task J20_GetTeilnehmerPruefungen_joins_programme_and_module_exams_with_catalogues_sorted_by_title()
    {
        var verwaltung = Db.Create<A1VerwaltungContext>(foreignKeys: false);
        Guid gebucht = Guid.NewGuid(), fremd = Guid.NewGuid();
        using (var context = verwaltung.CreateDbContext())
        {
            // Only programme exam 1 qualifies: exam 2 has type 2, exam 3 is bound to a
            // learning-goal detail, exam 4 has no catalogue, and exam 5 belongs to MA.
            context.TemplateStudiengangPruefungs.AddRange(
                Programme(1, "Z Abschluss", "BA", 1, null, katalog: 7),
                Programme(2, "Freitext", "BA", 2, null, katalog: 8),     // not multiple choice
                Programme(3, "Lernziel", "BA", 1, 5, katalog: 9),        // bound to a learning-goal detail
                Programme(4, "ohne Katalog", "BA", 1, null, katalog: null),
                Programme(5, "anderer Studiengang", "MA", 1, null, katalog: 10));
            context.TeilnehmerModules.Add(new TeilnehmerModule { STUDID = 7, KURSKEY = "K1", ModulID = gebucht, TeilnehmerModulID = Guid.NewGuid() });
            // Student 7 booked only the module gebucht in K1, so module exam 20 qualifies; 21 is
            // inactive and 22 belongs to a module that was not booked.
            context.ModulPruefungs.AddRange(Modul(20, "A Modul", gebucht, true, katalog: 11), Modul(21, "inaktiv", gebucht, false, katalog: 12),
                Modul(22, "nicht gebucht", fremd, true, katalog: 13));
            context.SaveChanges();
        }
        var service = new LibraryService(Db.Create<A1NSurveyContext>(), verwaltung);

        var pruefungen = await service.GetTeilnehmerPruefungen(new BaseTeilnehmer { Studid = 7, KursKey = "K1", StudiengangKey = "BA" });

        // Module and programme exams come in one list sorted by title, so "A Modul" comes before
        // "Z Abschluss"; each shows its single catalogue id.
        Assert.Equal(new[] { ("A Modul", 20, true, 11), ("Z Abschluss", 1, false, 7) },
            pruefungen.Select(p => (p.Titel, p.PruefungsId, p.IsModulpruefung, p.Libraries.Single().LibraryId)));
        // CountFragen takes the catalogue's AnzahlFragen of 3.
        Assert.Equal(3, pruefungen[0].Libraries[0].CountFragen);
    }

    /// <summary>
    /// Builds a programme exam; a non-null katalog adds one catalogue named K plus its id, with 3
    /// questions.
    /// </summary>
    static TemplateStudiengangPruefung Programme(int id, string name, string studgang, int typ, int? lzDetail, int? katalog)
    {
        var pruefung = new TemplateStudiengangPruefung { TemplateStudgangPruefungId = id, Name = name, STUDGANGKEY = studgang, Typ = typ, LzDetailId = lzDetail };
        if (katalog != null)
            pruefung.TemplateStudiengangPruefungKataloges.Add(new TemplateStudiengangPruefungKataloge { KatalogId = katalog.Value, KatalogName = "K" + katalog, AnzahlFragen = 3 });
        return pruefung;
    }

    /// <summary>
    /// Builds a module exam of type 1 with one catalogue of 3 questions.
    /// </summary>
    static ModulPruefung Modul(int id, string name, Guid modul, bool aktiv, int katalog)
    {
        var pruefung = new ModulPruefung { ModulPruefungId = id, Name = name, ModulId = modul, Aktiv = aktiv, Typ = 1, Beschreibung = "" };
        pruefung.ModulPruefungKataloges.Add(new ModulPruefungKataloge { KatalogId = katalog, KatalogName = "K" + katalog, AnzahlFragen = 3 });
        return pruefung;
    }
}

/// <summary>
/// Shares the web API fixture with the other tests of this collection.
/// </summary>
[Collection("WebApiStandIn")]
public class LernblitzAndTrainerTests
{
    private readonly WebApiStandInFixture standIn;

    public LernblitzAndTrainerTests(WebApiStandInFixture standIn) => this.standIn = standIn;

    /// <summary>A repository whose Lernblitz settings rows point at the stand-in.</summary>
    LernblitzManager Manager()
    {
        // The settings rows give the fixture's address as the Lernblitz base URL and kunde-1 as
        // the customer key; the manager reads them through the repository.
        var (factory, _) = Db.Verwaltung();
        using (var context = factory.CreateDbContext())
        {
            context.A1Settings.AddRange(
                new A1Setting { IDSetting = 1, SettingName = "LernblitzBaseUrl", SettingDataType = "System.String", SettingValue = standIn.BaseAddress.ToString() },
                new A1Setting { IDSetting = 2, SettingName = "LernblitzCustomerKey", SettingDataType = "System.String", SettingValue = "kunde-1" });
            context.SaveChanges();
        }
        return new LernblitzManager(new VerwaltungRepository(factory));
    }

    /// <summary>
    /// With a course key, the personal path gets jsonData built as studid-course, here 42-K7; an
    /// empty course goes to the preview path with 0-0.
    /// </summary>
    [Theory]
    [InlineData(42, "K7", "/api/customer/learnelementpath", "42-K7")]
    [InlineData(42, "", "/api/customer/previewlearnelementpath", "0-0")]
    public async Task J21_GetLernblitzItem_posts_key_and_customer_to_the_personal_or_preview_path(int? studid, string kurs, string path, string jsonData)
    {
        await standIn.ResetAsync();
        await standIn.SetResponseAsync("POST", path, 200, "application/json", "\"/lernen/element-9\"");

        // The JSON string reply becomes the returned URL, together with the raw response.
        var (url, response) = await Manager().GetLernblitzItem("LB-9", studid, kurs);

        Assert.Equal(("/lernen/element-9", HttpStatusCode.OK), (url, response.StatusCode));
        var request = Assert.Single(await standIn.GetRequestsAsync());
        Assert.Equal(path, request.Path);
        var sent = JsonDocument.Parse(request.Body).RootElement;
        Assert.Equal(("kunde-1", "LB-9", jsonData),
            (sent.GetProperty("customerKey").GetString(), sent.GetProperty("lernblitzkey").GetString(), sent.GetProperty("jsonData").GetString()));
    }

    [Fact]
    public async Task J21_bulk_and_video_calls_read_the_answer_and_report_a_failure()
    {
        await standIn.ResetAsync();
        var id = Guid.NewGuid();
        // The reply has no Lernelemente member, yet the result list comes back empty rather than
        // null.
        await standIn.SetResponseAsync("POST", "/api/lernblitz/bulkdetails", 200, "application/json",
            $$"""{"Videos":[{"Id":"{{id}}","Title":"Film","Duration":12.5}],"Lernseiten":[{"SitePath":"/s/1","OriginalKey":"LB-1"}]}""");
        var manager = Manager();

        // One key with its video Guid, for student 42 in course K7.
        var (bulk, okResponse, error) = await manager.GetLernblitzItems([("LB-1", id)], 42, "K7");

        Assert.Equal((HttpStatusCode.OK, ""), (okResponse.StatusCode, error));
        Assert.Equal((id, "Film", 12.5), (bulk.Videos[0].Id, bulk.Videos[0].Title, bulk.Videos[0].Duration));
        Assert.Equal("LB-1", Assert.Single(bulk.Lernseiten).OriginalKey);
        Assert.Empty(bulk.Lernelemente);
        // Only the key list goes out; a value tuple is written with its field names Item1/Item2.
        var sent = JsonDocument.Parse(Assert.Single(await standIn.GetRequestsAsync()).Body).RootElement;
        // The body is an object with one property, whose array holds the tuples.
        var entry = Assert.Single(sent.EnumerateObject()).Value[0];
        Assert.Equal(("LB-1", id), (entry.GetProperty("Item1").GetString(), entry.GetProperty("Item2").GetGuid()));

        // No response set: the stand-in answers 404.
        var (video, videoResponse, videoError) = await manager.GetLernblitzVideoItem("LB-2", 42, "K7");
        // The video call returns no item, the 404 response, and an error text ending in "-Not
        // Found".
        Assert.Null(video);
        Assert.Equal(HttpStatusCode.NotFound, videoResponse.StatusCode);
        Assert.EndsWith("-Not Found", videoError);
        var (videos, bulkResponse, bulkError) = await manager.GetLernblitzVideoItems(["LB-2"]);
        // The bulk video call returns null for both the items and the response, and sets only the
        // error text.
        Assert.Equal((null, null), (videos, bulkResponse));
        Assert.EndsWith("-Not Found", bulkError);
    }

    [Fact]
    public async Task J24_SaveTeilnehmerGRP_posts_each_participant_and_stops_at_the_first_refusal()
    {
        await standIn.ResetAsync();
        // Null content type and body: only the 200 status matters.
        await standIn.SetResponseAsync("POST", "/api/mitarbeitertrainer/createteilnehmergrp", 200, null, null);
        var manager = new MitarbeiterTrainerManager(new HttpClient { BaseAddress = standIn.BaseAddress });
        var teilnehmer = new[] { Link("anna@example.org"), Link("ben@example.org") };

        Assert.True(await manager.SaveTeilnehmerGRP(teilnehmer, new KursErweiterung { KursNr = 12, Bez = "Gruppe A" }));

        var requests = await standIn.GetRequestsAsync();
        // One POST per participant, in array order.
        Assert.Equal(new[] { "anna@example.org", "ben@example.org" }, requests.Select(r => Body(r).GetProperty("Email").GetString()));
        var first = Body(requests[0]);
        // Ort, KursKey and HashKey come from the first participant; AnzahlTeilnehmer is the array
        // length 2; KursNr and Bez come from the course extension.
        Assert.Equal(("Köln", "K1", "h-1", 2, 12u, "Gruppe A"), (first.GetProperty("Ort").GetString(), first.GetProperty("KursKey").GetString(),
            first.GetProperty("HashKey").GetString(), first.GetProperty("AnzahlTeilnehmer").GetInt32(), first.GetProperty("KursNr").GetUInt32(), first.GetProperty("Bez").GetString()));

        await standIn.ResetAsync();
        await standIn.SetResponseAsync("POST", "/api/mitarbeitertrainer/createteilnehmergrp", 500, null, null);
        // With a 500 reply the call returns false after sending only the first participant's
        // request; a KursNr left unset is sent as 0.
        Assert.False(await manager.SaveTeilnehmerGRP(teilnehmer, new KursErweiterung { Bez = "Gruppe A" }));
        Assert.Equal(0u, Body(Assert.Single(await standIn.GetRequestsAsync())).GetProperty("KursNr").GetUInt32());
    }

    /// <summary>
    /// Teilnehmername takes the first three characters of the e-mail address.
    /// </summary>
    static TeilnehmerLinkView Link(string email) => new()
    {
        Ort = "Köln", Email = email, Url = "https://kurs.example/k1", KursKey = "K1", Teilnehmername = email[..3], HashKey = "h-1",
        Vertriebsverantwortlicher = "Vertrieb", ZugriffKurs = "K1"
    };

    /// <summary>
    /// Parses a recorded request body into its root JSON element.
    /// </summary>
    static JsonElement Body(WebApiStandIn.RecordedRequest request) => JsonDocument.Parse(request.Body).RootElement;
}
