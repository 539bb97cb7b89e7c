/*
 * Sends requests to a web API over an injected HttpClient whose BaseAddress callers can read or
 * replace, and returns the HttpResponseMessage together with a decoded payload. Most methods build
 * a relative route, often with ids as path segments, then send a GET or a JSON POST. On a success
 * status they read the body as JSON, and PDFs arrive as a JSON string that System.Text.Json
 * decodes from base64 into byte[]. On a failing status the payload is null, false or an empty
 * string. Responses are not disposed here, so the caller owns them, and transport errors from the
 * HttpClient calls are not caught.
 */
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.DMS;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Klausurgenerierung;
using System.Net;
using System.Net.Http;
using System.Net.Http.Json;
using static System.Net.Mime.MediaTypeNames;

namespace lorvirex.AcademyOne.DomainLayer.Core.HttpClients.A1DMSWebApi
{
    public class DMSHttpClient
    {
        /// <summary>
        /// This instance comes from the caller, so a BaseAddress written through this class applies
        /// to every other holder of the same HttpClient.
        /// </summary>
        private readonly HttpClient http;

        public DMSHttpClient(HttpClient httpClient)
        {
            http = httpClient;
        }

        /// <summary>
        /// Routes below have no leading slash, so they are appended to the base address path, which
        /// must end in a slash for its last segment to be kept. HttpClient refuses a new
        /// BaseAddress once it has sent a request, so set this before the first call.
        /// </summary>
        public Uri BaseAddress
        {
            get
            {
                return http.BaseAddress;
            }
            set
            {
                http.BaseAddress = value;
            }
        }

        public async Task<(HttpResponseMessage Response, string BenutzerName)> CheckCredentials(string benutzername, string passwort)
        {
            // The anonymous object serializes to a body with userName and password properties.
            var request = await http.PostAsJsonAsync("api/verwaltung/checkcredential", new { userName = benutzername, password = passwort });
            if (request.IsSuccessStatusCode)
            {
                // On success the whole body is returned as raw, unparsed text.
                var responseString = await request.Content.ReadAsStringAsync();
                return (request, responseString);
            }
            // A failed check gives an empty string, not null.
            return (request, string.Empty);
        }

        public async Task<(HttpResponseMessage Response, byte[])> GetAusbildungsnachweisAsPdf(int nachweisId)
        {
            var request = await http.GetAsync($"api/DMSController/GetAusbildungsnachweisPDF/{nachweisId}");
            if (request.IsSuccessStatusCode)
            {
                // ReadFromJsonAsync<byte[]> expects the body to be a JSON string holding base64,
                // which System.Text.Json turns back into the PDF bytes.
                var nachweisPdf = await request.Content.ReadFromJsonAsync<byte[]>();
                return (request, nachweisPdf);
            }
            return (request, null);
        }

        public async Task<(HttpResponseMessage Response, byte[])> GetTeilnehmerModulLernzielDokumentAsPdf(int studid, string kurskey, int modullzdetailid)
        {
            // The detail id travels in the route, while the student id and course key go in the
            // TeilnehmerKey body.
            var request = await http.PostAsJsonAsync($"api/DMSController/GetTeilnehmerModulLernzielDokumentAsPDF/{modullzdetailid}", new TeilnehmerKey { Studid = studid, KursKey = kurskey });
            if (request.IsSuccessStatusCode)
            {
                var nachweisPdf = await request.Content.ReadFromJsonAsync<byte[]>();
                return (request, nachweisPdf);
            }
            return (request, null);
        }

        public async Task<(HttpResponseMessage Response, byte[])> GetTeilnehmerModulLernzielVersuchDokumentAsPDF(int studid, string kurskey, int versuchId)
        {
            // This call sends the same body as the Modul-Lernziel variant, and only the route and
            // the id in it differ.
            var request = await http.PostAsJsonAsync($"api/DMSController/GetTeilnehmerModulLernzielVersuchDokumentAsPDF/{versuchId}", new TeilnehmerKey { Studid = studid, KursKey = kurskey });
            if (request.IsSuccessStatusCode)
            {
                var nachweisPdf = await request.Content.ReadFromJsonAsync<byte[]>();
                return (request, nachweisPdf);
            }
            return (request, null);
        }

        public async Task<(HttpResponseMessage Response, bool)> AusbildungsnachweisAnnehmen(int nachweisId)
        {
            // Acceptance is judged from the status code alone, and the body is not read.
            var request = await http.GetAsync($"api/DMSController/AusbildungsnachweisAnnehmen/{nachweisId}");
            if (request.IsSuccessStatusCode)
            {
                return (request, true);
            }

            return (request, false);
        }

        public async Task<(HttpResponseMessage Response, bool)> AusbildungsnachweisAblehnen(AusbildungsnachweisAblehnenViewModel ausbildungsNachweis)
        {
            var response = await http.PostAsJsonAsync($"api/DMSController/AusbildungsnachweisAblehnen", ausbildungsNachweis);
            if (response.IsSuccessStatusCode)
            {
                // Unlike the accept call, the result is the boolean in the response body, so a
                // success status can still come with false.
                var ablehnenResponse = await response.Content.ReadFromJsonAsync<bool>();
                return (response, ablehnenResponse);
            }

            return (response, false);
        }

        public async Task<HttpResponseMessage> CreateVertraege(TeilnehmerAnmeldungResultViewModel anmeldung)
        {
            // The response is returned as it is, with no status check or body read.
            var response = await http.PostAsJsonAsync("api/DMSController/CreateAusbildungsVertrag", anmeldung);
            return response;
        }

        public async Task<(HttpResponseMessage Response, byte[])> GetPraxisberichtAsPdf(Guid nachweisId)
        {
            var request = await http.GetAsync($"api/DMSController/GetPraxisberichtPDF/{nachweisId}");
            // IsSuccessStatusCode also holds for 204. Reading JSON from an empty body throws, so
            // NoContent is handled like a missing document and yields null.
            if (request.IsSuccessStatusCode && request.StatusCode != System.Net.HttpStatusCode.NoContent)
            {
                var nachweisPdf = await request.Content.ReadFromJsonAsync<byte[]>();
                return (request, nachweisPdf);
            }
            return (request, null);
        }

        public async Task<(HttpResponseMessage Response, bool)> PraxisberichtAnnehmen(Guid nachweisId)
        {
            // As with AusbildungsnachweisAnnehmen, only the status code decides, and the Guid is
            // placed in the route.
            var request = await http.GetAsync($"api/DMSController/PraxisberichtAnnehmen/{nachweisId}");
            if (request.IsSuccessStatusCode)
            {
                return (request, true);
            }

            return (request, false);
        }

        public async Task<(HttpResponseMessage Response, bool)> PraxisberichtAblehnen(PraxisberichtViewModel praxisbericht)
        {
            var response = await http.PostAsJsonAsync($"api/DMSController/PraxisberichtAblehnen", praxisbericht);
            if (response.IsSuccessStatusCode)
            {
                // This mirrors AusbildungsnachweisAblehnen: the answer is the boolean in the body,
                // and any failing status gives false.
                var ablehnenResponse = await response.Content.ReadFromJsonAsync<bool>();
                return (response, ablehnenResponse);
            }

            return (response, false);
        }

        public async Task<(HttpResponseMessage Response, byte[])> GetTeilnahmebescheininung(int studid, string kurskey, int adressId, bool showLeistungen = false)
        {
            // Dictionary keys are sent verbatim as layout parameters, and the address id stays a
            // JSON number.
            var layoutData = new Dictionary<string, object>
            {
                { "@aid", adressId }
            };

            // With showLeistungen true the request sends dmsid 53, otherwise 9. It uses
            // dokumentenTyp 0 and bTeilnehmer true against the participant document endpoint.
            var data = new
            {
                dmsid = showLeistungen == true ? 53 : 9,
                dokumentenTyp = 0,
                kursKey = kurskey,
                studid = studid,
                bTeilnehmer = true,
                layoutData = layoutData
            };

            var request = await http.PostAsJsonAsync("api/DMSController/GetTeilnehmerDokumentAsPDF", data);
            // A 204 yields null here, as in the Praxisbericht download.
            if (request.IsSuccessStatusCode && request.StatusCode != System.Net.HttpStatusCode.NoContent)
            {
                var nachweisPdf = await request.Content.ReadFromJsonAsync<byte[]>();
                return (request, nachweisPdf);
            }
            return (request, null);
        }

        public async Task<(HttpResponseMessage Response, byte[])> GetFinanzamtsbescheininung(int studid, string kurskey, int adressId, int Jahr)
        {
            var layoutData = new Dictionary<string, object>();
            layoutData.Add("@aid", adressId);
            // The year is added as a string, so it serializes as a JSON string while @aid remains
            // a number.
            layoutData.Add("@kalenderJahr", Jahr.ToString());

            // This uses the same endpoint and body shape as GetTeilnahmebescheininung, with dmsid
            // fixed at 11.
            var data = new
            {
                dmsid = 11,
                dokumentenTyp = 0,
                kursKey = kurskey,
                studid = studid,
                bTeilnehmer = true,
                layoutData = layoutData
            };

            var request = await http.PostAsJsonAsync("api/DMSController/GetTeilnehmerDokumentAsPDF", data);
            if (request.IsSuccessStatusCode && request.StatusCode != System.Net.HttpStatusCode.NoContent)
            {
                var nachweisPdf = await request.Content.ReadFromJsonAsync<byte[]>();
                return (request, nachweisPdf);
            }
            return (request, null);
        }

        public async Task<(HttpResponseMessage Response, byte[])> GetAbschlussDokumentForOC(int studid, string kurskey, int dokumentenTyp, int herkunftTyp, Dictionary<string, object> parameter)
        {
            // The caller's dokumentenTyp is sent as dmsid, while the dokumentenTyp field stays 0.
            // The parameter dictionary passes through unchanged as layoutData, and pdf is sent as
            // an empty string.
            var data = new
            {
                dmsid = dokumentenTyp,
                dokumentenTyp = 0,
                herkunftTyp = herkunftTyp,
                bTeilnehmer = false,
                studid = studid,
                kursKey = kurskey,
                layoutData = parameter,
                pdf = "",
            };

            var request = await http.PostAsJsonAsync("api/DMSController/GetAbschlussDokumentAsPDF", data);
            if (request.IsSuccessStatusCode && request.StatusCode != System.Net.HttpStatusCode.NoContent)
            {
                var nachweisPdf = await request.Content.ReadFromJsonAsync<byte[]>();
                return (request, nachweisPdf);
            }
            return (request, null);
        }

        public async Task<(HttpResponseMessage Response, byte[])> GetStudiengangDokumentAsPDF(string studgangkey, int dokumentenTyp, Dictionary<string, object> parameter)
        {
            // As in GetAbschlussDokumentForOC, dokumentenTyp is sent as dmsid, but the target is a
            // Studiengang chosen by key instead of a participant.
            var data = new
            {
                dmsid = dokumentenTyp,
                studgangkey = studgangkey,
                bTeilnehmer = false,
                layoutData = parameter
            };

            var request = await http.PostAsJsonAsync("api/DMSController/GetStudiengangDokumentAsPDF", data);
            if (request.IsSuccessStatusCode && request.StatusCode != System.Net.HttpStatusCode.NoContent)
            {
                var nachweisPdf = await request.Content.ReadFromJsonAsync<byte[]>();
                return (request, nachweisPdf);
            }
            return (request, null);
        }

        public async Task<(HttpResponseMessage Response, byte[])> GetPraxisberichtVorlage(Guid teilnehmermodulId)
        {
            var response = await http.GetAsync($"api/DMSController/GetPraxisberichtVorlageAsFile/{teilnehmermodulId}");
            if (response.IsSuccessStatusCode && response.StatusCode != System.Net.HttpStatusCode.NoContent)
            {
                // Unlike the other PDF calls, this body is read as a raw stream, not decoded from
                // base64 JSON.
                var streamContent = await response.Content.ReadAsStreamAsync();
                var doc = streamContent as MemoryStream;
                var pdfArray = doc?.ToArray();
                return (response, pdfArray);
            }

            return (response, null);
        }

        public async Task<(HttpResponseMessage Response, byte[])> GetKlausurVorschauAsPdf(Guid klausurId)
        {
            // KlausurManagerController routes share the same base address as the DMSController
            // ones, and only the path prefix differs.
            var request = await http.GetAsync($"api/KlausurManagerController/GetKlausurVorschauAsPdf/{klausurId}");
            if (request.IsSuccessStatusCode)
            {
                var nachweisPdf = await request.Content.ReadFromJsonAsync<byte[]>();
                return (request, nachweisPdf);
            }
            return (request, null);
        }

        public async Task<(HttpResponseMessage Response, byte[])> GetVorschauFromFragenAsPdf(HashSet<int> frageIds)
        {
            // The HashSet serializes as a JSON array, so each question id appears at most once in
            // the body.
            var request = await http.PostAsJsonAsync($"api/KlausurManagerController/GetVorschauFromFragenAsPdf", frageIds);
            if (request.IsSuccessStatusCode)
            {
                var nachweisPdf = await request.Content.ReadFromJsonAsync<byte[]>();
                return (request, nachweisPdf);
            }
            return (request, null);
        }

        public async Task<(HttpResponseMessage Response, byte[])> GetKlausurVorschauFromFragenAsPdf(Guid klausurId, List<FragenKatalogViewModel> fragen, bool vorschau)
        {
            // Booleans interpolate as True or False, so vorschau true gives a route ending in the
            // klausurId followed by /True, with the question list as the body.
            var request = await http.PostAsJsonAsync($"api/KlausurManagerController/GetKlausurVorschauFromFragenAsPDF/{klausurId}/{vorschau}", fragen);
            if (request.IsSuccessStatusCode)
            {
                var nachweisPdf = await request.Content.ReadFromJsonAsync<byte[]>();
                return (request, nachweisPdf);
            }
            return (request, null);
        }

        public async Task<(HttpResponseMessage Response, KlausurResultViewModel)> GetKlausurStruktur(StrukturDefinitionViewModel strukturDef)
        {
            var response = await http.PostAsJsonAsync($"api/KlausurManagerController/GetKlausurStruktur", strukturDef);

            // A null model also comes back when the body decodes to JSON null.
            if (response.IsSuccessStatusCode && response.Content != null)
            {
                var klausurStrukturList = await response.Content.ReadFromJsonAsync<KlausurResultViewModel>();
                return (response, klausurStrukturList);
            }

            return (response, null);
        }

        public async Task<(HttpResponseMessage Response, byte[])> GetKlausurVorschauFromFragen(Guid klausurId, List<FragenKatalogViewModel> aktuelleStruktur, bool isVorschau)
        {
            // The route matches GetKlausurVorschauFromFragenAsPdf except for the missing AsPdf
            // suffix, and the body is still decoded as base64 bytes.
            var request = await http.PostAsJsonAsync($"api/KlausurManagerController/GetKlausurVorschauFromFragen/{klausurId}/{isVorschau}", aktuelleStruktur);
            if (request.IsSuccessStatusCode)
            {
                var nachweisPdf = await request.Content.ReadFromJsonAsync<byte[]>();
                return (request, nachweisPdf);
            }
            return (request, null);
        }

        public async Task<(HttpResponseMessage Response, byte[])> GetKlausurMusterloesungFromFragenAsPdf(Guid klausurId, List<FragenKatalogViewModel> aktuelleStruktur, bool isVorschau, bool isMusterloesung)
        {
            // Both flags become route segments in order. For example, isVorschau true and
            // isMusterloesung false give a route ending in the klausurId followed by /True/False.
            var request = await http.PostAsJsonAsync($"api/KlausurManagerController/GetKlausurMusterloesungFromFragenAsPdf/{klausurId}/{isVorschau}/{isMusterloesung}", aktuelleStruktur);
            if (request.IsSuccessStatusCode)
            {
                var nachweisPdf = await request.Content.ReadFromJsonAsync<byte[]>();
                return (request, nachweisPdf);
            }
            return (request, null);
        }

        public async Task<(HttpResponseMessage Response, byte[])> GetKlausurDeckblatt()
        {
            // The route ends in a slash and carries no parameters.
            var request = await http.GetAsync($"api/KlausurManagerController/GetDeckblattForUpload/");
            if (request.IsSuccessStatusCode)
            {
                var deckblattPdf = await request.Content.ReadFromJsonAsync<byte[]>();
                return (request, deckblattPdf);
            }
            return (request, null);
        }

        public async Task<(HttpResponseMessage Response, byte[])> GetKlausur(Guid klausurId, int studentSeminarId)
        {
            // The Klausur id and studentSeminarId are both path segments, and the result is
            // decoded as base64 PDF bytes.
            var request = await http.GetAsync($"api/KlausurManagerController/GetKlausurForOE/{klausurId}/{studentSeminarId}");
            if (request.IsSuccessStatusCode)
            {
                var nachweisPdf = await request.Content.ReadFromJsonAsync<byte[]>();
                return (request, nachweisPdf);
            }
            return (request, null);
        }

        public async Task<(HttpResponseMessage Response, byte[])> GetAufgabenstellungStudiengangLeistung(int templLzId)
        {
            var request = await http.GetAsync($"api/DMSController/GetAufgabenstellungStudiengangLeistung/{templLzId}");
            if (request.IsSuccessStatusCode)
            {
                var nachweisPdf = await request.Content.ReadFromJsonAsync<byte[]>();
                return (request, nachweisPdf);
            }
            return (request, null);
        }

        public async Task<(HttpResponseMessage Response, byte[])> GetAufgabenstellungModulLeistung(int modulLzDetailId)
        {
            // Handling is the same as in GetAufgabenstellungStudiengangLeistung, but keyed by a
            // Modul detail id instead of a template id.
            var request = await http.GetAsync($"api/DMSController/GetAufgabenstellungModulLeistung/{modulLzDetailId}");
            if (request.IsSuccessStatusCode)
            {
                var nachweisPdf = await request.Content.ReadFromJsonAsync<byte[]>();
                return (request, nachweisPdf);
            }
            return (request, null);
        }

        public async Task<(HttpResponseMessage Response, string)> GetCalculateKlausurPunkte(ModulPruefungViewModel modulPruefung)
        {
            var request = await http.PostAsJsonAsync($"api/KlausurManagerController/GetCalculateKlausurPunkte", modulPruefung);
            if (request.IsSuccessStatusCode)
            {
                // The body is returned as raw text, not parsed. On failure the string is null,
                // unlike CheckCredentials, which gives an empty string.
                var responseString = await request.Content.ReadAsStringAsync();
                return (request, responseString);
            }
            return (request, null);
        }

        public async Task<(HttpResponseMessage Response, bool)> CreateKlausurFromVoter(int voterId)
        {
            var request = await http.GetAsync($"api/KlausurManagerController/CreateKlausurFromVoter/{voterId}");
            if (request.IsSuccessStatusCode)
            {
                // The boolean comes from the body, so a success status and false can arrive
                // together, and callers need to check both parts of the tuple.
                var klausurIsCreated = await request.Content.ReadFromJsonAsync<bool>();

                return (request, klausurIsCreated);
            }

            return (request, false);

        }
    }
}
