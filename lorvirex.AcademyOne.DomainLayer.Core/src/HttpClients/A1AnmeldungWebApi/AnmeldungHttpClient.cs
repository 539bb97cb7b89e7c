/*
 * Wraps the registration API through one injected HttpClient that uses relative paths. Its
 * requests go to three route groups: "api/anmeldung", "api/common" and "api/interessent". Every
 * method sends a single request and returns the response together with the decoded body on
 * success. On failure it returns a per-method default instead: null, false, 0 or -1. Only
 * GetKundenrabattAsync changes client state, by setting a bearer token in the default headers.
 * That token then stays on the client for every later call made through the same HttpClient.
 */
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Anmeldung;
using lorvirex.AcademyOne.Interessent.Model;
using System.Net;
using System.Net.Http.Headers;
using System.Net.Http.Json;

using StudiengangViewModel = lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Anmeldung.StudiengangViewModel;

namespace lorvirex.AcademyOne.DomainLayer.Core.HttpClients.A1AnmeldungWebApi
{
    public class AnmeldungHttpClient
    {
        private HttpClient http;
        public AnmeldungHttpClient(HttpClient httpClient)
        {
            http = httpClient;
        }

        public async Task<(HttpResponseMessage, List<StudiengangViewModel>)> GetStudiengaengeAsync()
        {
            HttpResponseMessage response = await http.GetAsync("api/anmeldung/getStudiengaenge");

            if (response.IsSuccessStatusCode)
            {
                var data = await response.Content.ReadFromJsonAsync<List<StudiengangViewModel>>();
                return (response, data);
            }

            return (response, null);
        }


        /// <summary>
        /// Posts the login data and, on success, receives a list of registrations; any non-success
        /// status, such as a rejected login, gives null.
        /// </summary>
        public async Task<(HttpResponseMessage, List<WeiterbildungAnmeldungViewModel>)> LoginAsync(LoginViewModel LoginDaten)
        {
            HttpResponseMessage response = await http.PostAsJsonAsync("api/anmeldung/Login", LoginDaten);

            if (response.IsSuccessStatusCode)
            {
                
                var data = await response.Content.ReadFromJsonAsync<List<WeiterbildungAnmeldungViewModel>>();
                return (response, data);
            }

            return (response, null);
        }


        /// <summary>
        /// Sends the code to be checked and returns the server's version of the same model, which
        /// carries the validation outcome.
        /// </summary>
        public async Task<(HttpResponseMessage, RabattViewModel)> GetRabattcodeValidationAsync(RabattViewModel rabatt)
        {
            HttpResponseMessage response = await http.PostAsJsonAsync("api/anmeldung/CheckRabattCode", rabatt);

            if (response.IsSuccessStatusCode)
            {
                var data = await response.Content.ReadFromJsonAsync<RabattViewModel>();
                return (response, data);
            }

            return (response, null);
        }



        public async Task<(HttpResponseMessage, double)> GetKundenrabattAsync(string studgangkey, string token)
        {
            // This sets DefaultRequestHeaders rather than a header on this one request, so the
            // token persists for later requests on this client. Calling again with a different
            // token replaces it.
            http.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);
            HttpResponseMessage response = await http.GetAsync($"api/anmeldung/GetKundenRabatt/{studgangkey}");

            if (response.IsSuccessStatusCode)
            {
                var data = await response.Content.ReadFromJsonAsync<double>();
                return (response, data);
            }

            // A failure returns 0, which looks the same as a real discount of zero.
            return (response, 0);
        }



        public async Task<(HttpResponseMessage, int)> WriteAnmeldungAsync(WeiterbildungAnmeldungViewModel AnmeldungWeiterbildung)
        {
            HttpResponseMessage response = await http.PostAsJsonAsync("api/anmeldung/WriteAnmeldung", AnmeldungWeiterbildung);

            if (response.IsSuccessStatusCode)
            {
                var data = await response.Content.ReadFromJsonAsync<int>();
                return (response, data);
            }

            // -1 marks failure, which keeps it apart from any id the server returns on success.
            return (response, -1);
        }


        public async Task<(HttpResponseMessage, string)> GetOrtByPlz(string PLZ)
        {
            HttpResponseMessage response = await http.GetAsync($"api/common/GetOrtByPlz/{PLZ}");

            if (response.IsSuccessStatusCode)
            {
                // The body is taken as raw text with no JSON decoding, so the returned string is
                // exactly what the server sent.
                var data = await response.Content.ReadAsStringAsync();
                return (response, data);
            }

            return (response, null);
        }


        public async Task<(HttpResponseMessage, List<LandViewModel>)> GetLaender()
        {
            HttpResponseMessage response = await http.GetAsync("api/common/GetLaender");

            if (response.IsSuccessStatusCode)
            {
                var data = await response.Content.ReadFromJsonAsync<List<LandViewModel>>();
                return (response, data);
            }

            return (response, null);
        }



        /// <summary>
        /// Deserializes straight into the Werbeart model type rather than a view model.
        /// </summary>
        public async Task<(HttpResponseMessage, List<Werbeart>)> GetWerbearten()
        {
            HttpResponseMessage response = await http.GetAsync("api/interessent/getWerbearten");

            if (response.IsSuccessStatusCode)
            {
                var data = await response.Content.ReadFromJsonAsync<List<Werbeart>>();
                return (response, data);
            }

            return (response, null);
        }








        public async Task<(HttpResponseMessage, bool)> CheckIBAN(string iban)
        {
            // "DE" is prepended to the input, so callers pass the IBAN without its country prefix.
            // For example, "123" requests "api/anmeldung/CheckIBAN/DE123".
            HttpResponseMessage response = await http.GetAsync($"api/anmeldung/CheckIBAN/DE{iban}");

            if (response.IsSuccessStatusCode)
            {
                var data = await response.Content.ReadFromJsonAsync<bool>();
                return (response, data);
            }

            return (response, false);
        }
    }
}
