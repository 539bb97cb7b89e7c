/*
 * Sends requests to the library endpoints through an injected HttpClient. Each method POSTs its
 * argument as a JSON body and parses the JSON reply into view models only when the status is
 * successful. It returns the raw response together with the parsed value, so callers can still
 * check the status code. The paths begin with a slash, so they resolve against the host root of
 * the client's BaseAddress, and any path part of that address is dropped.
 */
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.NSurvey;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Teilnehmer;
using System.Net.Http;
using System.Net.Http.Json;

namespace lorvirex.AcademyOne.DomainLayer.Core.HttpClients.A1LibraryApi
{
    public class LibraryHttpClient
    {
        private readonly HttpClient http;
        public LibraryHttpClient(HttpClient httpClient)
        {
            http = httpClient;
        }

        /// <summary>
        /// holt anhand der übergebenen LibraryID (int) alle dazugehörigen Daten aus der Datenbank und zurück geben LibraryViewmodel
        /// return Value als Tuple (Http, LibraryViewModel)
        /// </summary>
        /// <param name="libraryId">Id der Library, die abgerufen werden soll</param>
        /// <returns></returns>
        public async Task<(HttpResponseMessage, LibraryViewModel?)> GetLibrary(int libraryId)
        {
            string baseUrl = $"/api/library/getlibrary";
            // The id is sent as a bare JSON number in the body, not as a query or route value.
            var result = await http.PostAsJsonAsync(baseUrl, libraryId);

            if (result.IsSuccessStatusCode)
            {
                // A 204 counts as success but has no body, and ReadFromJsonAsync cannot parse an
                // empty body. An empty view model is returned instead, so callers get an empty
                // object for 204 and null only for a failure status.
                if (result.StatusCode == System.Net.HttpStatusCode.NoContent)
                {
                    var lvm = new LibraryViewModel();
                    return (result, lvm);
                }
                else
                {
                    var returnResult = await result.Content.ReadFromJsonAsync<LibraryViewModel>();
                    return (result, returnResult);
                }
            }

            return (result, null);
        }

        public async Task<(HttpResponseMessage, List<LibraryViewModel>?)> GetLibraries(HashSet<int> libraryIds)
        {
            string baseUrl = $"/api/library/getlibraries";
            // The set is serialized as a JSON array, so duplicate ids are already gone before the
            // request is sent.
            var response = await http.PostAsJsonAsync(baseUrl, libraryIds);

            if (response.IsSuccessStatusCode)
            {
                var returnResult = await response.Content.ReadFromJsonAsync<List<LibraryViewModel>>();

                return (response, returnResult);
            }

            return (response, null);
        }

        public async Task<(HttpResponseMessage, List<PruefungViewModel>?)> GetTeilnehmerPruefungen(BaseTeilnehmer baseTeilnehmer)
        {
            string baseUrl = $"/api/library/GetTeilnehmerPruefungen";
            // The whole participant object is the request body. The exams come back as a list, or
            // null on a failure status.
            var result = await http.PostAsJsonAsync(baseUrl, baseTeilnehmer);

            if (result.IsSuccessStatusCode)
            {
                var returnResult = await result.Content.ReadFromJsonAsync<List<PruefungViewModel>>();
                return (result, returnResult);
            }

            return (result, null);
        }
    }
}
