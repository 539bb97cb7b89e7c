/*
 * Tests TeilnehmerHttpClient request by request against the HTTP fixture shared through the
 * "WebApiStandIn" collection. Each test first registers canned answers per method and path with
 * On, then calls client methods, then uses Sent to check the exact ordered list of requests and
 * get their JSON bodies parsed. InitializeAsync calls ResetAsync before each test, so the list
 * Sent expects holds only that test's calls. Together the tests cover the route each method
 * builds, including bool segments written as True or False, and the body it posts. They also check
 * how camelCase answers are read, and that a failing status returns the response together with
 * null, false or 0.
 */
using System.Net;
using System.Text.Json;
using lorvirex.AcademyOne.DomainLayer.Core.HttpClients.A1WebApi;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Anmeldecenter;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Azure;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Hochschulstatistik;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Nachrichten;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Studienverlauf;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Teilnehmer;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Webtest;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Zahlungen;
using lorvirex.AcademyOne.Models.Core.Enums;

namespace AcademyOne.Tests
{
    // TeilnehmerHttpClient (J92–J104, all its pieces) against the web API stand-in: what the client sends and how it reads the answers.
    [Collection("WebApiStandIn")]
    public class TeilnehmerHttpClientTests : IAsyncLifetime
    {
        /// <summary>
        /// This fixture comes from the xUnit collection. Classes in one collection do not run in
        /// parallel, so they never reset each other's recorded requests mid-test.
        /// </summary>
        private readonly WebApiStandInFixture api;
        private readonly TeilnehmerHttpClient client;
        /// <summary>
        /// This is the participant passed to most calls; IsParticipant checks that request bodies
        /// carry its Studid 1001 and KursKey "K-1".
        /// </summary>
        private readonly BaseTeilnehmer tn = new() { Studid = 1001, KursKey = "K-1", Nachname = "Berg" };

        public TeilnehmerHttpClientTests(WebApiStandInFixture api)
        {
            this.api = api;
            // The client's base address is the fixture's, so its relative "api/..." routes reach
            // the fixture. J92 asserts client.BaseAddress returns it as a string.
            client = new TeilnehmerHttpClient(new HttpClient { BaseAddress = api.BaseAddress });
        }

        public Task InitializeAsync() => api.ResetAsync();

        public Task DisposeAsync() => Task.CompletedTask;

        /// <summary>
        /// The path is prefixed with "/api/" here, so tests give only the part after it. Tests pass
        /// null as the body for 204 answers and "" for other empty answers.
        /// </summary>
        private Task On(string method, string path, string? body, int status = 200)
            => api.SetResponseAsync(method, "/api/" + path, status, "application/json", body);

        // The requests received so far, each checked against "METHOD /path"; returns their bodies parsed (default when empty).
        private async Task<JsonElement[]> Sent(params string[] expected)
        {
            // Assert.Equal over the sequence checks order and count, so a missing, extra or
            // reordered request fails the test.
            var requests = await api.GetRequestsAsync();
            Assert.Equal(expected, requests.Select(r => r.Method + " " + r.Path));
            // An empty request body becomes a default JsonElement; tests only read properties from
            // bodies the client actually posted.
            return requests.Select(r => r.Body == "" ? default : JsonDocument.Parse(r.Body).RootElement).ToArray();
        }

        /// <summary>
        /// Outgoing bodies use PascalCase names such as "Studid", while the canned answers use
        /// camelCase.
        /// </summary>
        private static void IsParticipant(JsonElement body) => Assert.Equal((1001, "K-1"), (body.GetProperty("Studid").GetInt32(), body.GetProperty("KursKey").GetString()));

        [Fact]
        public async Task J92_session_login_password_and_tracking()
        {
            // The answer nests the course as currentKurs.kursKey, and the assertion below reads it
            // as current.KursKey. noCache: true shows up as the "True" segment.
            await On("GET", "teilnehmer/getcurrentteilnehmer/True", """{"studid":1001,"nachname":"Berg","currentKurs":{"kursKey":"K-1"}}""");
            // A 401 with an empty body must yield the response and a null participant, not throw.
            await On("POST", "teilnehmer/login", "", 401);
            await On("POST", "teilnehmer/ChangePasswort/K-1", "");
            await On("POST", "teilnehmer/InsertOCTracking", "");

            var (_, current) = await client.GetCurrentTeilnehmerAsync(noCache: true);
            var (loginResponse, loggedIn) = await client.LoginTeilnehmerAsync(new LoginViewModel { Username = "1001", Password = "falsch" });
            var changed = await client.ChangePasswort(new LoginViewModel { Username = "1001", Password = "neu" }, "K-1");
            // A document with DokumentenTyp 10 is sent with EventTyp 3, its Titel as Value and its
            // own KursKey.
            await client.InsertOCTracking(new ModulDokumenteViewModel { Titel = "Skript 1", KursKey = "K-1", DokumentenTyp = 10, Downloaded = true });
            // The Lehrheft overload takes its KursKey from the second argument and is sent with
            // EventTyp 1 and its Name as Value.
            await client.InsertOCTracking(new StudiumLhModulViewModel { Name = "Lehrheft 2" }, "K-2");

            var bodies = await Sent("GET /api/teilnehmer/getcurrentteilnehmer/True", "POST /api/teilnehmer/login", "POST /api/teilnehmer/ChangePasswort/K-1",
                "POST /api/teilnehmer/InsertOCTracking", "POST /api/teilnehmer/InsertOCTracking");
            Assert.Equal(api.BaseAddress.ToString(), client.BaseAddress);
            Assert.Equal((1001, "Berg", "K-1"), (current.Studid, current.Nachname, current.KursKey));
            Assert.Equal("falsch", bodies[1].GetProperty("Password").GetString());
            Assert.Equal(HttpStatusCode.Unauthorized, loginResponse.StatusCode);
            Assert.Null(loggedIn);
            Assert.Equal("neu", bodies[2].GetProperty("Password").GetString());
            Assert.True(changed.IsSuccessStatusCode);
            Assert.Equal((3, "K-1", "Skript 1"), (bodies[3].GetProperty("EventTyp").GetInt32(), bodies[3].GetProperty("KursKey").GetString(), bodies[3].GetProperty("Value").GetString()));
            Assert.Equal((1, "K-2", "Lehrheft 2"), (bodies[4].GetProperty("EventTyp").GetInt32(), bodies[4].GetProperty("KursKey").GetString(), bodies[4].GetProperty("Value").GetString()));
        }

        [Fact]
        public async Task J93_start_page_notifications_next_dates_and_ai_answer()
        {
            await On("POST", "teilnehmer/GetTeilnehmerStartseiteInfos", """{"anzahlModule":6,"anzahlNeueNachrichten":2}""");
            // A 204 answer comes back as the response plus null notifications.
            await On("POST", "teilnehmer/GetNotifications", null, 204);
            // The count 3 becomes a path segment, and the participant goes in the body.
            await On("POST", "teilnehmer/GetNextTermine/3", """[{"titel":"Webinar Recht","von":"2026-04-02T18:00:00","seminarFormId":2}]""");
            // A 500 answer yields the response and a null answer; the prompt is still posted.
            await On("POST", "teilnehmer/getopenairesponse", "", 500);

            var (_, infos) = await client.GetTeilnehmerStartseiteInfosAsync(tn);
            var (noContent, notifications) = await client.GetNotifications(tn);
            var (_, termine) = await client.GetNextTermine(tn, 3);
            var (failed, answer) = await client.GetOpenAIResponse(new AzureOpenAIRequest { Prompt = "Was ist ein Modul?" });

            var bodies = await Sent("POST /api/teilnehmer/GetTeilnehmerStartseiteInfos", "POST /api/teilnehmer/GetNotifications",
                "POST /api/teilnehmer/GetNextTermine/3", "POST /api/teilnehmer/getopenairesponse");
            IsParticipant(bodies[0]);
            // AnzahlModule is nullable, hence .Value, while AnzahlNeueNachrichten is a plain int.
            Assert.Equal((6, 2), (infos.AnzahlModule.Value, infos.AnzahlNeueNachrichten));
            Assert.Equal(HttpStatusCode.NoContent, noContent.StatusCode);
            Assert.Null(notifications);
            IsParticipant(bodies[2]);
            Assert.Equal(("Webinar Recht", new DateTime(2026, 4, 2, 18, 0, 0)), (Assert.Single(termine).Titel, termine[0].Von));
            Assert.Equal("Was ist ein Modul?", bodies[3].GetProperty("Prompt").GetString());
            Assert.Equal(HttpStatusCode.InternalServerError, failed.StatusCode);
            Assert.Null(answer);
        }

        [Fact]
        public async Task J94_study_material_lesson_document_and_booklet_evaluation()
        {
            await On("POST", "teilnehmer/GetStudienmaterial", """{"titel":"Skript BWL","dokumentenTyp":10}""");
            await On("POST", "teilnehmer/GetLehreinheitDokumentDetails/True", """{"druckvorstufe":"DV-1","dateiname":"lh1.pdf"}""");
            // The route ends in a bare "/", with nothing after it. On the 500 answer the count
            // comes back as 0.
            await On("POST", "teilnehmer/CountArbeitsunterlagen/", "", 500);

            // The id 42 is posted as a bare JSON number rather than an object, as
            // bodies[0].GetInt32 shows.
            var (_, material) = await client.GetStudienmaterialAsync(42);
            // The Druckvorstufe key is posted as a bare JSON string, and includePdf adds the
            // "True" segment.
            var (_, lh) = await client.GetDokumentDetailsAsync("DV-1", includePdf: true);
            var (failed, count) = await client.CountArbeitsunterlagen(tn);

            var bodies = await Sent("POST /api/teilnehmer/GetStudienmaterial", "POST /api/teilnehmer/GetLehreinheitDokumentDetails/True",
                "POST /api/teilnehmer/CountArbeitsunterlagen/");
            Assert.Equal(42, bodies[0].GetInt32());
            Assert.Equal(("Skript BWL", 10), (material.Titel, material.DokumentenTyp));
            Assert.Equal("DV-1", bodies[1].GetString());
            Assert.Equal("lh1.pdf", lh.Dateiname);
            IsParticipant(bodies[2]);
            Assert.False(failed.IsSuccessStatusCode);
            Assert.Equal(0, count);
        }

        [Fact]
        public async Task J95_module_details_booking_cancelling_and_evaluation()
        {
            var teilnehmerModulId = Guid.NewGuid();
            var modulId = Guid.NewGuid();
            // The module details route always carries "True". The TeilnehmerModulId goes in the
            // body as a JSON string GUID.
            await On("POST", "teilnehmer/getTeilnehmerModulDetails/True", """{"beschreibung":"Grundlagen BWL","hasZertifikat":true}""");
            // The booking result is read from the answer's success field, not from the status
            // code.
            await On("POST", "teilnehmer/AddBuchbaresTeilnehmerModul", """{"studid":1001,"kursKey":"K-1","success":true}""");
            // A 200 answer with success false must give removed == false.
            await On("POST", "teilnehmer/DeleteBuchbaresModul/K-1", """{"success":false}""");
            // The evaluation route puts modulId in the path with a trailing slash. The 404 gives a
            // null evaluation.
            await On("POST", $"teilnehmer/GetTeilnehmerModulEvaluation/{modulId}/", "", 404);

            var (_, details) = await client.GetTeilnehmerModulDetailsAsync(teilnehmerModulId);
            var (_, booked) = await client.AddTeilnehmerBuchbaresModulAsync(new TeilnehmerModulbuchenViewModel { Studid = 1001, KursKey = "K-1", TemplateStudiengangModulId = modulId });
            var (_, removed) = await client.RemoveTeilnehmerBuchbaresModulAsync(new TeilnehmerModulBaseViewModel { TeilnehmerModulId = teilnehmerModulId }, "K-1");
            var (failed, evaluation) = await client.GetTeilnehmerModulEvaluation(tn, modulId);

            var bodies = await Sent("POST /api/teilnehmer/getTeilnehmerModulDetails/True", "POST /api/teilnehmer/AddBuchbaresTeilnehmerModul",
                "POST /api/teilnehmer/DeleteBuchbaresModul/K-1", $"POST /api/teilnehmer/GetTeilnehmerModulEvaluation/{modulId}/");
            Assert.Equal(teilnehmerModulId, bodies[0].GetGuid());
            Assert.Equal(("Grundlagen BWL", true), (details.Beschreibung, details.HasZertifikat));
            Assert.Equal(modulId, bodies[1].GetProperty("TemplateStudiengangModulId").GetGuid());
            Assert.True(booked);
            Assert.Equal(teilnehmerModulId, bodies[2].GetProperty("TeilnehmerModulId").GetGuid());
            Assert.False(removed);
            Assert.Equal(HttpStatusCode.NotFound, failed.StatusCode);
            Assert.Null(evaluation);
        }

        [Fact]
        public async Task J96_validation_uploads_and_medical_certificates()
        {
            // The answer key "ablehnungsGründe" contains an umlaut and still has to bind to
            // AblehnungsGründe. mindestNote is read as a float.
            await On("POST", "teilnehmer/ValidateTeilnehmer", """{"pruefungskriterien":{"mindestNote":4.0},"allesBezahlt":true,"ablehnungsGründe":["Die Mindestnote wurde nicht erreicht."]}""");
            // System.Text.Json reads a byte[] property from a base64 string, so fileData arrives
            // as the bytes asserted below.
            await On("POST", "teilnehmer/getMultiUploads/5", """[{"uploadId":9,"fileName":"arbeit.pdf","fileData":"AQI="}]""");
            await On("POST", "teilnehmer/AddAttest", """{"teilnehmerDokumenteId":70,"typ":"Krankheit"}""");
            await On("POST", "teilnehmer/ArbeitEinreichen", "", 400);

            var (_, validierung) = await client.ValidateTeilnehmerLeistungenAsync(tn);
            var (_, uploads) = await client.GetMultiUploads(tn, 5);
            var (_, attest) = await client.AddAttest(new TeilnehmerAttestViewModel { Studid = 1001, Typ = "Krankheit" });
            // ArbeitEinreichen returns only the response. Its FileData is sent as base64 text,
            // which bodies[3] checks.
            var eingereicht = await client.ArbeitEinreichen(new TeilnehmerUploadViewModel { Studid = 1001, KursKey = "K-1", FileName = "arbeit.pdf", FileData = new byte[] { 1, 2 } });

            var bodies = await Sent("POST /api/teilnehmer/ValidateTeilnehmer", "POST /api/teilnehmer/getMultiUploads/5",
                "POST /api/teilnehmer/AddAttest", "POST /api/teilnehmer/ArbeitEinreichen");
            IsParticipant(bodies[0]);
            Assert.Equal((4.0f, true), (validierung.PruefungsKriterien.MindestNote, validierung.AllesBezahlt));
            Assert.Equal("Die Mindestnote wurde nicht erreicht.", Assert.Single(validierung.AblehnungsGründe));
            Assert.Equal(("arbeit.pdf", 9), (Assert.Single(uploads).FileName, uploads[0].UploadId.Value));
            Assert.Equal(new byte[] { 1, 2 }, uploads[0].FileData);
            Assert.Equal(70, attest.TeilnehmerDokumenteId);
            Assert.Equal("AQI=", bodies[3].GetProperty("FileData").GetString());
            Assert.Equal(HttpStatusCode.BadRequest, eingereicht.StatusCode);
        }

        [Fact]
        public async Task J97_exam_registration_exam_dates_mc_exam_and_quiz_history()
        {
            await On("POST", "teilnehmer/AddTeilnehmerKlausurAnmeldung/12/34/", """{"titel":"Klausur BWL","angemeldet":true}""");
            await On("GET", "teilnehmer/getPruefungsSeminare/3/9", """[{"seminarEinheitId":12,"titel":"Klausurtermin"}]""");
            await On("GET", "teilnehmer/GetQuizHistory/1001/K-1//True", """[{"quizDateTime":"2026-02-01T10:00:00","quizPunkte":17}]""");
            await On("POST", "teilnehmer/RemoveTeilnehmerKlausurAnmeldung/12/34", "", 500);

            // Of the arguments 12, null and 34, only 12 and 34 appear in the route, followed by a
            // trailing slash. The call returns the response, a flag and the exam record.
            var (_, angemeldet, leistung) = await client.AddTeilnehmerKlausurAnmeldung(tn, 12, null, 34);
            // The enum SeminarFormen.Prüfung is written into the route as its numeric value 3.
            var (_, termine) = await client.GetPruefungsSeminare(SeminarFormen.Prüfung, 9);
            // The null third argument leaves an empty segment, which gives "K-1//True".
            var (_, history) = await client.GetQuizHistory(1001, "K-1", null, true);
            // On a 500 answer both values returned after the response are null.
            var (failed, entfernt, keine) = await client.RemoveTeilnehmerKlausurAnmeldung(tn, 12, 34);

            var bodies = await Sent("POST /api/teilnehmer/AddTeilnehmerKlausurAnmeldung/12/34/", "GET /api/teilnehmer/getPruefungsSeminare/3/9",
                "GET /api/teilnehmer/GetQuizHistory/1001/K-1//True",
                "POST /api/teilnehmer/RemoveTeilnehmerKlausurAnmeldung/12/34");
            IsParticipant(bodies[0]);
            Assert.True(angemeldet);
            Assert.Equal(("Klausur BWL", true), (leistung.Titel, leistung.Angemeldet));
            Assert.Equal((12, "Klausurtermin"), (Assert.Single(termine).SeminarEinheitId, termine[0].Titel));
            Assert.Equal(17, Assert.Single(history).QuizPunkte);
            Assert.False(failed.IsSuccessStatusCode);
            Assert.Null(entfernt);
            Assert.Null(keine);
        }

        [Fact]
        public async Task J98_booked_events_registration_ical_export_recordings_and_waiting_list()
        {
            var teilnehmerModulId = Guid.NewGuid();
            await On("POST", "teilnehmer/GetGebuchteVeranstaltungenExt", """[{"seminarEinheitId":12,"titel":"Webinar Recht"}]""");
            // The two bools become "False" and "True" in the route, and the plain body "true" is
            // read as the result.
            await On("POST", "teilnehmer/addTeilnehmerVeranstaltungsAnmeldung/12/False/True", "true");
            // The answer is a JSON string holding base64, which the client returns as a byte
            // array.
            await On("POST", "teilnehmer/GetIcalExport", "\"QkVHSU46VkNBTEVOREFS\"");
            // Recordings use the "zoom" route instead of "teilnehmer"; the 204 answer gives null
            // recordings.
            await On("POST", "zoom/getRecordings", null, 204);
            await On("POST", "teilnehmer/AddToWarteliste/12", "", 409);

            var teilnehmer = new BaseTeilnehmer { Studid = 1001, KursKey = "K-1" };
            var von = new DateTime(2026, 3, 1);
            // The module id, the seminar forms and the start date are not in the route. They go
            // into the posted body as CurrentTeilnehmerModulId, CurrentSeminarformen (as numbers)
            // and CurrentDateVonFilter.
            var (_, events) = await client.GetGebuchteVeranstaltungen(teilnehmer, teilnehmerModulId, new List<SeminarFormen> { SeminarFormen.Webinar }, von);
            var (_, angemeldet) = await client.AddTeilnehmerVeranstaltungsAnmeldung(tn, 12, false, true);
            // The events from the previous call are posted as a JSON array, hence bodies[2][0].
            var (_, ical) = await client.GetIcalExport(events);
            var (noContent, recordings) = await client.GetZoomRecordingsAsync(new ZoomRecordingRequestViewModel { ZoomUserId = "z1", Von = von, Bis = von.AddDays(1) });
            // AddToWarteliste returns only the response, which here carries the 409.
            var warteliste = await client.AddToWarteliste(tn, 12);

            var bodies = await Sent("POST /api/teilnehmer/GetGebuchteVeranstaltungenExt", "POST /api/teilnehmer/addTeilnehmerVeranstaltungsAnmeldung/12/False/True",
                "POST /api/teilnehmer/GetIcalExport", "POST /api/zoom/getRecordings", "POST /api/teilnehmer/AddToWarteliste/12");
            Assert.Equal(teilnehmerModulId, bodies[0].GetProperty("CurrentTeilnehmerModulId").GetGuid());
            Assert.Equal((int)SeminarFormen.Webinar, Assert.Single(bodies[0].GetProperty("CurrentSeminarformen").EnumerateArray()).GetInt32());
            Assert.Equal(von, bodies[0].GetProperty("CurrentDateVonFilter").GetDateTime());
            Assert.Equal(12, Assert.Single(events).SeminarEinheitId);
            Assert.True(angemeldet);
            Assert.Equal("Webinar Recht", bodies[2][0].GetProperty("Titel").GetString());
            Assert.Equal("BEGIN:VCALENDAR", System.Text.Encoding.ASCII.GetString(ical));
            Assert.Equal("z1", bodies[3].GetProperty("ZoomUserId").GetString());
            Assert.Equal(HttpStatusCode.NoContent, noContent.StatusCode);
            Assert.Null(recordings);
            Assert.Equal(HttpStatusCode.Conflict, warteliste.StatusCode);
        }

        [Fact]
        public async Task J99_community_forum_messages_and_support_mail()
        {
            // The answer uses "STUDID" in capitals next to camelCase keys; both must bind.
            // entfernung is read as a float.
            await On("POST", "teilnehmer/GetCommunityListe/Recht/50", """[{"STUDID":1002,"vorname":"Eva","nachname":"Lind","entfernung":12.5}]""");
            // The bare body "321" is read as the new message id, which the next call puts into its
            // route.
            await On("POST", "teilnehmer/SendForumMessage", "321");
            // The answer has status 200 and an empty body, and it still yields gelesen == true.
            await On("POST", "teilnehmer/NachrichteAlsGelesenMarkiert/321", "");
            await On("POST", "teilnehmer/GetNachrichten", "", 500);

            var (_, community) = await client.GetCommunityTeilnehmerListeAsync(tn, "Recht", 50);
            var (_, messageId) = await client.SendForumMessage(new ForumMessageViewModel { STUDID = 1001, KURSKEY = "K-1", MailSubject = "Lerngruppe" });
            var (_, gelesen) = await client.SetForumMessageGelesen(tn, messageId);
            var (failed, nachrichten) = await client.GetNachrichten(tn);

            var bodies = await Sent("POST /api/teilnehmer/GetCommunityListe/Recht/50", "POST /api/teilnehmer/SendForumMessage",
                "POST /api/teilnehmer/NachrichteAlsGelesenMarkiert/321", "POST /api/teilnehmer/GetNachrichten");
            IsParticipant(bodies[0]);
            Assert.Equal((1002, "Lind", 12.5f), (Assert.Single(community).STUDID, community[0].Nachname, community[0].Entfernung));
            Assert.Equal("Lerngruppe", bodies[1].GetProperty("MailSubject").GetString());
            Assert.Equal(321, messageId);
            Assert.True(gelesen);
            Assert.False(failed.IsSuccessStatusCode);
            Assert.Null(nachrichten);
        }

        [Fact]
        public async Task J100_grade_report_and_enrolment_certificate_as_pdf()
        {
            // This body is not a JSON string, and GetLeistungsuebersicht returns it unchanged as
            // text. isEnglisch adds the "True" segment.
            await On("GET", "reports/getreportleistungsuebersichtfromfilesystem/1001/K-1/True", "JVBERi0=");
            // This body is a quoted JSON string, and GetLeistungsuebersichtBytes decodes it from
            // base64 into bytes. The language flag defaults to "False".
            await On("GET", "reports/getreportleistungsuebersichtaspdf/1001/K-1/False", "\"JVBERi0=\"");
            // The number 6 goes in the route and the participant in the body; the 404 gives a null
            // document.
            await On("POST", "teilnehmer/GetAbschlussdokument/6", "", 404);

            var (_, text) = await client.GetLeistungsuebersicht(tn, isEnglisch: true);
            var (_, pdf) = await client.GetLeistungsuebersichtBytes(tn);
            var (failed, dokument) = await client.GetAbschlussdokument(tn, 6);

            var bodies = await Sent("GET /api/reports/getreportleistungsuebersichtfromfilesystem/1001/K-1/True", "GET /api/reports/getreportleistungsuebersichtaspdf/1001/K-1/False",
                "POST /api/teilnehmer/GetAbschlussdokument/6");
            Assert.Equal("JVBERi0=", text);
            Assert.Equal("%PDF-", System.Text.Encoding.ASCII.GetString(pdf));
            IsParticipant(bodies[2]);
            Assert.Equal(HttpStatusCode.NotFound, failed.StatusCode);
            Assert.Null(dokument);
        }

        [Fact]
        public async Task J101_payments_paypal_and_support_period_extension()
        {
            // betrag is read into a nullable decimal, hence .Value below.
            await On("POST", "teilnehmer/getZahlungen", """[{"zahlungID":5,"betrag":199.90,"gebuehrart":"Studiengebühr"}]""");
            await On("POST", "teilnehmer/PayedByPaypal/", """{"zahlungID":5,"zahlform":"PayPal"}""");
            // verlaengerungsOptionen is an array of key/value objects that binds to
            // KeyValuePair<int, decimal>.
            await On("POST", "teilnehmer/GetBetreuungszeitBuchenViewModel/", """{"STUDID":1001,"betreuungszeitEnde":"2026-12-31T00:00:00","verlaengerungsOptionen":[{"key":6,"value":240.0}]}""");
            await On("POST", "teilnehmer/BetreuungszeitVerlaengern/", "", 402);

            var (_, zahlungen) = await client.GetZahlungen(tn);
            var (_, bezahlt) = await client.PayedByPaypal(new ZahlungViewModel { ZahlungID = 5, Betrag = 199.90m });
            var (_, betreuung) = await client.GetBetreuungszeitBuchenViewModel(tn);
            // The caller must pick SelectedOption from the loaded options before sending. It is
            // serialized as an object with a "Key" property.
            betreuung.SelectedOption = betreuung.VerlaengerungsOptionen[0];
            // BetreuungszeitVerlaengern returns only the response, here with the 402 status.
            var verlaengert = await client.BetreuungszeitVerlaengern(betreuung);

            var bodies = await Sent("POST /api/teilnehmer/getZahlungen", "POST /api/teilnehmer/PayedByPaypal/",
                "POST /api/teilnehmer/GetBetreuungszeitBuchenViewModel/", "POST /api/teilnehmer/BetreuungszeitVerlaengern/");
            IsParticipant(bodies[0]);
            Assert.Equal((5, 199.90m), (Assert.Single(zahlungen).ZahlungID, zahlungen[0].Betrag.Value));
            Assert.Equal(199.90m, bodies[1].GetProperty("Betrag").GetDecimal());
            Assert.Equal("PayPal", bezahlt.Zahlform);
            Assert.Equal(new KeyValuePair<int, decimal>(6, 240m), Assert.Single(betreuung.VerlaengerungsOptionen));
            Assert.Equal(6, bodies[3].GetProperty("SelectedOption").GetProperty("Key").GetInt32());
            Assert.Equal(HttpStatusCode.PaymentRequired, verlaengert.StatusCode);
        }

        [Fact]
        public async Task J102_profile_countries_study_plan_and_address()
        {
            await On("POST", "teilnehmer/GetProfil", """{"STUDID":1001,"KURSKEY":"K-1","publishEmail":true}""");
            // The countries list uses the "common" route, is fetched with GET and takes no
            // arguments.
            await On("GET", "common/GetLaender", """[{"landId":49,"land":"Deutschland"}]""");
            // The plan list is posted as a JSON array, and a 200 with an empty body yields saved
            // == true.
            await On("POST", "teilnehmer/SaveStudienverlauf", "");
            // The address is posted with its AID, and the 400 answer gives a null address.
            await On("POST", "teilnehmer/saveTeilnehmerAdresse", "", 400);

            var (_, profil) = await client.GetTeilnehmerProfil(tn);
            var (_, laender) = await client.GetLaender();
            var (_, saved) = await client.SaveStudienverlauf(new List<StudienplanViewModel> { new() { Adr_Ort = "Berlin" } });
            var (failed, adresse) = await client.SaveAdresse(new KontaktAdresseViewModel { AID = 3, Titel = "Dr." });

            var bodies = await Sent("POST /api/teilnehmer/GetProfil", "GET /api/common/GetLaender",
                "POST /api/teilnehmer/SaveStudienverlauf", "POST /api/teilnehmer/saveTeilnehmerAdresse");
            IsParticipant(bodies[0]);
            Assert.Equal((1001, true), (profil.STUDID, profil.PublishEmail));
            Assert.Equal((49, "Deutschland"), (Assert.Single(laender).LandId, laender[0].Land));
            Assert.Equal("Berlin", bodies[2][0].GetProperty("Adr_Ort").GetString());
            Assert.True(saved);
            Assert.Equal(3, bodies[3].GetProperty("AID").GetInt32());
            Assert.Equal(HttpStatusCode.BadRequest, failed.StatusCode);
            Assert.Null(adresse);
        }

        [Fact]
        public async Task J103_university_statistics_form_completed_and_a_pick_list_from_its_endpoint()
        {
            await On("POST", "teilnehmer/GetHochschulstatistik", """{"STUDID":1001,"KURSKEY":"K-1","EF019Wert":"1"}""");
            // The status is 200 but the body is "false", so the result is read from the body, not
            // from the status.
            await On("POST", "teilnehmer/HochschulstatistikAbschliessen", "false");
            await On("POST", "teilnehmer/GetHochschulstatistikNoten", """[{"id":1}]""");

            var (_, statistik) = await client.GetHochschulstatistik(tn);
            // The statistics object loaded just before is posted back unchanged, so its EF019Wert
            // appears in the body.
            var (_, abgeschlossen) = await client.HochschulstatistikAbschliessen(statistik);
            var (_, noten) = await client.GetHochschulstatistikNoten();

            var bodies = await Sent("POST /api/teilnehmer/GetHochschulstatistik", "POST /api/teilnehmer/HochschulstatistikAbschliessen", "POST /api/teilnehmer/GetHochschulstatistikNoten");
            IsParticipant(bodies[0]);
            Assert.Equal(("1", "1"), (statistik.EF019Wert, bodies[1].GetProperty("EF019Wert").GetString()));
            Assert.False(abgeschlossen);
            Assert.Equal(1, Assert.Single(noten).Id);
        }

        [Fact]
        public async Task J104_admission_route_student_file_and_uploads()
        {
            await On("GET", "teilnehmer/GetZulassungswege", """[{"id":2,"bezeichnung":"Beruflich qualifiziert"}]""");
            await On("POST", "teilnehmer/SetZulassungsweg", "");
            await On("POST", "teilnehmer/getstudentakte", """{"aktenId":5,"ueberschrift":"Zulassung","aktenVoraussetzungen":[{"voraussetzungId":1,"name":"Zeugnis"}]}""");
            await On("GET", "teilnehmer/studentakte/getfile/3", "JVBERi0=");
            await On("GET", "teilnehmer/studentakte/getStudentVoraussetzungUploadInfos/4", "", 404);

            var (_, wege) = await client.GetZulassungswege();
            // The first admission route from the list is posted as an object with its Id;
            // SetZulassungswege returns only the response.
            var gesetzt = await client.SetZulassungswege(wege[0]);
            // The Akte id 5 is posted as a bare JSON number, not put in the route.
            var (_, akte) = await client.GetStudentAkte(5);
            // The file route ends in the id 3, and the unquoted answer comes back unchanged as a
            // string.
            var (_, datei) = await client.GetAktenUpload(3);
            // A 404 answer gives a null upload info.
            var (failed, info) = await client.GetStudentVoraussetungUploadInfos(4);

            var bodies = await Sent("GET /api/teilnehmer/GetZulassungswege", "POST /api/teilnehmer/SetZulassungsweg", "POST /api/teilnehmer/getstudentakte",
                "GET /api/teilnehmer/studentakte/getfile/3", "GET /api/teilnehmer/studentakte/getStudentVoraussetzungUploadInfos/4");
            Assert.Equal((2, "Beruflich qualifiziert"), (Assert.Single(wege).Id, wege[0].Bezeichnung));
            Assert.Equal(2, bodies[1].GetProperty("Id").GetInt32());
            Assert.True(gesetzt.IsSuccessStatusCode);
            Assert.Equal(5, bodies[2].GetInt32());
            Assert.Equal(("Zulassung", "Zeugnis"), (akte.Ueberschrift, Assert.Single(akte.AktenVoraussetzungen).Name));
            Assert.Equal("JVBERi0=", datei);
            Assert.Equal(HttpStatusCode.NotFound, failed.StatusCode);
            Assert.Null(info);
        }
    }
}
