/*
 * Sends requests to the landaza part of the web API through an injected HttpClient. The paths have
 * no leading slash, so they are appended to the path of the BaseAddress. Fixed lists such as
 * Anreden and Zahlformen are plain GETs, while filtered searches and registrations POST a view
 * model as JSON. No method calls EnsureSuccessStatusCode, so an error status comes back to the
 * caller instead of being thrown. WriteTeilnehmerEinschreibung hands back only the response and
 * never reads its body.
 */
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Azubis;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.NSurvey;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Landaza;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Zahlungen;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading.Tasks;

namespace lorvirex.AcademyOne.DomainLayer.Core.HttpClients.A1WebApi
{
    /// <summary>
    /// Typed client for the landaza endpoints. Read methods return the response plus the parsed
    /// body, and the body is null on any non-success status.
    /// </summary>
    public class LandazaHttpClient
    {
        private readonly HttpClient http;
        public LandazaHttpClient(HttpClient httpClient)
        {
            http = httpClient;
        }

        #region Vorgänge
        public async Task<(HttpResponseMessage, List<AnredeViewModel>?)> GetAnreden()
        {
            var result = await http.GetAsync("api/landaza/getAnreden");
            if (result.IsSuccessStatusCode)
            {
                // ReadFromJsonAsync returns null for a literal JSON null body, so a null list can
                // also come with a success status.
                var returnResult = await result.Content.ReadFromJsonAsync<List<AnredeViewModel>>();
                return (result, returnResult);
            }
            else
                return (result, null);
        }
        public async Task<(HttpResponseMessage, List<ZahlformViewModel>?)> GetZahlformen()
        {
            var result = await http.GetAsync("api/landaza/getZahlformen");
            if (result.IsSuccessStatusCode)
            {
                var returnResult = await result.Content.ReadFromJsonAsync<List<ZahlformViewModel>>();
                return (result, returnResult);
            }
            else
                return (result, null);
        }


        /// <summary>
        /// Gibt die buchbaren verpflichtenden Modulen/Veranstaltungen des übergebenen Studienablaufs zurück.
        /// </summary>
        /// <param name="studgangkey"></param>
        /// <returns></returns>
        public async Task<(HttpResponseMessage, List<StudiengangModulVeranstaltungViewModel>?)> GetBuchbareModuleMitVeranstaltungenFromStudiengang(string studgangkey)
        {
            // The key is appended unescaped as the last path segment. For example, key 'ABC'
            // requests api/landaza/getBuchbareModuleMitVeranstaltungenFromStudiengang/ABC.
            var result = await http.GetAsync($"api/landaza/getBuchbareModuleMitVeranstaltungenFromStudiengang/" + studgangkey);
            if (result.IsSuccessStatusCode)
            {
                var returnResult = await result.Content.ReadFromJsonAsync<List<StudiengangModulVeranstaltungViewModel>>();

                return (result, returnResult);
            }

            return (result, null);
        }

        public async Task<(HttpResponseMessage, TeilnehmerVeranstaltungAnmeldungViewModel?)> WriteModulAnmeldung(TeilnehmerVeranstaltungAnmeldungViewModel anmeldung)
        {
            // The returned value is the deserialized reply, not the object passed in, so it
            // reflects whatever the endpoint sent back.
            var result = await http.PostAsJsonAsync("api/landaza/writeModulAnmeldung/", anmeldung);
            if (result.IsSuccessStatusCode)
            {
                var returnResult = await result.Content.ReadFromJsonAsync<TeilnehmerVeranstaltungAnmeldungViewModel>();

                return (result, returnResult);
            }
            else
                return (result, null);
        }


        #endregion

        /// <summary>
        /// holt die Seminare des Trainees anhand der übermittelten Stammdaten
        /// aus den Seminardaten auf landaza und aus dem Onpremsystem (für werseninfo)
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        public async Task<(HttpResponseMessage, List<SeminarListViewModel>?)> GetRestplatzSeminare(LandazaFilterViewModel filter)
        {
            // The filter object goes in the POST body, and the trailing slash is sent as part of
            // the route.
            var result = await http.PostAsJsonAsync("api/landaza/getrestplatzseminare/", filter);

            if (result.IsSuccessStatusCode)
            {
                var returnResult = await result.Content.ReadFromJsonAsync<List<SeminarListViewModel>>();

                return (result, returnResult);
            }

            return (result, null);
        }
        public async Task<(HttpResponseMessage, List<ModulListViewModel>?)> GetRestplatzModule(LandazaFilterViewModel filter)
        {
            // Uses the same filter type as GetRestplatzSeminare but a different route and result
            // type.
            var result = await http.PostAsJsonAsync("api/landaza/getrestplatzmodule/", filter);

            if (result.IsSuccessStatusCode)
            {
                var returnResult = await result.Content.ReadFromJsonAsync<List<ModulListViewModel>>();

                return (result, returnResult);
            }

            return (result, null);
        }

        public async Task<(HttpResponseMessage, ModulDetailViewModel?)> GetModulDetails(Guid guid)
        {
            // The Guid is interpolated in its default format of 32 hex digits with hyphens.
            var result = await http.GetAsync($"api/landaza/getModulDetails/{guid}");

            if (result.IsSuccessStatusCode)
            {
                var returnResult = await result.Content.ReadFromJsonAsync<ModulDetailViewModel>();
                return (result, returnResult);
            }

            return (result, null);
        }


        /// <summary>
        /// Returns the raw response without checking the status or reading the body, so the caller
        /// must judge success from StatusCode.
        /// </summary>
        public async Task<HttpResponseMessage?> WriteTeilnehmerEinschreibung(LandazaKontingentAnmeldungViewModel anmeldung)
        {
            var result = await http.PostAsJsonAsync($"api/landaza/WriteTeilnehmerEinschreibung", anmeldung);
            return result;
        }
    }


}
