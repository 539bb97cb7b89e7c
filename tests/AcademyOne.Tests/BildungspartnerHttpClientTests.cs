using System.Net;
using System.Text.Json;
using lorvirex.AcademyOne.DomainLayer.Core.HttpClients.A1WebApi;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Bildungspartner;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Bildungspartner.Kontingente;
using WebApiStandIn;

namespace AcademyOne.Tests
{
    // BildungspartnerHttpClient (J83–J91) against the web API stand-in: what the client sends and how it reads the answers.
    [Collection("WebApiStandIn")]
    public class BildungspartnerHttpClientTests : IAsyncLifetime
    {
        private readonly WebApiStandInFixture api;
        private readonly BildungspartnerHttpClient client;

        public BildungspartnerHttpClientTests(WebApiStandInFixture api)
        {
            this.api = api;
            client = new BildungspartnerHttpClient(new HttpClient { BaseAddress = api.BaseAddress });
        }

        /// <summary>
        /// xUnit creates a new instance and calls InitializeAsync before each test, so the canned
        /// responses and recorded requests of earlier tests are cleared first.
        /// </summary>
        public Task InitializeAsync() => api.ResetAsync();

        public Task DisposeAsync() => Task.CompletedTask;

        /// <summary>
        /// Paths are given without the "/api/" prefix, and the status defaults to 200. The content
        /// type is always JSON, even for bodies like "Berlin" that are not valid JSON.
        /// </summary>
        private Task On(string method, string path, string body, int status = 200)
            => api.SetResponseAsync(method, "/api/" + path, status, "application/json", body);

        // The requests received so far, each checked against "METHOD /path"; returns their bodies parsed (default when empty).
        private async Task<JsonElement[]> Sent(params string[] expected)
        {
            var requests = await api.GetRequestsAsync();
            // Compares whole sequences, so a missing, extra or reordered call fails here before
            // any body is inspected.
            Assert.Equal(expected, requests.Select(r => r.Method + " " + r.Path));
            // Requests without a body map to a default JsonElement with ValueKind Undefined, so
            // callers must only index bodies of requests that sent one.
            return requests.Select(r => r.Body == "" ? default : JsonDocument.Parse(r.Body).RootElement).ToArray();
        }

        [Fact]
        public async Task J83_login_settings_place_and_a_refused_session()
        {
            // Response names are camelCase while the model uses PascalCase, so reading
            // BildungspartnerId as 7 shows the client deserializes case-insensitively.
            await On("POST", "bildungspartner/login", """{"bildungspartnerId":7,"firma":"Muster AG"}""");
            await On("GET", "bildungspartner/getsettings", """{"useAutomailVarianten":true}""");
            // The plain text "Berlin" is not a JSON string, so the expected result shows the
            // client returns the raw body text for this call.
            await On("GET", "common/GetOrtByPlz/10115", "Berlin");
            // An empty body with 401 checks that the client returns the response with a null model
            // rather than throwing.
            await On("GET", "bildungspartner/getcurrentbildungspartner", "", 401);

            var (loginResponse, partner) = await client.LoginAsync(new LoginViewModel { Username = "bp@muster.de", Password = "geheim" });
            var (_, settings) = await client.GetA1SettingsAsync();
            var (_, ort) = await client.GetOrtByPlz("10115");
            var (currentResponse, current) = await client.GetCurrentBildungspartner();

            var bodies = await Sent("POST /api/bildungspartner/login", "GET /api/bildungspartner/getsettings",
                "GET /api/common/GetOrtByPlz/10115", "GET /api/bildungspartner/getcurrentbildungspartner");
            // GetProperty is case-sensitive, so these asserts pin down that request bodies keep
            // the PascalCase property names.
            Assert.Equal("bp@muster.de", bodies[0].GetProperty("Username").GetString());
            Assert.Equal("geheim", bodies[0].GetProperty("Password").GetString());
            Assert.Equal(HttpStatusCode.OK, loginResponse.StatusCode);
            Assert.Equal(7, partner.BildungspartnerId);
            Assert.True(settings.UseAutomailVarianten);
            Assert.Equal("Berlin", ort);
            Assert.Equal(HttpStatusCode.Unauthorized, currentResponse.StatusCode);
            Assert.Null(current);
        }

        [Fact]
        public async Task J84_contracts_listed_added_and_their_documents_read()
        {
            await On("GET", "bildungspartner/getOffeneVertraege", """[{"studentVoraussetzungenUploadId":31,"name":"Ausbildungsvertrag","STUDID":1001}]""");
            await On("POST", "bildungspartner/addbildungspartnervertrag", "true");
            // The "data" value is base64 in JSON; the model's Data byte array receives the decoded
            // bytes, which the assertion below reads as ASCII.
            await On("POST", "bildungspartner/GetBildungspartnerVertragsDokument", """{"studentVoraussetzungenUploadId":31,"fileName":"v.pdf","data":"JVBERg=="}""");
            // Here the same base64 text is expected back unchanged as a string, not decoded.
            await On("GET", "bildungspartner/getVertragsDokument/31", "JVBERg==");
            await On("GET", "bildungspartner/getAbgeschlosseneVertraege", "", 500);

            var (_, offen) = await client.GetBildungspartnerOffeneVertraegeAsync();
            var (_, added) = await client.AddBildungspartnerVertrag(new BildungspartnerOffenerVertragViewModel { STUDID = 1001, Name = "Praktikumsvertrag" });
            var (_, dokument) = await client.GetBildungspartnerVertragsDokumentAsync(31);
            var (_, base64) = await client.GetVertragsDokumentAsync(31);
            var (failed, abgeschlossen) = await client.GetBildungspartnerAbgeschlosseneVertraegeAsync();

            var bodies = await Sent("GET /api/bildungspartner/getOffeneVertraege", "POST /api/bildungspartner/addbildungspartnervertrag",
                "POST /api/bildungspartner/GetBildungspartnerVertragsDokument", "GET /api/bildungspartner/getVertragsDokument/31",
                "GET /api/bildungspartner/getAbgeschlosseneVertraege");
            var vertrag = Assert.Single(offen);
            Assert.Equal((31, "Ausbildungsvertrag", 1001), (vertrag.StudentVoraussetzungenUploadId, vertrag.Name, vertrag.STUDID));
            Assert.Equal("Praktikumsvertrag", bodies[1].GetProperty("Name").GetString());
            Assert.True(added);
            // The document request sends only the id as a bare JSON number, not an object.
            Assert.Equal(31, bodies[2].GetInt32());
            Assert.Equal(("v.pdf", "%PDF"), (dokument.FileName, System.Text.Encoding.ASCII.GetString(dokument.Data)));
            Assert.Equal("JVBERg==", base64);
            Assert.Equal(HttpStatusCode.InternalServerError, failed.StatusCode);
            // A 500 leaves the closed-contracts list null, not empty.
            Assert.Null(abgeschlossen);
        }

        [Fact]
        public async Task J85_contact_added_deleted_and_given_an_elective_module()
        {
            var modulId = Guid.NewGuid();
            await On("POST", "bildungspartner/AddBildungspartnerKontakt", """{"bildungspartnerKontaktId":55,"name":"Berg","ausbilder":true}""");
            await On("GET", "bildungspartner/DeleteBildungspartnerKontakt/55", "true");
            await On("POST", "bildungspartner/AddWahlmodulToKontakt/55", "");
            await On("GET", "bildungspartner/DeleteBildungspartnerKontakt/56", "", 404);

            var (_, kontakt) = await client.AddBildungspartnerKontakt(new BildungspartnerKontaktViewModel { Name = "Berg", Ausbilder = true });
            // The delete path takes its id from the contact returned by the add call, so 55 in the
            // URL proves the response id was read into the model.
            var (_, deleted) = await client.DeleteBildungspartnerKontakt(kontakt);
            // Returns the raw HttpResponseMessage; an empty 200 body counts as success.
            var added = await client.AddWahlmodulToKontakt(new ModulViewModel { ModulId = modulId, Titel = "Recht" }, 55);
            // A 404 for id 56 turns into false rather than an exception.
            var (_, notDeleted) = await client.DeleteBildungspartnerKontakt(new BildungspartnerKontaktViewModel { BildungspartnerKontaktId = 56 });

            var bodies = await Sent("POST /api/bildungspartner/AddBildungspartnerKontakt", "GET /api/bildungspartner/DeleteBildungspartnerKontakt/55",
                "POST /api/bildungspartner/AddWahlmodulToKontakt/55",
                "GET /api/bildungspartner/DeleteBildungspartnerKontakt/56");
            Assert.Equal("Berg", bodies[0].GetProperty("Name").GetString());
            Assert.Equal((55, "Berg", true), (kontakt.BildungspartnerKontaktId, kontakt.Name, kontakt.Ausbilder));
            Assert.True(deleted);
            Assert.True(added.IsSuccessStatusCode);
            Assert.Equal(modulId, bodies[2].GetProperty("ModulId").GetGuid());
            Assert.False(notDeleted);
        }

        [Fact]
        public async Task J86_trainee_dates_modules_and_counts_filtered_by_range_studid_and_module()
        {
            var teilnehmerModulId = Guid.NewGuid();
            // Passing a module id appends it to the getTermine path; the later call without one
            // goes to the bare path.
            await On("POST", $"bildungspartner/getTermine/{teilnehmerModulId}", """[{"seminarEinheitId":12,"titel":"Praxistag"}]""");
            await On("POST", "bildungspartner/CountBildungspartnerTeilnehmerModule", "4");
            await On("POST", "bildungspartner/getBildungspartnerTeilnehmerModule", """[{"beschreibung":"Grundlagen"}]""");
            await On("POST", "bildungspartner/getTermine", "", 503);

            var von = new DateTime(2026, 3, 1);
            // Range from 1 March to 1 April 2026 for studid 1001; the body below must carry
            // exactly these Von, Bis and Studid values.
            var (_, termine) = await client.GetBildungspartnerTeilnehmerTermineAsync(von, von.AddMonths(1), 1001, teilnehmerModulId);
            var (_, count) = await client.CountBildungspartnerTeilnehmerModulAsync(1001, "K-1");
            // Studid 9 is set in the view model, but the body below carries 1001, so the separate
            // studid argument is what gets sent.
            var vonBis = new VonBisViewModel { Von = von, Bis = von.AddDays(7), Studid = 9 };
            var (_, module) = await client.GetBildungspartnerTeilnehmerModuleAsync(vonBis, 1001);
            // A null studid with no module id is still sent, as an explicit JSON null.
            var (failed, keineTermine) = await client.GetBildungspartnerTeilnehmerTermineAsync(von, von, null);

            var bodies = await Sent($"POST /api/bildungspartner/getTermine/{teilnehmerModulId}", "POST /api/bildungspartner/CountBildungspartnerTeilnehmerModule",
                "POST /api/bildungspartner/getBildungspartnerTeilnehmerModule", "POST /api/bildungspartner/getTermine");
            Assert.Equal((von, von.AddMonths(1), 1001), (bodies[0].GetProperty("Von").GetDateTime(), bodies[0].GetProperty("Bis").GetDateTime(), bodies[0].GetProperty("Studid").GetInt32()));
            Assert.Equal(("Praxistag", 12), (Assert.Single(termine).Titel, termine[0].SeminarEinheitId));
            Assert.Equal(("K-1", 1001), (bodies[1].GetProperty("KursKey").GetString(), bodies[1].GetProperty("Studid").GetInt32()));
            Assert.Equal(4, count);
            Assert.Equal(1001, bodies[2].GetProperty("Studid").GetInt32());
            Assert.Equal("Grundlagen", Assert.Single(module).Beschreibung);
            Assert.Equal(JsonValueKind.Null, bodies[3].GetProperty("Studid").ValueKind);
            Assert.False(failed.IsSuccessStatusCode);
            // Unlike several other methods, a failed (503) date lookup yields an empty list
            // instead of null.
            Assert.Empty(keineTermine);
        }

        [Fact]
        public async Task J87_open_training_records_and_practice_reports_per_trainee_or_partner()
        {
            await On("GET", "bildungspartner/offeneausbildungsnachweisefrombildungspartner/1001", """[{"studiumLzDatumId":3,"bezeichnung":"KW 10","studid":1001}]""");
            await On("GET", "bildungspartner/countOffenePraxisberichteFromBildungspartner", "2");
            // A literal JSON null body is turned into an empty collection, as the assertion on
            // berichte shows.
            await On("GET", "bildungspartner/GetOffenePraxisberichteFromBildungspartner", "null");
            // On a 500 the count falls back to 0.
            await On("GET", "bildungspartner/countoffeneausbildungsnachweisefrombildungspartner/1001", "", 500);

            var (_, nachweise) = await client.GetBildungspartnerOffeneAusbildungsnachweiseAsync(1001);
            var (_, countBerichte) = await client.CountBildungspartnerOffenePraxisberichteAsync();
            var (_, berichte) = await client.GetBildungspartnerOffenePraxisberichteAsync();
            var (failed, countNachweise) = await client.CountBildungspartnerOffeneAusbildungsnachweiseAsync(1001);

            await Sent("GET /api/bildungspartner/offeneausbildungsnachweisefrombildungspartner/1001", "GET /api/bildungspartner/countOffenePraxisberichteFromBildungspartner",
                "GET /api/bildungspartner/GetOffenePraxisberichteFromBildungspartner", "GET /api/bildungspartner/countoffeneausbildungsnachweisefrombildungspartner/1001");
            Assert.Equal((3, "KW 10"), (Assert.Single(nachweise).StudiumLzDatumId, nachweise[0].Bezeichnung));
            Assert.Equal(2, countBerichte);
            Assert.Empty(berichte);
            Assert.Equal(HttpStatusCode.InternalServerError, failed.StatusCode);
            Assert.Equal(0, countNachweise);
        }

        [Fact]
        public async Task J88_pool_document_study_material_and_lesson_document_details()
        {
            await On("GET", "bildungspartner/GetBildungspartnerPoolDokument/8", """{"dokumentPoolId":8,"name":"Leitfaden","fileData":"AQID"}""");
            await On("POST", "bildungspartner/GetBildungspartnerStudienmaterial", """[{"studid":1001,"kursKey":"K-1","studiumDokumentId":77}]""");
            await On("GET", "bildungspartner/GetLehreinheitDokumentDetails/DV-100", """{"druckvorstufe":"DV-100","dateiname":"lh.pdf"}""");
            await On("POST", "bildungspartner/getBildungspartnerOrganisationsunterlagen", "", 500);

            var (_, pool) = await client.GetBildungspartnerPoolDokumentAsync(8);
            // The study-material request posts the whole view model, so KursKey appears in the
            // body.
            var (_, material) = await client.GetBildungspartnerTeilnehmerStudienmaterial(new VonBisViewModel { Studid = 1001, KursKey = "K-1" });
            var (_, lh) = await client.GetDokumentDetailsAsync("DV-100");
            // Only a studid is passed here, yet the body is an object with a Studid property.
            var (failed, unterlagen) = await client.GetBildungspartnerTeilnehmerOrganisationsunterlagen(1001);

            var bodies = await Sent("GET /api/bildungspartner/GetBildungspartnerPoolDokument/8", "POST /api/bildungspartner/GetBildungspartnerStudienmaterial",
                "GET /api/bildungspartner/GetLehreinheitDokumentDetails/DV-100", "POST /api/bildungspartner/getBildungspartnerOrganisationsunterlagen");
            Assert.Equal("Leitfaden", pool.Name);
            Assert.Equal(new byte[] { 1, 2, 3 }, pool.FileData);
            Assert.Equal("K-1", bodies[1].GetProperty("KursKey").GetString());
            Assert.Equal(77, Assert.Single(material).StudiumDokumentId);
            Assert.Equal("lh.pdf", lh.Dateiname);
            Assert.Equal(1001, bodies[3].GetProperty("Studid").GetInt32());
            Assert.False(failed.IsSuccessStatusCode);
            Assert.Null(unterlagen);
        }

        [Fact]
        public async Task J89_contingents_listed_booked_and_a_training_declined()
        {
            await On("GET", "bildungspartner/getBildungspartnerKontingente", """[{"kontingentWert":1500.5,"beschreibung":"Seminare 2026"}]""");
            await On("POST", "bildungspartner/KontingentTerminEinbuchen", "");
            await On("POST", "bildungspartner/KontingentTerminDeny", "", 409);

            var (_, kontingente) = await client.GetKontingente();
            var gebucht = await client.KontingentTerminEinbuchen(new KontingentBuchungViewModel { STUDID = 1001, KURSKEY = "K-1", SeminarEinheitId = 12 });
            // Posts to the KontingentTerminDeny route; the 409 is returned as the response without
            // an exception.
            var abgelehnt = await client.KontingenTrainingAblehnen(new KontingentTrainingAnfrageViewModel { StudentSeminarId = 4, Titel = "Excel" });

            var bodies = await Sent("GET /api/bildungspartner/getBildungspartnerKontingente", "POST /api/bildungspartner/KontingentTerminEinbuchen",
                "POST /api/bildungspartner/KontingentTerminDeny");
            // The JSON number 1500.5 is read into a decimal, compared as 1500.5m.
            Assert.Equal((1500.5m, "Seminare 2026"), (Assert.Single(kontingente).KontingentWert, kontingente[0].Beschreibung));
            Assert.Equal((1001, 12), (bodies[1].GetProperty("STUDID").GetInt32(), bodies[1].GetProperty("SeminarEinheitId").GetInt32()));
            Assert.True(gebucht.IsSuccessStatusCode);
            Assert.Equal(4, bodies[2].GetProperty("StudentSeminarId").GetInt32());
            Assert.Equal(HttpStatusCode.Conflict, abgelehnt.StatusCode);
        }

        [Fact]
        public async Task J90_payments_in_a_range_and_payment_information()
        {
            await On("POST", "bildungspartner/getBildungspartnerZahlungen", """[{"firma":"Muster AG","studid":1001,"kursKey":"K-1","vorname":"Anna","nachname":"Berg"}]""");
            await On("GET", "bildungspartner/BPGetZahlungsInformationen", """{"empfaenger":"Akademie","iban":"DE02120300000000202051","usePayPal":true}""");

            var von = new DateTime(2026, 1, 1);
            var (_, zahlungen) = await client.GetBildungspartnerZahlungenAsync(new VonBisViewModel { Von = von, Bis = von.AddYears(1) });
            var (_, info) = await client.GetZahlungsInformationen();
            // Clears the canned responses and the recorded requests, so the next call hits an
            // unregistered route and only that call is recorded.
            await api.ResetAsync();
            var (failed, keine) = await client.GetBildungspartnerZahlungenAsync(new VonBisViewModel());

            // The derived name joins studid and course key with a hyphen, then first name and
            // surname separated by spaces, giving "1001-K-1 ..." for this row.
            Assert.Equal("1001-K-1 Anna Berg", Assert.Single(zahlungen).TeilnehmerMitStudidKursKey);
            Assert.Equal(("Akademie", "DE02120300000000202051", true), (info.Empfaenger, info.IBAN, info.UsePayPal));
            var body = Assert.Single(await Sent("POST /api/bildungspartner/getBildungspartnerZahlungen"));
            // A default VonBisViewModel leaves Von at DateTime.MinValue, and it is serialized as
            // such.
            Assert.Equal(DateTime.MinValue, body.GetProperty("Von").GetDateTime());
            Assert.Equal(HttpStatusCode.NotFound, failed.StatusCode);
            // Unregistered routes answer 404, and the payments list comes back empty rather than
            // null.
            Assert.Empty(keine);
        }

        [Fact]
        public async Task J91_enrolment_by_the_partner_course_choice_and_matching_tool()
        {
            await On("POST", "bildungspartner/writeTNAnmeldung", """{"bildungspartnerId":7,"STUDID":1002,"KURSKEY":"K-2","aktenId":90}""");
            await On("POST", "bildungspartner/getStudiengaengeForAnmeldung", """[{"studiengangKey":"BWL","standort":"Berlin","titel":"BWL (B.A.)"}]""");
            // bool.ToString() gives "True", so the route is registered with the capitalized value
            // the client puts in the path.
            await On("GET", "bildungspartner/SetMatchingtool/True", "");
            await On("GET", "bildungspartner/GetStudiengaengeForMatchingtool", "", 500);

            var (_, result) = await client.WriteTNAnmeldung(new TeilnehmerAnmeldungViewModel { BildungspartnerId = 7, VPNachname = "Berg" });
            var (_, studiengaenge) = await client.GetStudiengaengeForAnmeldung(new List<string> { "BWL", "WI" });
            var set = await client.SetMatchingtool(true);
            var (failed, keine) = await client.GetStudiengaengeForMatchingtool();

            var bodies = await Sent("POST /api/bildungspartner/writeTNAnmeldung", "POST /api/bildungspartner/getStudiengaengeForAnmeldung",
                "GET /api/bildungspartner/SetMatchingtool/True", "GET /api/bildungspartner/GetStudiengaengeForMatchingtool");
            Assert.Equal("Berg", bodies[0].GetProperty("VPNachname").GetString());
            // STUDID and AktenId are nullable on the result, hence .Value.
            Assert.Equal((1002, "K-2", 90), (result.STUDID.Value, result.KURSKEY, result.AktenId.Value));
            // The course keys are posted as a bare JSON array of strings.
            Assert.Equal(new[] { "BWL", "WI" }, bodies[1].EnumerateArray().Select(e => e.GetString()));
            // The display value joins title and location with " - ".
            Assert.Equal("BWL (B.A.) - Berlin", Assert.Single(studiengaenge).TitelStandort);
            Assert.True(set.IsSuccessStatusCode);
            Assert.False(failed.IsSuccessStatusCode);
            // A 500 for the matching-tool list leaves it null.
            Assert.Null(keine);
        }
    }
}
