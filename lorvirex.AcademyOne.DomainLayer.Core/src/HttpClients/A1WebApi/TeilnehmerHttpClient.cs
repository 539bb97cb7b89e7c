/*
 * Wraps an injected HttpClient as a typed client for the participant endpoints under the relative
 * route "api/teilnehmer/...". Each method sends a GET, or a POST with a JSON-serialized argument.
 * It then returns a tuple of the raw HttpResponseMessage and the JSON body, which is read only
 * when the status code indicates success. On failure the second element is a default instead:
 * null, false or 0. The HttpClient is the only shared state, and its BaseAddress must be set by
 * whoever configures it, because every route here is relative.
 */
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Azure;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Teilnehmer;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Studienmaterial;
using lorvirex.AcademyOne.Models.Core.Settings;
using System.Net.Http.Json;

namespace lorvirex.AcademyOne.DomainLayer.Core.HttpClients.A1WebApi
{

    public partial class TeilnehmerHttpClient : ITeilnehmerHttpClient
    {
        /// <summary>
        /// Falls back to an empty string when either the client or its BaseAddress is null, so
        /// callers can log or compare it without a null check.
        /// </summary>
        public string BaseAddress => http?.BaseAddress?.ToString() ?? "";

        /// <summary>
        /// Holds the injected client for the lifetime of this object; this class does not dispose
        /// it.
        /// </summary>
        private readonly HttpClient http;

        public TeilnehmerHttpClient(HttpClient httpClient)
        {
            http = httpClient;
        }

        /// <summary>
        /// Callers get the response in every case, so a null body can be told apart as "request
        /// failed" (inspect the status) versus "server sent null".
        /// </summary>
        public async Task<(HttpResponseMessage, CampusTeilnehmerViewModel?)> GetCurrentTeilnehmerAsync(bool noCache = false)
        {
            // The bool is formatted into the path through its ToString, so the segment reads
            // "True" or "False", for example "api/teilnehmer/getcurrentteilnehmer/False".
            var response = await http.GetAsync($"api/teilnehmer/getcurrentteilnehmer/{noCache}");

            if (response.IsSuccessStatusCode)
            {
                var interessent = await response.Content.ReadFromJsonAsync<CampusTeilnehmerViewModel?>();

                return (response, interessent);
            }

            return (response, null);
        }


        public async Task<(HttpResponseMessage, CampusTeilnehmerViewModel?)> LoginTeilnehmerAsync(LoginViewModel loginRequest)
        {
            // Sends the login model as the JSON POST body; on success the body is parsed into the
            // participant view model, otherwise null is returned next to the failed response.
            var response = await http.PostAsJsonAsync("api/teilnehmer/login", loginRequest);

            if (response.IsSuccessStatusCode)
            {
                var interessent = await response.Content.ReadFromJsonAsync<CampusTeilnehmerViewModel?>();

                return (response, interessent);
            }

            return (response, null);
        }

        public async Task<HttpResponseMessage> InsertOnlineCampusActivity(string kurskey)
        {
            // The key is placed into the path as given, with no encoding step in this method. The
            // body is never read, so the caller receives the response untouched and decides what
            // to do with it.
            var response = await http.GetAsync($"api/teilnehmer/insertonlinecampusactivity/{kurskey}");

            return response;
        }

        public async Task<(HttpResponseMessage, A1SettingsCollection?)> GetA1SettingsAsync()
        {
            var response = await http.GetAsync($"api/teilnehmer/getsettings");

            if (response.IsSuccessStatusCode)
            {
                var settings = await response.Content.ReadFromJsonAsync<A1SettingsCollection?>();

                return (response, settings);
            }

            return (response, null);
        }

        public async Task<(HttpResponseMessage, bool)> InsertOrUpdatePushSettingsAsync(TeilnehmerPushItem teilnehmerPushItem)
        {
            var response = await http.PostAsJsonAsync("api/teilnehmer/UpdatePushSettings", teilnehmerPushItem);

            if (response.IsSuccessStatusCode)
            {
                // The body is expected to be a bare JSON boolean. Because a failed request also
                // yields false, a false result alone does not show whether the server refused or
                // the call failed.
                var res = await response.Content.ReadFromJsonAsync<bool>();

                return (response, res);
            }

            return (response, false);
        }

        public async Task<(HttpResponseMessage, List<TeilnehmerPushItem>?)> GetPushSettingsAsync()
        {
            var response = await http.GetAsync($"api/teilnehmer/PushSettings");

            if (response.IsSuccessStatusCode)
            {
                // A successful response yields the list as sent, which may be empty. Only a
                // non-success status produces null here.
                var res = await response.Content.ReadFromJsonAsync<List<TeilnehmerPushItem>?>();

                return (response, res);
            }

            return (response, null);
        }

        /// <summary>
        /// The request parameter is nullable and is posted as is; a null argument is serialized as
        /// the JSON literal null.
        /// </summary>
        public async Task<(HttpResponseMessage response, AzureOpenAIResponse azureOpenAIResponse)> GetOpenAIResponse(AzureOpenAIRequest? azureOpenAIRequest)
        {
            var response = await http.PostAsJsonAsync($"api/teilnehmer/getopenairesponse", azureOpenAIRequest);

            if (response.IsSuccessStatusCode)
            {
                var azureOpenAIResponse = await response.Content.ReadFromJsonAsync<AzureOpenAIResponse>();

                // On success the deserialized value is returned with its nullability suppressed,
                // and on failure a suppressed null is returned. Callers must check the response
                // status before using the second element.
                return (response, azureOpenAIResponse!);
            }

            return (response, null!);
        }

        public async Task<(HttpResponseMessage, CampusStartseiteInfosViewModel?)> GetTeilnehmerStartseiteInfosAsync(BaseTeilnehmer baseTeilnehmer)
        {
            var response = await http.PostAsJsonAsync($"api/teilnehmer/GetTeilnehmerStartseiteInfos", baseTeilnehmer);

            // Besides the status, the content object is checked for null before reading, so a
            // success without content yields null rather than a read attempt.
            if (response.IsSuccessStatusCode && response.Content is not null)
            {
                var infos = await response.Content.ReadFromJsonAsync<CampusStartseiteInfosViewModel?>();

                return (response, infos);
            }

            return (response, null);
        }

        public async Task<(HttpResponseMessage, NotificationViewModel?)> GetNotifications(BaseTeilnehmer baseTeilnehmer)
        {
            var response = await http.PostAsJsonAsync($"api/teilnehmer/GetNotifications", baseTeilnehmer);

            if (response.IsSuccessStatusCode)
            {
                // A 204 No Content counts as success but carries no JSON body, so parsing it would
                // fail. For that status the notifications are reported as null while the response
                // still shows success.
                var notifications = response.StatusCode != System.Net.HttpStatusCode.NoContent ? await response.Content.ReadFromJsonAsync<NotificationViewModel>() : null;

                return (response, notifications);
            }

            return (response, null);
        }

        public async Task<(HttpResponseMessage, StudienMaterialViewModel?)> GetStudienmaterialAsync(int idStudienmaterial)
        {
            // The integer id is sent as the whole JSON body, for example the value 42 is posted as
            // the text 42, not wrapped in an object.
            var response = await http.PostAsJsonAsync($"api/teilnehmer/GetStudienmaterial", idStudienmaterial);

            if (response.IsSuccessStatusCode)
            {
                var studienmaterial = await response.Content.ReadFromJsonAsync<StudienMaterialViewModel?>();

                return (response, studienmaterial);
            }

            return (response, null);
        }

        public async Task<(HttpResponseMessage, List<TeilnehmerStudienmaterialViewModel>?)> GetTeilnehmerStudienmaterialAsync(BaseTeilnehmer teilnehmer)
        {
            var response = await http.PostAsJsonAsync($"api/teilnehmer/GetTeilnehmerStudienmaterial", teilnehmer);

            if (response.IsSuccessStatusCode)
            {
                var materialien = await response.Content.ReadFromJsonAsync<List<TeilnehmerStudienmaterialViewModel>?>();

                return (response, materialien);
            }

            return (response, null);
        }

        public async Task<(HttpResponseMessage, int)> CountTeilnehmerStudienmaterialAsync(BaseTeilnehmer teilnehmer)
        {
            var response = await http.PostAsJsonAsync($"api/teilnehmer/CountTeilnehmerStudienmaterial", teilnehmer);

            if (response.IsSuccessStatusCode)
            {
                // The body is read as a bare JSON integer. On failure 0 is returned, which looks
                // the same as an empty result unless the response status is checked.
                var count = await response.Content.ReadFromJsonAsync<int>();

                return (response, count);
            }

            return (response, 0);
        }

        public async Task<(HttpResponseMessage, TeilnehmerStudienmaterialViewModel?)> GetTeilnehmerStudiumLHDetailsAsync(TeilnehmerStudienmaterialViewModel material)
        {
            // Posts a single material and returns the server's filled-in copy of it. The bulk
            // counterpart below takes a list in one request.
            var response = await http.PostAsJsonAsync($"api/teilnehmer/GetStudiumLHDetails", material);

            if (response.IsSuccessStatusCode)
            {
                var materialien = await response.Content.ReadFromJsonAsync<TeilnehmerStudienmaterialViewModel?>();

                return (response, materialien);
            }

            return (response, null);
        }

        public async Task<(HttpResponseMessage, List<TeilnehmerStudienmaterialViewModel>?)> GetTeilnehmerStudienmaterialDetailsAsync(List<TeilnehmerStudienmaterialViewModel> materialien)
        {
            // Sends the whole list in one POST to the bulk route; the returned list is whatever
            // the server sends back, with no matching against the input here.
            var response = await http.PostAsJsonAsync($"api/teilnehmer/GetStudiumLHDetailsBulk", materialien);

            if (response.IsSuccessStatusCode)
            {
                var pMaterialien = await response.Content.ReadFromJsonAsync<List<TeilnehmerStudienmaterialViewModel>?>();

                return (response, pMaterialien);
            }

            return (response, null);
        }

        public async Task<(HttpResponseMessage, StudienMaterialViewModel?)> GetTeilnehmerStudiumDokumentDetailsAsync(StudienMaterialViewModel teilnehmerStudienmaterial)
        {
            var response = await http.PostAsJsonAsync($"api/teilnehmer/GetStudiumDokumentDetails", teilnehmerStudienmaterial);

            if (response.IsSuccessStatusCode)
            {
                var doc = await response.Content.ReadFromJsonAsync<StudienMaterialViewModel?>();

                return (response, doc);
            }

            return (response, null);
        }

        public async Task<(HttpResponseMessage, List<TemplateStudiengangModulViewModel>?)> GetTeilnehmerBuchbareModuleAsync(BaseTeilnehmer baseTeilnehmer)
        {
            var response = await http.PostAsJsonAsync($"api/teilnehmer/GetTeilnehmerBuchbareModule", baseTeilnehmer);

            if (response.IsSuccessStatusCode)
            {
                var module = await response.Content.ReadFromJsonAsync<List<TemplateStudiengangModulViewModel>?>();

                return (response, module);
            }

            return (response, null);
        }

        public async Task<(HttpResponseMessage, ModulbuchungSettingsViewModel?)> GetStudiengangsettingsForBuchbareModuleAsync(BaseTeilnehmer teilnehmer)
        {
            var response = await http.PostAsJsonAsync($"api/teilnehmer/GetStudiengangsettingsForBuchbareModule", teilnehmer);

            if (response.IsSuccessStatusCode)
            {
                var settings = await response.Content.ReadFromJsonAsync<ModulbuchungSettingsViewModel?>();

                return (response, settings);
            }

            return (response, null);
        }

        /// <summary>
        /// This overload posts a booking view model to "AddBuchbaresTeilnehmerModul". The overload
        /// below posts a module template to a different route, "AddBuchbaresModul".
        /// </summary>
        public async Task<(HttpResponseMessage, bool)> AddTeilnehmerBuchbaresModulAsync(TeilnehmerModulbuchenViewModel modulbuchenViewModel)
        {
            var response = await http.PostAsJsonAsync($"api/teilnehmer/AddBuchbaresTeilnehmerModul", modulbuchenViewModel);

            if (response.IsSuccessStatusCode)
            {
                var syncResult = await response.Content.ReadFromJsonAsync<TeilnehmerSynchronizationResult>();
                // The body is parsed as a synchronization result. A null result maps to false, so
                // the bool reflects only the result's Success flag.
                return (response, syncResult?.Success ?? false);
            }

            return (response, false);
        }

        public async Task<(HttpResponseMessage, bool)> AddTeilnehmerBuchbaresModulAsync(TemplateStudiengangModulViewModel modul)
        {
            var response = await http.PostAsJsonAsync($"api/teilnehmer/AddBuchbaresModul", modul);

            if (response.IsSuccessStatusCode)
            {
                var syncResult = await response.Content.ReadFromJsonAsync<TeilnehmerSynchronizationResult>();
                // Unlike the overload above, the Success flag is read with a null-forgiving
                // operator, so a success response whose body is JSON null would throw here instead
                // of returning false.
                return (response, syncResult!.Success);
            }

            return (response, false);
        }

        public async Task<(HttpResponseMessage, bool)> RemoveTeilnehmerBuchbaresModulAsync(TeilnehmerModulBaseViewModel modul, string kurskey)
        {
            // The key is appended to the route by plain string concatenation. The module itself
            // travels as the JSON body of the POST.
            var response = await http.PostAsJsonAsync($"api/teilnehmer/DeleteBuchbaresModul/" + kurskey, modul);

            if (response.IsSuccessStatusCode)
            {
                var syncResult = await response.Content.ReadFromJsonAsync<TeilnehmerSynchronizationResult?>();
                // The result is read the same way as in the add overload directly above, with the
                // flag taken through a null-forgiving operator.
                return (response, syncResult!.Success);
            }

            return (response, false);
        }

        public async Task<(HttpResponseMessage, List<TeilnehmerModulBaseViewModel>?)> GetTeilnehmerModuleAsync(BaseTeilnehmer baseTeilnehmer)
        {
            var response = await http.PostAsJsonAsync($"api/teilnehmer/GetTeilnehmerModule", baseTeilnehmer);

            if (response.IsSuccessStatusCode)
            {
                // Returns the participant's current modules as listed by the server; null only
                // when the status is not a success.
                var module = await response.Content.ReadFromJsonAsync<List<TeilnehmerModulBaseViewModel>?>();

                return (response, module);
            }

            return (response, null);
        }
    }
}
