/*
 * Wraps an injected HttpClient so callers can reach the lecturer, Zoom and report endpoints of the
 * web API. Each method sends one GET or POST, usually with a JSON body, and always returns the
 * HttpResponseMessage itself. Methods that expect data check IsSuccessStatusCode and deserialize
 * the body only on success; otherwise they pair the response with null. The only shared state is
 * the client, so every relative path resolves against its BaseAddress. The responses are not
 * disposed here, so that job falls to the caller.
 */
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Dozenten;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Veranstaltung;
using lorvirex.AcademyOne.Models.Core.Settings;
using System.Net.Http.Json;

namespace lorvirex.AcademyOne.DomainLayer.Core.HttpClients.A1WebApi
{
    /// <summary>
    /// The DozentHttpClient class is a simple HttpClient that provides methods to consume the lecturer endpoints of the web API.
    /// It consumes endpoints from the api/dozent and api/dozenten routes, as well as the api/zoom and api/reports routes, relative to the base address of the injected HttpClient.
    /// </summary>
    public class DozentHttpClient : IDozentHttpClient
    {
        /// <summary>
        /// The only state in the class. Every method builds a relative path such as
        /// "api/dozent/getmodule", so the client needs a BaseAddress or each request fails.
        /// </summary>
        private readonly HttpClient http;

        /// <summary>
        /// Keeps the given client without checking it, so a null client first shows up as a
        /// NullReferenceException on the first request.
        /// </summary>
        public DozentHttpClient(HttpClient httpClient)
        {
            http = httpClient;
        }

        /// <summary>
        /// Passes through the underlying client's BaseAddress, which is null if none was set. The
        /// property name is spelled as it stands.
        /// </summary>
        public Uri BaseAdress => http.BaseAddress;

        public async Task<(HttpResponseMessage, A1SettingsCollection)> GetSettingsAsync()
        {
            // Network or timeout failures from GetAsync are not caught and reach the caller as
            // exceptions, not as a failed response.
            HttpResponseMessage response = await http.GetAsync("api/dozent/getsettings");

            if (response.IsSuccessStatusCode)
            {
                // ReadFromJsonAsync throws on a malformed body and returns null for a literal JSON
                // null. A null second item therefore does not always mean a non-success status, so
                // callers should read the response's status.
                A1SettingsCollection settings = await response.Content.ReadFromJsonAsync<A1SettingsCollection>();
                return (response, settings);
            }

            return (response, null);
        }

        public async Task<(HttpResponseMessage, DozentenViewModel)> LoginAsync(LoginViewModel model)
        {
            // Serializes the login model as the JSON request body. Any resulting lecturer data
            // comes only from the response body.
            HttpResponseMessage response = await http.PostAsJsonAsync(
                "api/dozenten/login",
                model
            );

            if (response.IsSuccessStatusCode)
            {
                var dozent = await response.Content.ReadFromJsonAsync<DozentenViewModel>();
                return (response, dozent);
            }

            return (response, null);
        }

        /// <summary>
        /// Asks the server for the current lecturer with no argument, so the result depends on
        /// whatever the HttpClient already carries with its requests.
        /// </summary>
        public async Task<(HttpResponseMessage, DozentenViewModel)> GetLoginAsync()
        {
            HttpResponseMessage response = await http.GetAsync("api/dozenten/getcurrentdozent");

            if (response.IsSuccessStatusCode)
            {
                var redUser = await response.Content.ReadFromJsonAsync<DozentenViewModel>();
                return (response, redUser);
            }

            return (response, null);
        }

        /// <summary>
        /// Follows the same pattern as GetLoginAsync and only the path differs. Both deserialize
        /// into DozentenViewModel.
        /// </summary>
        public async Task<(HttpResponseMessage, DozentenViewModel)> GetDozentProfilAsync()
        {
            HttpResponseMessage response = await http.GetAsync("api/dozenten/GetDozentProfil");
            if (response.IsSuccessStatusCode)
            {
                var redUser = await response.Content.ReadFromJsonAsync<DozentenViewModel>();
                return (response, redUser);
            }

            return (response, null);
        }

        public async Task<(HttpResponseMessage, List<DozentEvent>)> GetDozentTermineAsync(DateTime datumVon)
        {
            // The date is posted as a bare JSON string, not inside an object. System.Text.Json
            // writes a DateTime in ISO 8601 form, and its Kind decides whether an offset or "Z" is
            // added.
            HttpResponseMessage response = await http.PostAsJsonAsync(
                "api/dozent/getTermine", datumVon
            );

            if (response.IsSuccessStatusCode)
            {
                var dozentendaten = await response.Content.ReadFromJsonAsync<List<DozentEvent>>();
                return (response, dozentendaten);
            }

            return (response, null);
        }

        public async Task<(HttpResponseMessage, List<DozentModuleViewModel>)> GetDozentModuleAsync()
        {
            // On success this returns the deserialized list, which may be empty. Null means a
            // failed status or a literal JSON null body.
            HttpResponseMessage response = await http.GetAsync("api/dozent/getmodule");

            if (response.IsSuccessStatusCode)
            {
                var dozentendaten = await response.Content.ReadFromJsonAsync<List<DozentModuleViewModel>>();
                return (response, dozentendaten);
            }

            return (response, null);
        }

        public async Task<(HttpResponseMessage, SeminarEinheitViewModel)> GetDozentSeminareinheitAsync(int seminarEinheitId)
        {
            // The id is posted as a bare JSON number, so an id of 42 sends the body 42 with a JSON
            // content type.
            HttpResponseMessage response = await http.PostAsJsonAsync(
                "api/dozent/getSeminareinheit", seminarEinheitId
            );

            if (response.IsSuccessStatusCode)
            {
                var dozentendaten = await response.Content.ReadFromJsonAsync<SeminarEinheitViewModel>();
                return (response, dozentendaten);
            }

            return (response, null);
        }

        public async Task<(HttpResponseMessage, ModulViewModel)> GetDozentModulAsync(Guid modulId)
        {
            // A Guid serializes as a JSON string in the hyphenated form, for example
            // "00000000-0000-0000-0000-000000000000".
            HttpResponseMessage response = await http.PostAsJsonAsync(
                "api/dozent/getModul", modulId
            );

            if (response.IsSuccessStatusCode)
            {
                var dozentendaten = await response.Content.ReadFromJsonAsync<ModulViewModel>();
                return (response, dozentendaten);
            }

            return (response, null);
        }

        public async Task<(HttpResponseMessage, List<DozentSeminarEinladungViewModel>)> GetDozentSeminarEinladungenAsync()
        {
            // Unlike most methods, this one uses the api/dozenten prefix.
            HttpResponseMessage response = await http.GetAsync("api/dozenten/GetSeminarEinladungen");

            if (response.IsSuccessStatusCode)
            {
                var einladungen = await response.Content.ReadFromJsonAsync<List<DozentSeminarEinladungViewModel>>();
                return (response, einladungen);
            }

            return (response, null);
        }

        public async Task<HttpResponseMessage> UpdateTeilnehmerlisteAsync(int seminarFormId, List<TeilnehmerListeViewModel> teilnehmerToUpdate)
        {
            // The seminar form id goes into the route while the list becomes the body. An empty
            // list is still sent as [].
            HttpResponseMessage response = await http.PostAsJsonAsync($"api/dozent/updateteilnehmerliste/{seminarFormId}", teilnehmerToUpdate);
            return response;
        }

        public async Task<HttpResponseMessage> AddTeilnehmerToSeminarAsync(AddTeilnehmerViewModel teilnehmerToAdd)
        {
            // Only the raw response comes back, so callers must judge success from its status
            // code.
            HttpResponseMessage response = await http.PostAsJsonAsync($"api/dozent/addteilnehmertoseminar", teilnehmerToAdd);
            return response;
        }

        public async Task<(HttpResponseMessage, SeminarEinheitViewModel)> GetDozentSeminarteilnehmer(int seminarEinheitId)
        {
            // Posts the id as a bare number like GetDozentSeminareinheitAsync, but to a different
            // path. It deserializes into the same SeminarEinheitViewModel.
            HttpResponseMessage response = await http.PostAsJsonAsync(
                "api/dozent/GetDozentSeminarteilnehmer", seminarEinheitId
            );

            if (response.IsSuccessStatusCode)
            {
                var dozentendaten = await response.Content.ReadFromJsonAsync<SeminarEinheitViewModel>();
                return (response, dozentendaten);
            }

            return (response, null);
        }

        public async Task<HttpResponseMessage> AddSeminareinheitSkriptAsync(int seminarEinheitId, SeminarSkripteViewModel skript)
        {
            // The unit id goes in the route and the whole script model goes in the body.
            HttpResponseMessage response = await http.PostAsJsonAsync($"api/dozent/addSeminarEinheitSkript/{seminarEinheitId}", skript);
            return response;
        }

        public async Task<HttpResponseMessage> DeleteSeminareinheitSkriptAsync(SeminarSkripteViewModel skript)
        {
            // Deleting is a POST that carries the full script model, not an id in the route.
            HttpResponseMessage response = await http.PostAsJsonAsync($"api/dozent/deleteSeminarEinheitSkript", skript);
            return response;
        }

        public async Task<HttpResponseMessage> SaveEvaluationAsync(int seminarEinheitId, List<EvaluationViewModel> evaluationItems)
        {
            // The evaluation list is posted for the unit named in the route. The outcome is
            // reported only by the response status.
            HttpResponseMessage response = await http.PostAsJsonAsync($"api/dozent/SaveSeminarEinheitEvaluation/{seminarEinheitId}", evaluationItems);
            return response;
        }

        public async Task<(HttpResponseMessage, StudiumLhModulViewModel)> GetDokumentDetailsAsync(string druckVorstufe)
        {
            // The value is appended to the path as given, so "x" requests
            // api/dozent/GetLehreinheitDokumentDetails/x. A null value adds nothing and leaves the
            // path ending in a slash.
            HttpResponseMessage response = await http.GetAsync("api/dozent/GetLehreinheitDokumentDetails/" + druckVorstufe);

            if (response.IsSuccessStatusCode)
            {
                var dokument = await response.Content.ReadFromJsonAsync<StudiumLhModulViewModel>();
                return (response, dokument);
            }

            return (response, null);
        }

        public async Task<(HttpResponseMessage, StudiumLhModulViewModel)> GetDozentDokumentDetailsAsync(StudiumLhModulViewModel studiumLhModulView)
        {
            var path = "api/dozent/GetDozentDokumentDetails";
            // Posts the whole view model and, on success, returns a new instance read from the
            // response. The argument passed in is not updated.
            HttpResponseMessage response = await http.PostAsJsonAsync(path, studiumLhModulView);

            if (response.IsSuccessStatusCode)
            {
                var dokument = await response.Content.ReadFromJsonAsync<StudiumLhModulViewModel>();
                return (response, dokument);
            }

            return (response, null);
        }

        public async Task<(HttpResponseMessage, ModulDokumenteViewModel)> GetMaterialDetailsAsync(ModulDokumenteViewModel modulDokument)
        {
            var path = "api/dozent/GetMaterialDokumentDetails";
            // Uses the same send-and-replace pattern as GetDozentDokumentDetailsAsync, but for
            // module material documents.
            HttpResponseMessage response = await http.PostAsJsonAsync(path, modulDokument);

            if (response.IsSuccessStatusCode)
            {
                var dokument = await response.Content.ReadFromJsonAsync<ModulDokumenteViewModel>();
                return (response, dokument);
            }

            return (response, null);
        }

        public async Task<HttpResponseMessage> AcceptDozentSeminarEinladungAsync(int einladungId)
        {
            // Accepting an invitation is a GET with the invitation id in the route, with no body.
            HttpResponseMessage response = await http.GetAsync($"api/dozenten/AcceptSeminarEinladung/{einladungId}");
            return response;
        }

        public async Task<HttpResponseMessage> AcceptDozentSeminarEinladungMitVorbehaltAsync(int einladungId, DozentSeminarEinladungAntwortViewModel model)
        {
            // This variant posts the answer model along with the id, unlike the plain accept and
            // decline calls.
            HttpResponseMessage response = await http.PostAsJsonAsync($"api/dozenten/AcceptSeminarEinladungMitVorbehalt/{einladungId}", model);
            return response;
        }

        public async Task<HttpResponseMessage> DeclineSeminarEinladungAsync(int einladungId)
        {
            // Declining mirrors accepting: a GET on the api/dozenten route with only the id.
            HttpResponseMessage response = await http.GetAsync($"api/dozenten/DeclineSeminarEinladung/{einladungId}");
            return response;
        }

        public async Task<(HttpResponseMessage, List<ZoomRecordingFile>)> GetZoomRecordingsAsync(ZoomRecordingRequestViewModel zoomRequest)
        {
            // This call targets the api/zoom route, not api/dozent. The request view model is
            // posted as JSON.
            HttpResponseMessage response = await http.PostAsJsonAsync("api/zoom/getRecordings", zoomRequest);

            if (response.IsSuccessStatusCode)
            {
                var zoomRecordings = await response.Content.ReadFromJsonAsync<List<ZoomRecordingFile>>();
                return (response, zoomRecordings);
            }

            return (response, null);
        }

        public async Task<(HttpResponseMessage, SeminarSkripteViewModel)> GetSkriptDetail(SeminarSkripteViewModel skript)
        {
            // The server receives the script model and returns a separately deserialized copy.
            HttpResponseMessage response = await http.PostAsJsonAsync("api/dozent/GetDozentSkriptDetails", skript);

            if (response.IsSuccessStatusCode)
            {
                var dokument = await response.Content.ReadFromJsonAsync<SeminarSkripteViewModel>();
                return (response, dokument);
            }

            return (response, null);
        }

        public async Task<(HttpResponseMessage, List<SeminarSkripteViewModel>)> GetSkripte(int seminarEinheitId)
        {
            // The unit id is posted as a bare JSON number, as in GetDozentSeminareinheitAsync, and
            // the scripts come back as a list.
            HttpResponseMessage response = await http.PostAsJsonAsync("api/dozent/GetDozentSeminarSkripte", seminarEinheitId);

            if (response.IsSuccessStatusCode)
            {
                var skripte = await response.Content.ReadFromJsonAsync<List<SeminarSkripteViewModel>>();
                return (response, skripte);
            }

            return (response, null);
        }

        public async Task<(HttpResponseMessage, ModulDozentDokumenteViewModel)> AddModulDozentDokument(ModulDozentDokumenteViewModel dokument)
        {
            // On success this returns the document as the server sends it back, not the argument.
            // Callers should use the returned instance.
            HttpResponseMessage response = await http.PostAsJsonAsync("api/dozent/AddModulDozentDokument", dokument);

            if (response.IsSuccessStatusCode)
            {
                var dok = await response.Content.ReadFromJsonAsync<ModulDozentDokumenteViewModel>();

                return (response, dok);
            }

            return (response, null);
        }

        public async Task<HttpResponseMessage> DeleteModulDozentDokument(ModulDozentDokumenteViewModel dokument)
        {
            // Deletion posts the whole document model, and only the response status tells whether
            // it worked.
            HttpResponseMessage response = await http.PostAsJsonAsync("api/dozent/DeleteModulDozentDokument", dokument);

            return response;
        }

        public async Task<(HttpResponseMessage, ModulDozentDokumenteViewModel)> GetModulDozentDokumentDetails(ModulDozentDokumenteViewModel dokument)
        {
            HttpResponseMessage response = await http.PostAsJsonAsync("api/dozent/GetDozentModulDokumentDetails", dokument);

            if (response.IsSuccessStatusCode)
            {
                var dok = await response.Content.ReadFromJsonAsync<ModulDozentDokumenteViewModel>();
                return (response, dok);
            }

            return (response, null);
        }

        public async Task<(HttpResponseMessage, string)> GetZoomAccessKey(int seminarEinheitId)
        {
            // The id goes into the route of the api/dozent endpoint even though the data is
            // Zoom-related.
            HttpResponseMessage response = await http.GetAsync($"api/dozent/GetZoomAccessKey/{seminarEinheitId}");

            if (response.IsSuccessStatusCode)
            {
                // The body is returned exactly as sent with no JSON parsing. A JSON string literal
                // would keep its quotes, and an empty body gives an empty string, not null.
                string result = await response.Content.ReadAsStringAsync();
                return (response, result);
            }

            return (response, null);
        }

        public async Task<(HttpResponseMessage, byte[])> GetReportTeilnahmeuebersicht(int seminarEinheitId)
        {
            // This request goes to the api/reports route.
            HttpResponseMessage response = await http.GetAsync($"api/reports/GetReportTeilnahmeuebersichtAsPDF/{seminarEinheitId}");

            if (response.IsSuccessStatusCode)
            {
                // System.Text.Json reads byte[] from a Base64 JSON string. The server must
                // therefore send the PDF as a quoted Base64 value, because a raw PDF body makes
                // ReadFromJsonAsync throw a JsonException.
                var pdfData = await response.Content.ReadFromJsonAsync<byte[]>();
                return (response, pdfData);
            }

            return (response, null);
        }
    }
}
