/*
 * Fetches text entries from the texte endpoints in three ways: by one key in the path, by a
 * key-and-variant model sent as a POST body, or by a list of keys in the query string. All three
 * parse the reply as a list of A1TexteViewModel and return it with the response. The list is null
 * when the status is not successful.
 */
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.NSurvey;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Texte;
using System.Net.Http;
using System.Net.Http.Json;

namespace lorvirex.AcademyOne.DomainLayer.Core.HttpClients.A1WebApi
{
    public class TexteHttpClient
    {
        private readonly HttpClient http;
        public TexteHttpClient(HttpClient httpClient)
        {
            http = httpClient;
        }

        /// <summary>
        /// Gibt einen Text anhand des übergebenen TextKeys zurück
        /// </summary>
        /// <param name="textKey">bis zu 3 Ebenen, getrennt durch Punkt</param>
        /// <returns></returns>
        public async Task<(HttpResponseMessage, List<A1TexteViewModel>?)> GetTexteAsync(string textKey)
        {
            // The key is put into the path as given, so a dotted key such as 'a.b.c' requests
            // api/texte/a.b.c.
            var result = await http.GetAsync($"api/texte/{textKey}");
            if (result.IsSuccessStatusCode)
            {
                var stringResponse = await result.Content.ReadFromJsonAsync<List<A1TexteViewModel>>();

                return (result, stringResponse);
            }
            else
                return (result, null);
        }



        /// <summary>
        /// Gibt einen Text anhand der übergebenen Keys und der optionalen Variante zurück.
        /// </summary>
        /// <param name="textKey">HAuptKategorie, Unterkategorie, Key, StudgangKA, Variante</param>
        /// <returns></returns>
        public async Task<(HttpResponseMessage, List<A1TexteViewModel>?)> GetA1TexteAsync(TextKeyVarianteModel textKey)
        {
            // The key model travels as the JSON body of a POST rather than in the URL.
            var result = await http.PostAsJsonAsync("api/texte/geta1texte", textKey);

            if (result.IsSuccessStatusCode)
            {
                var returnResult = await result.Content.ReadFromJsonAsync<List<A1TexteViewModel>>();

                return (result, returnResult);
            }

            return (result, null);
        }


        public async Task<(HttpResponseMessage, List<A1TexteViewModel>?)> GetTexteFromTextKeyListAsync(List<string> a1TexteKeys)
        {
            // Each key becomes a repeated textkey parameter without URL encoding. ['a','b'] gives
            // 'textkey=a&textkey=b', and an empty list leaves nothing after the '?'. A null list
            // throws from Select before any request is sent.
            var textkeyguidlist = string.Join("&", a1TexteKeys.Select(tk => "textkey=" + tk));

            var result = await http.GetAsync($"api/texte/gettexte?{textkeyguidlist}");
            if (result.IsSuccessStatusCode)
            {
                var returnResult = await result.Content.ReadFromJsonAsync<List<A1TexteViewModel>>();

                return (result, returnResult);
            }

            return (result, null);
        }


    }
}
