/*
 * Wraps an injected HttpClient to read software entries and changelog entries as JSON lists, and
 * to post feedback items. Each read returns the raw response together with the list. The list is
 * null when the status is not a success code, so callers check Response for the reason.
 */
using A1_Changelog_Model.ViewModels;
using System.Net.Http;
using System.Net.Http.Json;

namespace lorvirex.AcademyOne.DomainLayer.Core.HttpClients.A1ChangeLogApi
{
    public class ChangeLogHttpClient
    {
        private HttpClient http;

        public ChangeLogHttpClient(HttpClient httpClient)
        {
            http = httpClient;
        }

        /// <summary>
        /// Holt alle Softwareeinträge
        /// </summary>
        /// <returns>Liste an Softwareeinträgen</returns>
        public async Task<(HttpResponseMessage Response, List<SoftwareItem> List)> GetSoftwareItemsAsync()
        {
            // The leading slash resolves the path from the host root of BaseAddress, which drops
            // any path segment the base address carries.
            var apiUrl = "/api/changelog/GetSoftwareItems";
            var request = await http.GetAsync(apiUrl);

            if (request.IsSuccessStatusCode)
            {
                var softwareItems = await request.Content.ReadFromJsonAsync<List<SoftwareItem>>();
                return (request, softwareItems);
            }
            return (request, null);
        }


        public async Task<(HttpResponseMessage Response, List<ChangeLogItem> List)> GetChangeLogsAsync(int plattformId, int? idSoftware = null)
        {
            // For plattformId 3 and idSoftware 7 the path is /api/changelog/3/7, and with
            // idSoftware null it is /api/changelog/3.
            var apiUrl = (idSoftware != null) ? $"/api/changelog/{plattformId}/{idSoftware}" : $"/api/changelog/{plattformId}";
            var request = await http.GetAsync(apiUrl);

            if (request.IsSuccessStatusCode)
            {
                var changeLogs = await request.Content.ReadFromJsonAsync<List<ChangeLogItem>>();
                return (request, changeLogs);
            }
            return (request, null);
        }

        public async Task<HttpResponseMessage> PostFeedbackAsync(FeedbackItem feedbackItem)
        {
            var apiUrl = $"/api/changelog/PostFeedbackItem";
            // No status check happens here, so the caller decides from the returned response
            // whether the feedback was accepted.
            var request = await http.PostAsJsonAsync(apiUrl, feedbackItem);

            return (request);

        }
    }
}
