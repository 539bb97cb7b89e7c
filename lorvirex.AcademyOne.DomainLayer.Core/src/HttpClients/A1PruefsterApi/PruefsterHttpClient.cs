/*
 * Calls the REST API of an external exam service through an injected HttpClient. The relative
 * routes 'exams' and 'students' resolve against the client's BaseAddress. The list methods collect
 * their filter arguments in a NameValueCollection and turn it into a query string with
 * ConstructQueryString, which drops any filter left unset. The create methods wrap exactly one
 * record in a FormData payload and POST it as JSON. Every request method calls
 * EnsureSuccessStatusCode, so a failure status raises an HttpRequestException instead of being
 * returned.
 */
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Teilnehmer;
using System.Collections.Specialized;
using System.Net.Http;
using System.Net.Http.Json;
using System.Web;

namespace lorvirex.AcademyOne.DomainLayer.Core.HttpClients.A1PruefsterApi
{
    public class PruefsterHttpClient
    {
        //The docs can be found at https://pruefster.com/de/documentation/index/api-documentation

        private readonly HttpClient http;
        public PruefsterHttpClient(HttpClient httpClient)
        {
            http = httpClient;
        }

        /// <summary>
        /// Joins name=value pairs with '&amp;' and URL-encodes only the values; keys whose value is
        /// null or empty are skipped. If a key was added more than once, the indexer returns its
        /// values joined by commas, and they are encoded as one value. Example: archived 'true' and
        /// name_contains 'a b' give 'archived=true&amp;name_contains=a+b'.
        /// </summary>
        public static string ConstructQueryString(NameValueCollection parameters)
        {
            List<string> items = new List<string>();

            foreach (string name in parameters)
            {
                if (!string.IsNullOrEmpty(parameters[name]))
                    items.Add(string.Concat(name, "=", HttpUtility.UrlEncode(parameters[name])));
            }
            return string.Join("&", items.ToArray());
        }



        public async Task<HttpResponseMessage> ListExams(bool archived, string? exam_type = null, string? external_id = null, int? first_start_time_after = null, int? first_start_time_before = null, int? id = null, string? name_contains = null)
        {
            // bool.ToString gives 'True' or 'False', so it is lowered to 'true' or 'false'.
            // Because that string is never empty, archived is the one filter that is always in the
            // query.
            NameValueCollection _parameters = new NameValueCollection()
            {
                { "archived", archived.ToString().ToLower() },
            };
            // Optional filters are added even when null. ConstructQueryString then leaves them
            // out, so only the supplied filters reach the URL.
            _parameters.Add("exam_type", exam_type?.ToString());
            _parameters.Add("external_id", external_id?.ToString());
            _parameters.Add("first_start_time_after", first_start_time_after?.ToString());
            _parameters.Add("first_start_time_before", first_start_time_before?.ToString());
            _parameters.Add("name_contains", name_contains?.ToString());
            _parameters.Add("id", id?.ToString());
            string query = ConstructQueryString(_parameters);
            var response = await http.GetAsync($"exams?{query}");

            response.EnsureSuccessStatusCode();
            return response;
        }

        public async Task<HttpResponseMessage> ListStudents(bool archived, string? email_contents = null, int? exam_id = null, string? external_id = null, int? first_start_time_after = null, int? first_start_time_before = null, int? id = null, string? level_of_suspicion = null, string? name_contains = null, string? status = null)
        {
            NameValueCollection _parameters = new NameValueCollection()
            {
                { "archived", archived.ToString().ToLower() },
            };
            _parameters.Add("email_contents", email_contents?.ToString());
            // Even without the null-conditional, a null int? gives an empty string from ToString,
            // so an unset exam_id is dropped like the other filters.
            _parameters.Add("exam_id", exam_id.ToString());
            _parameters.Add("external_id", external_id?.ToString());
            _parameters.Add("first_start_time_after", first_start_time_after?.ToString());
            _parameters.Add("first_start_time_before", first_start_time_before?.ToString());
            _parameters.Add("level_of_suspicion", level_of_suspicion?.ToString());
            _parameters.Add("name_contains", name_contains?.ToString());
            _parameters.Add("status", status?.ToString());
            _parameters.Add("id", id?.ToString());

            string query = ConstructQueryString(_parameters);
            var response = await http.GetAsync($"students?{query}");

            response.EnsureSuccessStatusCode();
            return response;
        }


        public async Task<HttpResponseMessage> CreateStudent(int examID, string name, string email, string externalID, string individual_info = "")
        {
            // versuch counts the attempts. A 401 reply triggers another attempt while fewer than 5
            // have been made, so at most 5 requests go out; any other status ends the loop at
            // once.
            int versuch = 0;
            bool nextTry = false;
            HttpResponseMessage response;

            do
            {
                versuch++;
                nextTry = false;
                // The payload is rebuilt on each pass and holds a single student entry.
                FormData request = new FormData(new FormDataStudenten[1]
                {
                    new FormDataStudenten(examID, name,email, externalID, individual_info, false)
                });
                response = await http.PostAsJsonAsync("students", request);
                if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized && versuch < 5)
                    nextTry = true;
            }
            while(nextTry);

            // After the loop, a remaining 401 or any other failure status throws here.
            response.EnsureSuccessStatusCode();
            return response;
        }


        //allowed_websites = etwa ["https://exam.example/exam/exam.html?teilnehmer=123"]
        public async Task<HttpResponseMessage> CreateExam(List<string> allowed_websites, string exam_type, string name, string external_id, int duration=120, bool show_countdown = false, DateTime? first_start_time = null, DateTime? last_start_time = null, bool save_recording = false, bool students_upload_files = false, bool monitoring_webcam = true, bool monitoring_screenshare = true,  string exam_information = "", bool residence_permit=true, bool monitoring_mobilecam = false)
        {
            // Start times go through DateTimeOffset to Unix seconds, and null stays null. A
            // DateTime of Kind Local or Unspecified is taken as local time, so 12:00 in a UTC+1
            // zone becomes the seconds for 11:00 UTC. monitoring_mobilecam is passed both to the
            // exam entry and to the monitoring settings.
            FormData request = new FormData(new FormDataPruefungen[1]
            {
                new FormDataPruefungen(exam_type, name, external_id, duration, ((DateTimeOffset?)first_start_time)?.ToUnixTimeSeconds(), ((DateTimeOffset?)last_start_time)?.ToUnixTimeSeconds(), allowed_websites, monitoring_mobilecam, new FormDataMonitoring(monitoring_webcam, monitoring_mobilecam, monitoring_screenshare, residence_permit, true))
                {
                    // These four values are set by the object initializer after the constructor
                    // has run, so they override whatever the constructor set.
                    show_countdown = show_countdown,
                    save_recording = save_recording,
                    students_upload_files = students_upload_files,
                    exam_information = exam_information
                }
            });

            var response = await http.PostAsJsonAsync("exams", request);
            response.EnsureSuccessStatusCode();
            return response;
        }
    }
}
