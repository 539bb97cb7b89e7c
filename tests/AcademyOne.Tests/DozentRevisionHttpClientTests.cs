using System.Net;
using System.Text.Json;
using lorvirex.AcademyOne.DomainLayer.Core.HttpClients.A1WebApi;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Dozenten;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Revision;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Veranstaltung;
using WebApiStandIn;
using AcademyOne.Tests.ClientCalls;
using Xunit;

namespace AcademyOne.Tests.ClientCalls
{
    /// <summary>Short forms for the HTTP client tests: answers set on the stand-in and the requests it received.</summary>
    internal static class StandInCalls
    {
        /// <summary>
        /// A null json registers an answer with no body and no content type, used for status-only
        /// answers such as 401, 204 or 500; status defaults to 200.
        /// </summary>
        public static Task Answer(this WebApiStandInFixture standIn, string method, string path, string? json, int status = 200)
            => standIn.SetResponseAsync(method, path, status, json == null ? null : "application/json", json);

        public static HttpClient Http(this WebApiStandInFixture standIn) => new() { BaseAddress = standIn.BaseAddress };

        /// <summary>
        /// JsonDocument.Parse throws on a body that is not JSON, so this is only called on requests
        /// that are expected to carry a JSON body.
        /// </summary>
        public static JsonElement Json(this RecordedRequest request) => JsonDocument.Parse(request.Body).RootElement;

        /// <summary>
        /// Returns the same request so a route check and the body read chain as
        /// sent[i].Is(...).Json().
        /// </summary>
        public static RecordedRequest Is(this RecordedRequest request, string method, string path)
        {
            Assert.Equal(method, request.Method);
            Assert.Equal(path, request.Path);
            return request;
        }

        /// <summary>
        /// Produces a JSON string literal holding the Base64 of the ASCII text, e.g. "%PDF-41"
        /// becomes its Base64 form in quotes; the report endpoint answers with this and the test
        /// expects the client to decode it back to the original bytes.
        /// </summary>
        public static string B64(string text) => "\"" + Convert.ToBase64String(System.Text.Encoding.ASCII.GetBytes(text)) + "\"";
    }
}

namespace AcademyOne.Tests
{
    /// <summary>
    /// Tests in one xUnit collection share the fixture and do not run in parallel, so canned
    /// answers and recorded requests of two tests never interleave.
    /// </summary>
    [Collection("WebApiStandIn")]
    public class DozentRevisionHttpClientTests(WebApiStandInFixture standIn)
    {
        /// <summary>
        /// Resetting before the client is built means the recorded-request list starts with this
        /// test's first call, so sent[0] is always the first request of the test.
        /// </summary>
        private async Task<DozentHttpClient> Dozent() { await standIn.ResetAsync(); return new DozentHttpClient(standIn.Http()); }

        private async Task<RevisionHttpClient> Revision() { await standIn.ResetAsync(); return new RevisionHttpClient(standIn.Http()); }

        [Fact]
        public async Task J105_Dozent_login_settings_and_a_refused_profile()
        {
            // Login and settings answer with camelCase properties, yet the client fills PascalCase
            // members, so the client accepts camelCase answers.
            var client = await Dozent();
            await standIn.Answer("POST", "/api/dozenten/login", """{"dozentenId":7,"vorname":"Eva","nachname":"Ernst","token":"t-1"}""");
            await standIn.Answer("GET", "/api/dozent/getsettings", """{"useWarteliste":true,"changelogPlattformId":2}""");
            // The 401 carries no body; the client is expected to hand back the status together
            // with a null value instead of throwing.
            await standIn.Answer("GET", "/api/dozenten/GetDozentProfil", null, 401);

            var (login, dozent) = await client.LoginAsync(new LoginViewModel { Username = "eva", Password = "geheim", Expires = false });
            var (_, settings) = await client.GetSettingsAsync();
            var (profil, ohne) = await client.GetDozentProfilAsync();

            var sent = await standIn.GetRequestsAsync();
            var body = sent[0].Is("POST", "/api/dozenten/login").Json();
            // The request body uses PascalCase names (Username, Password, Expires), the default
            // serializer naming of the view model.
            Assert.Equal("eva", body.GetProperty("Username").GetString());
            Assert.Equal("geheim", body.GetProperty("Password").GetString());
            Assert.False(body.GetProperty("Expires").GetBoolean());
            Assert.Equal(HttpStatusCode.OK, login.StatusCode);
            Assert.Equal((7, "Eva", "Ernst", "t-1"), (dozent!.DozentenId, dozent.Vorname, dozent.Nachname, dozent.Token));
            Assert.True(settings!.UseWarteliste);
            Assert.Equal(2, settings.ChangelogPlattformId);
            Assert.Equal(HttpStatusCode.Unauthorized, profil.StatusCode);
            Assert.Null(ohne);
            // The client reports the HttpClient's base address unchanged.
            Assert.Equal(standIn.BaseAddress, client.BaseAdress);
        }

        [Fact]
        public async Task J106_Dozent_schedule_module_and_zoom_key()
        {
            var client = await Dozent();
            var modulId = Guid.NewGuid();
            // datumVon has no offset and is read as 9:00 on that day, as the tuple check below
            // confirms.
            await standIn.Answer("POST", "/api/dozent/getTermine", """[{"seminarEinheitId":41,"modul":"Statistik","maxTN":20,"datumVon":"2026-05-04T09:00:00"}]""");
            await standIn.Answer("POST", "/api/dozent/getModul", $$"""{"modulId":"{{modulId}}","titel":"Statistik I","ects":5.0}""");
            // The key answer is plain text, not a JSON string, and comes back unchanged as
            // "zak-41".
            await standIn.Answer("GET", "/api/dozent/GetZoomAccessKey/41", "zak-41");
            await standIn.Answer("POST", "/api/zoom/getRecordings", null, 500);

            // A bare DateTime is posted as the whole JSON body; with no time part and no Kind it
            // serializes as "2026-05-01T00:00:00".
            var (_, termine) = await client.GetDozentTermineAsync(new DateTime(2026, 5, 1));
            var (_, modul) = await client.GetDozentModulAsync(modulId);
            var (_, key) = await client.GetZoomAccessKey(41);
            var (zoom, aufnahmen) = await client.GetZoomRecordingsAsync(new ZoomRecordingRequestViewModel { ZoomUserId = "u-9", Von = new DateTime(2026, 5, 4), Bis = new DateTime(2026, 5, 5) });

            var sent = await standIn.GetRequestsAsync();
            Assert.Equal("2026-05-01T00:00:00", sent[0].Is("POST", "/api/dozent/getTermine").Json().GetString());
            // The module id is posted as a bare JSON string and read back with GetGuid.
            Assert.Equal(modulId, sent[1].Is("POST", "/api/dozent/getModul").Json().GetGuid());
            sent[2].Is("GET", "/api/dozent/GetZoomAccessKey/41");
            Assert.Equal("u-9", sent[3].Is("POST", "/api/zoom/getRecordings").Json().GetProperty("ZoomUserId").GetString());
            var termin = Assert.Single(termine!);
            Assert.Equal((41, "Statistik", 20, new DateTime(2026, 5, 4, 9, 0, 0)), (termin.SeminarEinheitId, termin.Modul, termin.MaxTN, termin.DatumVon));
            Assert.Equal((modulId, "Statistik I", 5.0), (modul!.ModulId, modul.Titel, modul.ECTS));
            Assert.Equal("zak-41", key);
            // A 500 from the recordings endpoint yields that status and a null list.
            Assert.Equal(HttpStatusCode.InternalServerError, zoom.StatusCode);
            Assert.Null(aufnahmen);
        }

        [Fact]
        public async Task J107_Dozent_invitations_listed_accepted_with_reservation_and_declined()
        {
            var client = await Dozent();
            await standIn.Answer("GET", "/api/dozenten/GetSeminarEinladungen", """[{"seminarDozEinladungId":5,"semEinheitId":41,"titel":"Statistik","einladungTyp":1}]""");
            // Accepting with reservation posts the remark object to a path carrying the invitation
            // id.
            await standIn.Answer("POST", "/api/dozenten/AcceptSeminarEinladungMitVorbehalt/5", null, 204);
            // Declining is a GET with the id in the path; the 409 is passed back in the response
            // rather than raised.
            await standIn.Answer("GET", "/api/dozenten/DeclineSeminarEinladung/6", null, 409);

            var (_, einladungen) = await client.GetDozentSeminarEinladungenAsync();
            var vorbehalt = await client.AcceptDozentSeminarEinladungMitVorbehaltAsync(5, new DozentSeminarEinladungAntwortViewModel { Bemerkung = "nur vormittags" });
            var absage = await client.DeclineSeminarEinladungAsync(6);

            var sent = await standIn.GetRequestsAsync();
            sent[0].Is("GET", "/api/dozenten/GetSeminarEinladungen");
            Assert.Equal("nur vormittags", sent[1].Is("POST", "/api/dozenten/AcceptSeminarEinladungMitVorbehalt/5").Json().GetProperty("Bemerkung").GetString());
            sent[2].Is("GET", "/api/dozenten/DeclineSeminarEinladung/6");
            var einladung = Assert.Single(einladungen!);
            Assert.Equal((5, 41, "Statistik", 1), (einladung.SeminarDozEinladungId, einladung.SemEinheitId, einladung.Titel, einladung.EinladungTyp));
            Assert.Equal(HttpStatusCode.NoContent, vorbehalt.StatusCode);
            Assert.Equal(HttpStatusCode.Conflict, absage.StatusCode);
        }

        [Fact]
        public async Task J108_Dozent_participants_list_update_and_attendance_report()
        {
            var client = await Dozent();
            await standIn.Answer("POST", "/api/dozent/GetDozentSeminarteilnehmer", """{"seminarEinheitId":41,"teilnehmer":[{"studid":1001,"nachname":"Kurz"}]}""");
            await standIn.Answer("POST", "/api/dozent/updateteilnehmerliste/3", null, 200);
            // Two answers on the same route differ only by id, so 41 returns the PDF and 42
            // returns 404 with no body.
            await standIn.Answer("GET", "/api/reports/GetReportTeilnahmeuebersichtAsPDF/41", StandInCalls.B64("%PDF-41"));
            await standIn.Answer("GET", "/api/reports/GetReportTeilnahmeuebersichtAsPDF/42", null, 404);

            var (_, einheit) = await client.GetDozentSeminarteilnehmer(41);
            // The list is posted as a JSON array to a path carrying 3, while the unit id for the
            // participant query travels as a bare JSON number.
            var update = await client.UpdateTeilnehmerlisteAsync(3, [new TeilnehmerListeViewModel { Studid = 1001, Bestanden = true }]);
            var (_, pdf) = await client.GetReportTeilnahmeuebersicht(41);
            var (fehlt, keinPdf) = await client.GetReportTeilnahmeuebersicht(42);

            var sent = await standIn.GetRequestsAsync();
            Assert.Equal(41, sent[0].Is("POST", "/api/dozent/GetDozentSeminarteilnehmer").Json().GetInt32());
            var tn = Assert.Single(sent[1].Is("POST", "/api/dozent/updateteilnehmerliste/3").Json().EnumerateArray());
            Assert.Equal(1001, tn.GetProperty("Studid").GetInt32());
            Assert.True(tn.GetProperty("Bestanden").GetBoolean());
            Assert.Equal(1001, Assert.Single(einheit!.Teilnehmer).Studid);
            Assert.Equal(HttpStatusCode.OK, update.StatusCode);
            // The bytes decoded from the Base64 answer equal the ASCII text fed to B64.
            Assert.Equal("%PDF-41", System.Text.Encoding.ASCII.GetString(pdf!));
            Assert.Equal(HttpStatusCode.NotFound, fehlt.StatusCode);
            Assert.Null(keinPdf);
        }

        [Fact]
        public async Task J109_Dozent_scripts_and_documents()
        {
            var client = await Dozent();
            await standIn.Answer("POST", "/api/dozent/addSeminarEinheitSkript/41", null, 200);
            await standIn.Answer("POST", "/api/dozent/GetDozentSeminarSkripte", """[{"skriptId":8,"titel":"Folien","fileName":"folien.pdf"}]""");
            // The document key is a string path segment, sent verbatim.
            await standIn.Answer("GET", "/api/dozent/GetLehreinheitDokumentDetails/DV-7", """{"druckvorstufe":"DV-7","dateiname":"lh7.pdf","dateiVorhanden":true}""");
            // A 400 without body gives back the status and a null document.
            await standIn.Answer("POST", "/api/dozent/AddModulDozentDokument", null, 400);

            var add = await client.AddSeminareinheitSkriptAsync(41, new SeminarSkripteViewModel { Titel = "Folien", FileName = "folien.pdf" });
            var (_, skripte) = await client.GetSkripte(41);
            var (_, dokument) = await client.GetDokumentDetailsAsync("DV-7");
            var (abgelehnt, keinDok) = await client.AddModulDozentDokument(new ModulDozentDokumenteViewModel { SeminarDozId = 3 });

            var sent = await standIn.GetRequestsAsync();
            Assert.Equal("Folien", sent[0].Is("POST", "/api/dozent/addSeminarEinheitSkript/41").Json().GetProperty("Titel").GetString());
            // The unit id for the scripts query is posted as a bare number, not placed in the
            // path.
            Assert.Equal(41, sent[1].Is("POST", "/api/dozent/GetDozentSeminarSkripte").Json().GetInt32());
            sent[2].Is("GET", "/api/dozent/GetLehreinheitDokumentDetails/DV-7");
            Assert.Equal(3, sent[3].Is("POST", "/api/dozent/AddModulDozentDokument").Json().GetProperty("SeminarDozId").GetInt32());
            Assert.Equal(HttpStatusCode.OK, add.StatusCode);
            Assert.Equal((8, "Folien", "folien.pdf"), (Assert.Single(skripte!).SkriptId, skripte![0].Titel, skripte[0].FileName));
            Assert.Equal(("DV-7", "lh7.pdf", true), (dokument!.Druckvorstufe, dokument.Dateiname, dokument.DateiVorhanden));
            Assert.Equal(HttpStatusCode.BadRequest, abgelehnt.StatusCode);
            Assert.Null(keinDok);
        }

        [Fact]
        public async Task J110_Revision_login_archive_files_and_a_failed_delete()
        {
            var client = await Revision();
            await standIn.Answer("POST", "/api/revision/loginkorrektor", """{"id":12,"token":"k-12","vorname":"Kai","nachname":"Kern"}""");
            await standIn.Answer("POST", "/api/revision/getarchiviertekorrekturen", """[{"revisionId":77,"studid":1001,"kurskey":"BWL","vorname":"Ina","nachname":"Imhof","directoryId":4}]""");
            // fileSize is in bytes: 1572864 / 1048576 = 1.5, the FileSizeInMb asserted below.
            await standIn.Answer("GET", "/api/revision/GetManyDocuments/4", """[{"fileId":3,"fileName":"arbeit.pdf","fileSize":1572864,"directoryId":4}]""");
            // Deleting is a GET; the 500 turns into a false result.
            await standIn.Answer("GET", "/api/revision/deleteFile/3", null, 500);

            var (_, korrektor) = await client.LoginKorrektorAsync(new LoginViewModel { Username = "kai", Password = "pw" });
            var (_, archiv) = await client.GetArchivierteDokumenteAsync(new VonBisViewModel { Von = new DateTime(2026, 1, 1), Bis = new DateTime(2026, 6, 30) });
            var (_, dateien) = await client.GetManyDocuments(4);
            var (loeschen, geloescht) = await client.DeleteFile(3);

            var sent = await standIn.GetRequestsAsync();
            Assert.Equal("kai", sent[0].Is("POST", "/api/revision/loginkorrektor").Json().GetProperty("Username").GetString());
            var vonBis = sent[1].Is("POST", "/api/revision/getarchiviertekorrekturen").Json();
            // Von and Bis serialize without offset, e.g. "2026-01-01T00:00:00".
            Assert.Equal(("2026-01-01T00:00:00", "2026-06-30T00:00:00"), (vonBis.GetProperty("Von").GetString(), vonBis.GetProperty("Bis").GetString()));
            sent[2].Is("GET", "/api/revision/GetManyDocuments/4");
            sent[3].Is("GET", "/api/revision/deleteFile/3");
            Assert.Equal((12, "k-12"), (korrektor!.Id, korrektor.Token));
            // Autor is built from the answer fields as "Nachname, Vorname [studid-kurskey]", here
            // "Imhof, Ina [1001-BWL]".
            Assert.Equal("Imhof, Ina [1001-BWL]", Assert.Single(archiv!).Autor);
            Assert.Equal(("arbeit.pdf", 1.5f), (Assert.Single(dateien!).FileName, dateien![0].FileSizeInMb));
            Assert.Equal(HttpStatusCode.InternalServerError, loeschen.StatusCode);
            Assert.False(geloescht);
        }

        [Fact]
        public async Task J111_Revision_return_and_close_with_grade()
        {
            var client = await Revision();
            // The bool path segment is written as "True", the form bool.ToString gives; the answer
            // body "true" is parsed into the result.
            await standIn.Answer("GET", "/api/revision/returnrevision/77/True", "true");
            // The second argument of the close call lands in the path and the view model in the
            // body; a 200 with "false" yields false, so status and result are checked separately.
            await standIn.Answer("POST", "/api/revision/abschliessen/2", "false");

            var (_, zurueck) = await client.ReturnRevision(77, true);
            var (abschluss, abgeschlossen) = await client.RevisionAbschließen(new KorrektorDokumentViewModel { RevisionId = 77, Endnote = "2,0" }, 2);

            var sent = await standIn.GetRequestsAsync();
            sent[0].Is("GET", "/api/revision/returnrevision/77/True");
            var body = sent[1].Is("POST", "/api/revision/abschliessen/2").Json();
            Assert.Equal((77, "2,0"), (body.GetProperty("RevisionId").GetInt32(), body.GetProperty("Endnote").GetString()));
            Assert.True(zurueck);
            Assert.Equal(HttpStatusCode.OK, abschluss.StatusCode);
            Assert.False(abgeschlossen);
        }
    }
}
