/*
 * Calls a remote API for "Aktionen" and info days through an injected HttpClient whose base
 * address is set outside this class, since every request uses a relative "api/..." path. Each
 * method sends one request and checks the status code. On success it deserializes the JSON body
 * into the expected type. On failure it skips the body and returns a default value. The raw
 * response is always returned alongside, so callers can inspect the status themselves.
 */
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Aktionen;
using System.Net.Http.Json;

namespace lorvirex.AcademyOne.DomainLayer.Core.HttpClients.A1AktionenWebApi
{
    public class AktionenHttpClient : IAktionenHttpClient
    {

        /// <summary>
        /// Shared client owned by whoever constructs this class; the class never disposes it.
        /// </summary>
        private readonly HttpClient http;

        public AktionenHttpClient(HttpClient httpClient)
        {
            http = httpClient;
        }

        public async Task<(HttpResponseMessage, AktionViewModel)> GetAktionenAsync(int idAktion)
        {
            HttpResponseMessage response = await http.GetAsync($"api/GetAktion/{idAktion}");

            if (response.IsSuccessStatusCode)
            {
                var data = await response.Content.ReadFromJsonAsync<AktionViewModel>();
                return (response, data);
            }
            // A failed status yields null, so callers must check the response before using the
            // data.
            return (response, null);
        }

        public async Task<(HttpResponseMessage, List<AktionTerminViewModel>)> GetAktionenOnlineCampusAsync(int fachbereich)
        {
            HttpResponseMessage response = await http.GetAsync($"api/GetAktionenOnlineCampus/{fachbereich}");

            if (response.IsSuccessStatusCode)
            {
                var data = await response.Content.ReadFromJsonAsync<List<AktionTerminViewModel>>();
                return (response, data);
            }
            return (response, null);
        }


        /// <summary>
        /// Posts the view model as a JSON body; a false result cannot by itself tell a server-side
        /// false apart from a failed request.
        /// </summary>
        public async Task<(HttpResponseMessage, bool)> WriteInfoTagAsync(InfoTagViewModel InfoTag)
        {
            HttpResponseMessage response = await http.PostAsJsonAsync("api/WriteInfoTag", InfoTag);

            if (response.IsSuccessStatusCode)
            {
                var data = await response.Content.ReadFromJsonAsync<bool>();
                return (response, data);
            }

            return (response, false);
        }
    }

    

}
