/*
 * Calls a remote learning-content web API over HTTP and maps its JSON replies onto the item and
 * response classes below. Every request method of LernblitzManager follows the same path. It
 * builds a short-lived HttpClient on one static handler, sets the base address from repository
 * settings or an override, POSTs an anonymous object as JSON to a fixed relative path, and
 * deserializes the body only on a success status. Failures are reported through the returned tuple
 * rather than by exceptions, though building the Uri or sending the request can still throw.
 */
using lorvirex.AcademyOne.Models.Core.Repositories;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Lernblitz
{
    public class LernblitzManager
    {
        private readonly VerwaltungRepository verwaltungRepository;
        /// <summary>
        /// Static, so it is shared by every instance. Clients below pass false for disposeHandler,
        /// so disposing a client after each call leaves this handler and its pooled connections
        /// open for the next call.
        /// </summary>
        private static readonly HttpClientHandler sharedHandler = new HttpClientHandler();

        public LernblitzManager(VerwaltungRepository repository)
        {
            this.verwaltungRepository = repository;
        }

        /// <summary>
        /// The key list is sent under the JSON property lernblitzkeys. On failure the tuple holds a
        /// null object, a null response and a message joining the request description and the
        /// reason phrase.
        /// </summary>
        public async Task<(VideoBulkDetailsResponse, HttpResponseMessage, string)> GetLernblitzVideoItems(List<string> lernblitzkeys)
        {
            using HttpClient client = new HttpClient(sharedHandler, false);
            var baseUrl = this.verwaltungRepository.Settings.LernblitzBaseUrl;
            // Throws if the setting is null or not an absolute URI. The relative apiUrl is
            // resolved against it by standard Uri rules, so a base without a trailing slash loses
            // its last path segment.
            client.BaseAddress = new Uri(baseUrl);    //A1
            client.DefaultRequestHeaders.Accept.Clear();
            client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
            string apiUrl = "api/video/bulkdetails";
            HttpResponseMessage response = await client.PostAsJsonAsync(apiUrl, new { lernblitzkeys });
            if (response.IsSuccessStatusCode)
            {
                VideoBulkDetailsResponse responseObject = await response.Content.ReadAsAsync<VideoBulkDetailsResponse>();
                return (responseObject, response, string.Empty);
            }
            return (null, null, $"{response.RequestMessage}-{response.ReasonPhrase}");
        }

        /// <summary>
        /// Unlike the bulk variant, a failure returns the actual response alongside the message, so
        /// callers can read its status code.
        /// </summary>
        public async Task<(LernblitzVideoItem, HttpResponseMessage, string)> GetLernblitzVideoItem(string lernblitzkey, int studid = 0, string kursKey = "0")
        {
            using HttpClient client = new HttpClient(sharedHandler, false);
            var baseUrl = this.verwaltungRepository.Settings.LernblitzBaseUrl;
            client.BaseAddress = new Uri(baseUrl);
            client.DefaultRequestHeaders.Accept.Clear();
            client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
            string customerKey = this.verwaltungRepository.Settings.LernblitzCustomerKey;
            // With studid 42 and kursKey "K7" this gives "42-K7". The defaults give "0-0".
            var jsonData = studid.ToString() + "-" + kursKey;
            string apiUrl = "api/video/details";
            HttpResponseMessage response = await client.PostAsJsonAsync(apiUrl, new { customerKey, lernblitzkey, jsonData });
            if (response.IsSuccessStatusCode)
            {
                LernblitzVideoItem responseObject = await response.Content.ReadAsAsync<LernblitzVideoItem>();
                return (responseObject, response, string.Empty);
            }
            return (null, response, $"{response.RequestMessage}-{response.ReasonPhrase}");
        }

        /// <summary>
        /// Returns only the deserialized string and the response. A failure yields a null string,
        /// and there is no message element.
        /// </summary>
        public async Task<(string, HttpResponseMessage)> GetLernblitzItem(string lernblitzkey, int? studid = null, string kursKey = null)
        {
            using HttpClient client = new HttpClient(sharedHandler, false);
            var baseUrl = this.verwaltungRepository.Settings.LernblitzBaseUrl;
            client.BaseAddress = new Uri(baseUrl);
            client.DefaultRequestHeaders.Accept.Clear();
            client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
            string customerKey = this.verwaltungRepository.Settings.LernblitzCustomerKey;
            string jsonData = null;
            string apiUrl;
            // Both values are needed for the personalized path. For example, studid 5 with kursKey
            // "" still takes the preview branch and sends "0-0".
            if (studid != null && !string.IsNullOrEmpty(kursKey))
            {
                jsonData = studid.Value.ToString() + "-" + kursKey;
                apiUrl = "api/customer/learnelementpath";
            }
            else
            {
                jsonData = "0-0";
                apiUrl = "api/customer/previewlearnelementpath";
            }
            HttpResponseMessage response = await client.PostAsJsonAsync(apiUrl, new { customerKey, lernblitzkey, jsonData });
            if (response.IsSuccessStatusCode)
            {
                // The body is deserialized as a JSON string, so a JSON-quoted path is unwrapped
                // rather than returned raw.
                string responseObject = await response.Content.ReadAsAsync<string>();
                return (responseObject, response);
            }
            return (null, response);
        }

        /// <summary>
        /// Tuple element names exist only at compile time, so the serialized list entries do not
        /// carry the names lernblitzKey and guid.
        /// </summary>
        public async Task<(LernblitzBulkDetailsResponse, HttpResponseMessage, string)> GetLernblitzItems(List<(string lernblitzKey, Guid? guid)> lernblitzkeys, int studid = 0, string kursKey = "0", string? apiBaseUrl = null)
        {
            using HttpClient client = new HttpClient(sharedHandler, false);
            // A null or empty override falls back to the configured base URL.
            var baseUrl = string.IsNullOrEmpty(apiBaseUrl) ? this.verwaltungRepository.Settings.LernblitzBaseUrl! : apiBaseUrl;
            client.BaseAddress = new Uri(baseUrl);    //A1
            client.DefaultRequestHeaders.Accept.Clear();
            client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
            string customerKey = this.verwaltungRepository.Settings.LernblitzCustomerKey!;
            var jsonData = studid.ToString() + "-" + kursKey;
            string apiUrl = "api/lernblitz/bulkdetails";
            HttpResponseMessage response = await client.PostAsJsonAsync(apiUrl, new { lernblitzkeys });
            if (response.IsSuccessStatusCode)
            {
                LernblitzBulkDetailsResponse responseObject = await response.Content.ReadAsAsync<LernblitzBulkDetailsResponse>();
                return (responseObject, response, string.Empty);
            }
            // As in the video bulk call, the response slot is null on failure, and only the
            // message describes the error.
            return (null, null, $"{response.RequestMessage}-{response.ReasonPhrase}");
        }

        /// <summary>
        /// Each entry carries its own persDataJson, so personalization is given per key rather than
        /// by one shared student and course pair.
        /// </summary>
        public async Task<(LernblitzBulkDetailsResponse, HttpResponseMessage, string)> GetTeilnehmerLernblitzItems(List<(string lernblitzKey, Guid? guid, string persDataJson)> lernblitzkeys, string? apiBaseUrl = null)
        {
            using HttpClient client = new HttpClient(sharedHandler, false);
            // A null or empty apiBaseUrl falls back to the configured base URL.
            var baseUrl = string.IsNullOrEmpty(apiBaseUrl) ? this.verwaltungRepository.Settings.LernblitzBaseUrl : apiBaseUrl;
            client.BaseAddress = new Uri(baseUrl);    //apiBaseUrl alternativ
            client.DefaultRequestHeaders.Accept.Clear();
            client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
            string apiUrl = "api/lernblitz/personalizedbulkdetails";
            HttpResponseMessage response = await client.PostAsJsonAsync(apiUrl, new { lernblitzkeys });
            if (response.IsSuccessStatusCode)
            {
                LernblitzBulkDetailsResponse responseObject = await response.Content.ReadAsAsync<LernblitzBulkDetailsResponse>();
                return (responseObject, response, string.Empty);
            }
            return (null, null, $"{response.RequestMessage}-{response.ReasonPhrase}");
        }
    }
    /// <summary>
    /// Deserialization target for one video, returned directly by the single-video call and listed
    /// inside both bulk responses.
    /// </summary>
    public class LernblitzVideoItem
    {
        public Guid? Id { get; set; }
        public string InteractiveVideoPath { get; set; }
        public double Duration { get; set; }
        public double CurrentTime { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string SourcePath { get; set; }
        public string Poster { get; set; }
        public int Size { get; set; }
    }

    /// <summary>
    /// Shape shared by the Lernseiten and Lernelemente lists of the bulk response.
    /// </summary>
    public class LernblitzSiteItem
    {
        public Guid? Id { get; set; }
        public string SitePath { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string Poster { get; set; }
        /// <summary>
        /// orginal Id in LernblitzTool 
        /// </summary>
        public string OriginalKey { get; set; }
    }

    /// <summary>
    /// The constructor starts all three lists empty. When a serializer uses it and the JSON omits a
    /// list, callers get an empty list instead of null.
    /// </summary>
    public class LernblitzBulkDetailsResponse
    {
        public List<LernblitzVideoItem> Videos { get; set; }
        public List<LernblitzSiteItem> Lernseiten { get; set; }
        public List<LernblitzSiteItem> Lernelemente { get; set; }
        public LernblitzBulkDetailsResponse()
        {
            Videos = new List<LernblitzVideoItem>();
            Lernseiten = new List<LernblitzSiteItem>();
            Lernelemente = new List<LernblitzSiteItem>();
        }
    }

    /// <summary>
    /// No constructor initializes Videos, so it stays null when the reply has no Videos property.
    /// </summary>
    public class VideoBulkDetailsResponse
    {
        public List<LernblitzVideoItem> Videos { get; set; }
    }
}
