using System.Net;
using System.Net.Http.Headers;
using System.Text;
using A1_Changelog_Model.ViewModels;
using lorvirex.AcademyOne.DomainLayer.Core.HttpClients.A1AktionenWebApi;
using lorvirex.AcademyOne.DomainLayer.Core.HttpClients.A1AnmeldungWebApi;
using lorvirex.AcademyOne.DomainLayer.Core.HttpClients.A1AzubiWebApi;
using lorvirex.AcademyOne.DomainLayer.Core.HttpClients.A1ChangeLogApi;
using lorvirex.AcademyOne.DomainLayer.Core.HttpClients.A1DMSWebApi;
using lorvirex.AcademyOne.DomainLayer.Core.HttpClients.A1LibraryApi;
using lorvirex.AcademyOne.DomainLayer.Core.HttpClients.A1PruefsterApi;
using lorvirex.AcademyOne.DomainLayer.Core.HttpClients.A1WebApi;
using lorvirex.AcademyOne.DomainLayer.Core.HttpClients.Zoom;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Aktionen;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Anmeldung;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Azubis;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.DMS;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Klausurgenerierung;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Landaza;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Teilnehmer;
using AcademyOne.Tests.ClientCalls;
using Xunit;

namespace AcademyOne.Tests
{
    [Collection("WebApiStandIn")]
    public class PortalHttpClientTests(WebApiStandInFixture standIn)
    {
        private async Task<HttpClient> Http() { await standIn.ResetAsync(); return standIn.Http(); }

        [Fact]
        public async Task J112_DMS_training_record_pdf_rejection_and_report_template()
        {
            var client = new DMSHttpClient(await Http());
            var berichtId = Guid.NewGuid();
            // The PDF endpoints answer with a body wrapped by `StandInCalls.B64`. The client turns
            // that body back into raw bytes, as the `%PDF-5` check below shows.
            await standIn.Answer("GET", "/api/DMSController/GetAusbildungsnachweisPDF/5", StandInCalls.B64("%PDF-5"));
            await standIn.Answer("POST", "/api/DMSController/AusbildungsnachweisAblehnen", "true");
            // Unlike the other PDF calls, the template endpoint is set up with an
            // `application/pdf` content type and the plain text as its body, not a B64 wrapper.
            // The client is expected to return those bytes as they are.
            await standIn.SetResponseAsync("GET", $"/api/DMSController/GetPraxisberichtVorlageAsFile/{berichtId}", 200, "application/pdf", "%PDF-V");
            // A 204 with no body must give a null byte array, not an empty one. The 403 on the
            // next line must give `false` rather than throwing.
            await standIn.Answer("GET", $"/api/DMSController/GetPraxisberichtPDF/{berichtId}", null, 204);
            await standIn.Answer("GET", $"/api/DMSController/PraxisberichtAnnehmen/{berichtId}", null, 403);

            var (_, nachweis) = await client.GetAusbildungsnachweisAsPdf(5);
            var (_, abgelehnt) = await client.AusbildungsnachweisAblehnen(new AusbildungsnachweisAblehnenViewModel { NachweisID = 5, Grund = "unvollständig" });
            var (_, vorlage) = await client.GetPraxisberichtVorlage(berichtId);
            var (leer, keinBericht) = await client.GetPraxisberichtAsPdf(berichtId);
            var (verboten, angenommen) = await client.PraxisberichtAnnehmen(berichtId);

            // Recorded requests come back in send order: index 0 is the PDF fetch, 1 the rejection
            // POST, and so on. Only the POST body is inspected here.
            var sent = await standIn.GetRequestsAsync();
            var body = sent[1].Is("POST", "/api/DMSController/AusbildungsnachweisAblehnen").Json();
            Assert.Equal((5, "unvollständig"), (body.GetProperty("NachweisID").GetInt32(), body.GetProperty("Grund").GetString()));
            Assert.Equal("%PDF-5", Encoding.ASCII.GetString(nachweis!));
            Assert.True(abgelehnt);
            Assert.Equal("%PDF-V", Encoding.ASCII.GetString(vorlage!));
            // The casts to `byte[]?` and `bool?` in these tuples give the expected null its
            // element type, so the tuple comparison types line up.
            Assert.Equal((HttpStatusCode.NoContent, (byte[]?)null), (leer.StatusCode, keinBericht));
            Assert.Equal((HttpStatusCode.Forbidden, false), (verboten.StatusCode, angenommen));
        }

        [Fact]
        public async Task J113_DMS_participant_documents_and_credential_check()
        {
            var client = new DMSHttpClient(await Http());
            await standIn.Answer("POST", "/api/DMSController/GetTeilnehmerDokumentAsPDF", StandInCalls.B64("%PDF-T"));
            await standIn.Answer("POST", "/api/verwaltung/checkcredential", null, 401);

            // Both certificate calls post to the same endpoint and the same canned answer. They
            // differ only in the JSON the client builds, which is checked below through `sent[0]`
            // and `sent[1]`.
            var (_, bescheinigung) = await client.GetTeilnahmebescheininung(1001, "BWL", 55, showLeistungen: true);
            var (_, finanzamt) = await client.GetFinanzamtsbescheininung(1001, "BWL", 55, 2025);
            var (abgewiesen, benutzer) = await client.CheckCredentials("verwaltung", "pw");

            var sent = await standIn.GetRequestsAsync();
            var teilnahme = sent[0].Is("POST", "/api/DMSController/GetTeilnehmerDokumentAsPDF").Json();
            // The client adds a `dmsid` of 53 for the participation certificate and puts the third
            // argument (55) under `layoutData` as `@aid`. The course key and student id go out as
            // top-level fields.
            Assert.Equal((53, "BWL", 1001, 55), (teilnahme.GetProperty("dmsid").GetInt32(), teilnahme.GetProperty("kursKey").GetString(),
                teilnahme.GetProperty("studid").GetInt32(), teilnahme.GetProperty("layoutData").GetProperty("@aid").GetInt32()));
            var steuer = sent[1].Json();
            // The tax certificate uses `dmsid` 11. The year is passed in as the integer 2025 but
            // must appear as the string "2025" under `@kalenderJahr`.
            Assert.Equal((11, "2025"), (steuer.GetProperty("dmsid").GetInt32(), steuer.GetProperty("layoutData").GetProperty("@kalenderJahr").GetString()));
            var login = sent[2].Is("POST", "/api/verwaltung/checkcredential").Json();
            Assert.Equal(("verwaltung", "pw"), (login.GetProperty("userName").GetString(), login.GetProperty("password").GetString()));
            Assert.Equal("%PDF-T", Encoding.ASCII.GetString(bescheinigung!));
            Assert.Equal("%PDF-T", Encoding.ASCII.GetString(finanzamt!));
            // A 401 from the credential check yields an empty string, not null. Callers can then
            // tell the rejection only from the status code.
            Assert.Equal((HttpStatusCode.Unauthorized, ""), (abgewiesen.StatusCode, benutzer));
        }

        [Fact]
        public async Task J114_DMS_exam_preview_structure_and_creation()
        {
            var client = new DMSHttpClient(await Http());
            var klausurId = Guid.NewGuid();
            // The route carries the exam id and the boolean flag. The flag is written as "True"
            // with a capital T, as .NET formats a bool, so the canned path must match that
            // spelling.
            await standIn.Answer("POST", $"/api/KlausurManagerController/GetKlausurVorschauFromFragenAsPDF/{klausurId}/True", StandInCalls.B64("%PDF-K"));
            await standIn.Answer("POST", "/api/KlausurManagerController/GetKlausurStruktur", """{"fehlerhafteKatalogIds":[4,9]}""");
            await standIn.Answer("GET", "/api/KlausurManagerController/CreateKlausurFromVoter/31", "true");
            await standIn.Answer("POST", "/api/KlausurManagerController/GetCalculateKlausurPunkte", null, 500);

            // The question-catalog list itself is the request body. `sent[0]` is therefore parsed
            // as a JSON array, not an object.
            var (_, vorschau) = await client.GetKlausurVorschauFromFragenAsPdf(klausurId, [new FragenKatalogViewModel { LibraryId = 12, AnzahlFragen = 3 }], true);
            var (_, struktur) = await client.GetKlausurStruktur(new StrukturDefinitionViewModel { KlausurDefinition = [new FragenKatalogViewModel { LibraryId = 4 }] });
            var (_, erstellt) = await client.CreateKlausurFromVoter(31);
            var (fehler, punkte) = await client.GetCalculateKlausurPunkte(new ModulPruefungViewModel { ModulPruefungKlausurId = klausurId });

            var sent = await standIn.GetRequestsAsync();
            var frage = Assert.Single(sent[0].Json().EnumerateArray());
            Assert.Equal((12, 3), (frage.GetProperty("LibraryId").GetInt32(), frage.GetProperty("AnzahlFragen").GetInt32()));
            Assert.Equal(4, sent[1].Json().GetProperty("KlausurDefinition")[0].GetProperty("LibraryId").GetInt32());
            // Index 3 is the points calculation. Index 2 is the bodiless GET from
            // `CreateKlausurFromVoter`, which is not inspected.
            Assert.Equal(klausurId, sent[3].Json().GetProperty("ModulPruefungKlausurId").GetGuid());
            Assert.Equal("%PDF-K", Encoding.ASCII.GetString(vorschau!));
            Assert.Equal([4, 9], struktur!.FehlerhafteKatalogIds);
            Assert.True(erstellt);
            // A 500 on the points call gives a null string.
            Assert.Equal((HttpStatusCode.InternalServerError, (string?)null), (fehler.StatusCode, punkte));
        }

        [Fact]
        public async Task J115_Azubi_login_cv_detail_lookups_and_refused_registration()
        {
            var client = new AzubiHttpClient(await Http());
            // Canned answers use camelCase keys, while the requests checked below carry PascalCase
            // names such as `Username` and `AzubiId`. The asserted values such as `azubi.Id` and
            // `Token` only come out if the client binds the camelCase answers to its properties.
            await standIn.Answer("POST", "/api/azubi/v2/loginazubi", """{"id":21,"email":"a@b.de","token":"z-21"}""");
            await standIn.Answer("PUT", "/api/azubi/v2/updatetaetigkeit", """{"taetigkeitDetailId":88,"azubiId":21,"taetigkeitId":3,"anmerkung":"Lager"}""");
            await standIn.Answer("DELETE", "/api/azubi/v2/deletetaetigkeit/88", null, 204);
            await standIn.Answer("GET", "/api/azubi/v2/getanreden", """[{"anredeID":1,"anrede":"Frau"}]""");
            await standIn.Answer("POST", "/api/azubi/v2/registerazubi", null, 409);

            var (_, azubi) = await client.LoginAzubiAsync(new LoginViewModel { Username = "a@b.de", Password = "pw" });
            // The detail carries no `TaetigkeitDetailId`, yet the client is expected to send a PUT
            // to `updatetaetigkeit`. The detail id 88 then comes back from the answer.
            var (_, taetigkeit) = await client.InsertOrUpdateAzubiTaetigkeitDetail(new AzubiTaetigkeitDetailViewModel { AzubiId = 21, TaetigkeitId = 3, Anmerkung = "Lager" });
            // The delete call returns only the response, with no parsed value.
            var geloescht = await client.DeleteAzubiTaetigkeitDetail(88);
            var (_, anreden) = await client.GetAnreden();
            var (doppelt, mail) = await client.RegisterAzubi(new RegistrierungAzubiViewModel { Vorname = "Ida", Name = "Ill", EMail = "a@b.de" });

            var sent = await standIn.GetRequestsAsync();
            Assert.Equal("a@b.de", sent[0].Is("POST", "/api/azubi/v2/loginazubi").Json().GetProperty("Username").GetString());
            var detail = sent[1].Is("PUT", "/api/azubi/v2/updatetaetigkeit").Json();
            Assert.Equal((21, "Lager"), (detail.GetProperty("AzubiId").GetInt32(), detail.GetProperty("Anmerkung").GetString()));
            sent[2].Is("DELETE", "/api/azubi/v2/deletetaetigkeit/88");
            // Index 3 is the bodiless `getanreden` GET, so the next checked request is index 4.
            Assert.Equal("a@b.de", sent[4].Is("POST", "/api/azubi/v2/registerazubi").Json().GetProperty("EMail").GetString());
            Assert.Equal((21, "z-21"), (azubi!.Id, azubi.Token));
            Assert.Equal(88, taetigkeit!.TaetigkeitDetailId);
            Assert.Equal(HttpStatusCode.NoContent, geloescht.StatusCode);
            Assert.Equal((1, "Frau"), (Assert.Single(anreden!).AnredeID, anreden![0].Anrede));
            // A 409 on registration yields a null `bool?`, distinct from a `false` answer.
            Assert.Equal((HttpStatusCode.Conflict, (bool?)null), (doppelt.StatusCode, mail));
        }

        [Fact]
        public async Task J116_Anmeldung_customer_discount_with_token_iban_and_failed_registration()
        {
            var client = new AnmeldungHttpClient(await Http());
            await standIn.Answer("GET", "/api/anmeldung/GetKundenRabatt/BWL", "12.5");
            await standIn.Answer("GET", "/api/anmeldung/CheckIBAN/DE89370400440532013000", "true");
            await standIn.Answer("POST", "/api/anmeldung/WriteAnmeldung", null, 400);

            // The second argument is a token that the client sends as a Bearer Authorization
            // header on this request. The response body "12.5" is parsed as a number.
            var (_, rabatt) = await client.GetKundenrabattAsync("BWL", "tok-1");
            // The client prefixes "DE" to the digits it is given. The canned path, and the request
            // checked at index 1, therefore include the country code.
            var (_, ibanOk) = await client.CheckIBAN("89370400440532013000");
            var (abgelehnt, anmeldungId) = await client.WriteAnmeldungAsync(new WeiterbildungAnmeldungViewModel { Email = "k@l.de", Benutzername = "kl" });

            var sent = await standIn.GetRequestsAsync();
            Assert.Equal("Bearer tok-1", sent[0].Is("GET", "/api/anmeldung/GetKundenRabatt/BWL").Headers["Authorization"]);
            sent[1].Is("GET", "/api/anmeldung/CheckIBAN/DE89370400440532013000");
            Assert.Equal("k@l.de", sent[2].Is("POST", "/api/anmeldung/WriteAnmeldung").Json().GetProperty("Email").GetString());
            Assert.Equal(12.5, rabatt);
            Assert.True(ibanOk);
            // A failed registration reports an id of -1 rather than null or zero.
            Assert.Equal((HttpStatusCode.BadRequest, -1), (abgelehnt.StatusCode, anmeldungId));
        }

        [Fact]
        public async Task J117_Landaza_bookable_modules_remaining_seminars_and_failed_enrolment()
        {
            var client = new LandazaHttpClient(await Http());
            var modulId = Guid.NewGuid();
            await standIn.Answer("GET", "/api/landaza/getBuchbareModuleMitVeranstaltungenFromStudiengang/BWL", """[{"seminarTemplateIds":[5,6]}]""");
            // The POST path ends in a slash, and the client's request must match it exactly.
            await standIn.Answer("POST", "/api/landaza/getrestplatzseminare/", """[{"seminarID":5,"titel":"Excel","freiePlaetze":3}]""");
            await standIn.Answer("GET", $"/api/landaza/getModulDetails/{modulId}", $$"""{"modulID":"{{modulId}}","titel":"Controlling","fakultaet":2}""");
            await standIn.Answer("POST", "/api/landaza/WriteTeilnehmerEinschreibung", null, 400);

            var (_, module) = await client.GetBuchbareModuleMitVeranstaltungenFromStudiengang("BWL");
            var (_, seminare) = await client.GetRestplatzSeminare(new LandazaFilterViewModel { Thema = "Office", DatumVon = new DateTime(2026, 7, 1) });
            var (_, modul) = await client.GetModulDetails(modulId);
            var einschreibung = await client.WriteTeilnehmerEinschreibung(new LandazaKontingentAnmeldungViewModel());

            var sent = await standIn.GetRequestsAsync();
            var filter = sent[1].Is("POST", "/api/landaza/getrestplatzseminare/").Json();
            // `DatumVon` is built with an unspecified `DateTimeKind` and goes out as a local
            // timestamp with no offset or zone suffix.
            Assert.Equal(("Office", "2026-07-01T00:00:00"), (filter.GetProperty("Thema").GetString(), filter.GetProperty("DatumVon").GetString()));
            Assert.Equal([5, 6], Assert.Single(module!).SeminarTemplateIds);
            Assert.Equal((5, "Excel", 3), (Assert.Single(seminare!).SeminarID, seminare![0].Titel, seminare[0].FreiePlaetze));
            Assert.Equal((modulId, "Controlling", 2), (modul!.ModulID, modul.Titel, modul.Fakultaet));
            // The enrolment call returns only the response, which is asserted non-null before its
            // status is read.
            Assert.Equal(HttpStatusCode.BadRequest, einschreibung!.StatusCode);
        }

        [Fact]
        public async Task J119_ChangeLog_paths_with_and_without_software_and_failed_list()
        {
            var client = new ChangeLogHttpClient(await Http());
            await standIn.Answer("GET", "/api/changelog/2/7", "[{},{}]");
            await standIn.Answer("GET", "/api/changelog/2", "[{}]");
            await standIn.Answer("POST", "/api/changelog/PostFeedbackItem", null, 201);
            await standIn.Answer("GET", "/api/changelog/GetSoftwareItems", null, 503);

            // With a second argument, the client appends it as a further path segment (`/2/7`).
            // Without it, the client calls `/2`. The two answers hold two and one empty objects,
            // so the list counts tell which path was taken.
            var (_, mitSoftware) = await client.GetChangeLogsAsync(2, 7);
            var (_, alle) = await client.GetChangeLogsAsync(2);
            var feedback = await client.PostFeedbackAsync(new FeedbackItem());
            var (fehler, software) = await client.GetSoftwareItemsAsync();

            var sent = await standIn.GetRequestsAsync();
            sent[0].Is("GET", "/api/changelog/2/7");
            sent[1].Is("GET", "/api/changelog/2");
            sent[2].Is("POST", "/api/changelog/PostFeedbackItem");
            Assert.Equal((2, 1), (mitSoftware!.Count, alle!.Count));
            Assert.Equal(HttpStatusCode.Created, feedback.StatusCode);
            // A 503 gives a null list, not an empty one.
            Assert.Equal((HttpStatusCode.ServiceUnavailable, (List<SoftwareItem>?)null), (fehler.StatusCode, software));
        }

        [Fact]
        public async Task J120_Library_one_many_no_content_and_failed_exams()
        {
            var client = new LibraryHttpClient(await Http());
            await standIn.Answer("POST", "/api/library/getlibraries", """[{"libraryId":1,"titel":"Recht"},{"libraryId":2,"titel":"Steuern"}]""");
            // The single-library endpoint answers 204 with no body. Below, this is shown to
            // produce a default object rather than null, unlike the DMS 204 case above.
            await standIn.Answer("POST", "/api/library/getlibrary", null, 204);
            await standIn.Answer("POST", "/api/library/GetTeilnehmerPruefungen", null, 500);

            var (_, libraries) = await client.GetLibraries([1, 2]);
            var (_, leer) = await client.GetLibrary(42);
            var (fehler, pruefungen) = await client.GetTeilnehmerPruefungen(new BaseTeilnehmer { Studid = 1001, Nachname = "Kurz" });

            var sent = await standIn.GetRequestsAsync();
            // The id list is posted as a bare JSON array. The single id on the next line is posted
            // as a bare JSON number, not wrapped in an object.
            Assert.Equal([1, 2], sent[0].Is("POST", "/api/library/getlibraries").Json().EnumerateArray().Select(e => e.GetInt32()));
            Assert.Equal(42, sent[1].Is("POST", "/api/library/getlibrary").Json().GetInt32());
            Assert.Equal(1001, sent[2].Json().GetProperty("Studid").GetInt32());
            Assert.Equal(["Recht", "Steuern"], libraries!.Select(l => l.Titel));
            // The 204 result is a non-null object with `LibraryId` 0 and `Titel` null, which the
            // caller must tell apart from a real library.
            Assert.Equal((0, null), (leer!.LibraryId, leer.Titel));
            Assert.Equal(HttpStatusCode.InternalServerError, fehler.StatusCode);
            Assert.Null(pruefungen);
        }

        [Fact]
        public async Task J121_Aktionen_action_campus_dates_and_info_day()
        {
            // Declared through the interface, so the calls below also check that
            // `IAktionenHttpClient` exposes these members.
            IAktionenHttpClient client = new AktionenHttpClient(await Http());
            await standIn.Answer("GET", "/api/GetAktion/3", """{"idAktion":3,"aktionText":"Infotag Mai"}""");
            await standIn.Answer("GET", "/api/GetAktionenOnlineCampus/2", """[{"idAktion":3,"termine":[{"id":9,"ort":"Online"}]}]""");
            await standIn.Answer("POST", "/api/WriteInfoTag", null, 400);

            var (_, aktion) = await client.GetAktionenAsync(3);
            var (_, termine) = await client.GetAktionenOnlineCampusAsync(2);
            var (abgelehnt, geschrieben) = await client.WriteInfoTagAsync(new InfoTagViewModel { Vorname = "Uta", Name = "Ulm", Datum = new DateTime(2026, 5, 20) });

            var sent = await standIn.GetRequestsAsync();
            var infoTag = sent[2].Is("POST", "/api/WriteInfoTag").Json();
            Assert.Equal(("Uta", "2026-05-20T00:00:00"), (infoTag.GetProperty("Vorname").GetString(), infoTag.GetProperty("Datum").GetString()));
            Assert.Equal((3, "Infotag Mai"), (aktion!.IdAktion, aktion.AktionText));
            Assert.Equal("Online", Assert.Single(Assert.Single(termine!).Termine).Ort);
            // A 400 on the info-day write yields `false`, and the request still carries the date
            // as a timestamp with no offset.
            Assert.Equal((HttpStatusCode.BadRequest, false), (abgelehnt.StatusCode, geschrieben));
        }

        [Fact]
        public async Task J122_Zoom_recordings_cut_to_the_time_window_and_join_link()
        {
            var http = await Http();
            // The Bearer header is set as a default header on the `HttpClient` before the Zoom
            // client wraps it. The check on `sent[0]` shows it reaches the outgoing request.
            http.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", "oauth-1");
            var client = new ZoomHttpClient(http);
            // The window requested below is 09:00–10:00 UTC on 4 May. `f-1` runs 08:55–10:00 and
            // the second file 07:00–09:30, so both overlap the window. The third file runs
            // 07:00–08:00 and ends before the window opens. The assertions show the client keeps
            // the first two and drops the third. The meeting's own 07:00 start is not what decides
            // this. The file size exceeds the `int` range and is expected back as a `long`.
            await standIn.Answer("GET", "/v2/users/u-9/recordings", """
                {"meetings":[{"id":1,"start_time":"2026-05-04T07:00:00Z","recording_files":[
                  {"id":"f-1","recording_start":"2026-05-04T08:55:00Z","recording_end":"2026-05-04T10:00:00Z","file_type":"MP4","file_size":3000000000,"play_url":"https://zoom.example/play/f-1"},
                  {"recording_start":"2026-05-04T07:00:00Z","recording_end":"2026-05-04T09:30:00Z"},
                  {"recording_start":"2026-05-04T07:00:00Z","recording_end":"2026-05-04T08:00:00Z"}]}]}
                """);
            await standIn.Answer("GET", "/v2/users/u-9/token", """{"token":"zak-x"}""");
            await standIn.Answer("GET", "/v2/users/u-0/token", null, 401);
            var von = new DateTime(2026, 5, 4, 9, 0, 0, DateTimeKind.Utc);

            var (_, dateien) = await client.GetZoomRecordingsAsync("u-9", von, von.AddHours(1));
            var (_, link) = await client.GetZoomAccessLink("u-9", "123 456 789");
            var (abgewiesen, keinLink) = await client.GetZoomAccessLink("u-0", "1");

            var sent = await standIn.GetRequestsAsync();
            // The query widens the window to whole dates with a day either side: a 4 May window is
            // requested as `from=2026-05-03&to=2026-05-05`. The overlap filter then trims the
            // result client-side.
            Assert.Equal("Bearer oauth-1", sent[0].Is("GET", "/v2/users/u-9/recordings?from=2026-05-03&to=2026-05-05").Headers["Authorization"]);
            sent[1].Is("GET", "/v2/users/u-9/token?type=zak");
            // The kept starts are 08:55 (`von` minus 5 minutes) and 07:00 (`von` minus 2 hours),
            // in answer order.
            Assert.Equal([von.AddMinutes(-5), von.AddHours(-2)], dateien!.Select(d => d.recording_start!.Value.ToUniversalTime()));
            Assert.Equal(("f-1", "MP4", 3000000000L, "https://zoom.example/play/f-1"), (dateien[0].id, dateien[0].file_type, dateien[0].file_size, dateien[0].play_url));
            // The link is built from the meeting number with its spaces removed ("123 456 789"
            // becomes 123456789), followed by the `zak` token fetched through `token?type=zak`.
            Assert.Equal("https://us02web.zoom.us/s/123456789?zak=zak-x", link);
            // A 401 on the token fetch gives a null link.
            Assert.Equal((HttpStatusCode.Unauthorized, (string?)null), (abgewiesen.StatusCode, keinLink));
        }

        [Fact]
        public async Task J123_Pruefster_exam_list_query_created_exam_and_student_retries_on_401()
        {
            var client = new PruefsterHttpClient(await Http());
            await standIn.Answer("GET", "/exams", """{"exams":[]}""");
            await standIn.Answer("POST", "/exams", """{"exams":[{"id":5}]}""", 201);
            await standIn.Answer("POST", "/students", null, 401);
            var start = new DateTime(2026, 6, 1, 8, 0, 0, DateTimeKind.Utc);

            // The response is not used. Only the query string built from the arguments is checked,
            // at `sent[0]`, where the space in "Recht I" is encoded as "+".
            await client.ListExams(false, name_contains: "Recht I", id: 4);
            // The call passes no webcam option, but the body checked below has `monitoring.webcam`
            // true. `screenshare` follows the argument.
            var erstellt = await client.CreateExam(["https://exam.example/e.html"], "online", "Recht I", "K-4", 90, first_start_time: start, last_start_time: start.AddHours(2), show_countdown: true, monitoring_screenshare: false, exam_information: "Taschenrechner erlaubt");
            await Assert.ThrowsAsync<HttpRequestException>(() => client.CreateStudent(5, "Ida Ill", "i@l.de", "1001"));

            var sent = await standIn.GetRequestsAsync();
            sent[0].Is("GET", "/exams?archived=false&name_contains=Recht+I&id=4");
            var exam = sent[1].Is("POST", "/exams").Json();
            // The exam request carries an `exams` array and no `students` key. The student request
            // below is checked for the reverse.
            Assert.False(exam.TryGetProperty("students", out _));
            var e = Assert.Single(exam.GetProperty("exams").EnumerateArray());
            Assert.Equal(("online", "K-4", 90), (e.GetProperty("exam_type").GetString(), e.GetProperty("external_id").GetString(), e.GetProperty("duration").GetInt32()));
            // The start times go out as Unix seconds. 2026-06-01 08:00 UTC is 1780300800, and two
            // hours later is 1780300800 + 7200 = 1780308000.
            Assert.Equal((1780300800L, 1780308000L), (e.GetProperty("first_start_time").GetInt64(), e.GetProperty("last_start_time").GetInt64()));
            Assert.Equal("https://exam.example/e.html", e.GetProperty("allowed_webpages")[0].GetString());
            Assert.True(e.GetProperty("monitoring").GetProperty("webcam").GetBoolean());
            Assert.False(e.GetProperty("monitoring").GetProperty("screenshare").GetBoolean());
            Assert.Equal((true, "Taschenrechner erlaubt"), (e.GetProperty("show_countdown").GetBoolean(), e.GetProperty("exam_information").GetString()));
            Assert.Equal(HttpStatusCode.Created, erstellt.StatusCode);
            // Five requests follow the two exam calls. The last of them, index 4 here, must be the
            // `/students` POST, with the exam id and email inside a `students` array.
            var students = sent.Skip(2).ToList();
            Assert.Equal(5, students.Count);
            var student = students[4].Is("POST", "/students").Json();
            Assert.False(student.TryGetProperty("exams", out _));
            Assert.Equal((5, "i@l.de"), (student.GetProperty("students")[0].GetProperty("exam_id").GetInt32(), student.GetProperty("students")[0].GetProperty("email").GetString()));
        }
    }
}
