/*
 * Wraps an injected HttpClient to query the Zoom REST API for a user's cloud recording files and
 * for a ZAK token. GetZoomRecordingsAsync fetches recordings over a date range padded by a day,
 * then filters the files against the exact time window and converts the kept ones to local time.
 * GetZoomAccessLink builds a meeting link from the token. Each method returns the raw response
 * together with its result, which is null on failure.
 */
using System;
using System.Buffers.Text;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading.Tasks;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels;
using System.Dynamic;

namespace lorvirex.AcademyOne.DomainLayer.Core.HttpClients.Zoom
{
    public class ZoomHttpClient
    {
        /// <summary>
        /// Requests use relative paths, so this client needs a BaseAddress set by whoever supplies
        /// it.
        /// </summary>
        private readonly HttpClient http;

        public ZoomHttpClient(HttpClient httpClient)
        {
            http = httpClient;
        }

        public async Task<(HttpResponseMessage, List<ZoomRecordingFile>)> GetZoomRecordingsAsync(string zoomUserId, DateTime von, DateTime bis)
        {
            // The query carries only dates, so it spans one extra day on each side, and the
            // filters below apply the exact window.
            var start = von.AddDays(-1);
            var end = bis.AddDays(+1);
            
            HttpResponseMessage response = await http.GetAsync($"/v2/users/{zoomUserId}/recordings?from={start:yyyy-MM-dd}&to={end:yyyy-MM-dd}");

            if(response.IsSuccessStatusCode)
            {
                try
                {
                    var res = await response.Content.ReadFromJsonAsync<ZoomRecordingsResponse>();
                    
                    if(res != null && res.meetings != null && res.meetings.Any())
                    {
                        var meetings = res.meetings.ToList();
                        meetings.ForEach(meeting => 
                        {
                            meeting.start_time = meeting.start_time.AddHours(+2);
                        });

                        var alle = meetings.SelectMany(x => x.recording_files).ToList();

                        // Keeps files that start at most 30 minutes before von and no later than
                        // bis, and that end at or after von. For example, with von at 10:00 and
                        // bis at 12:00 UTC, starts from 9:30 to 12:00 pass. Null times compare
                        // false, so those files drop out.
                        var cloudInTimerange = alle.Where(x => 
                                x.recording_start >= von.ToUniversalTime().AddMinutes(-30)
                                && x.recording_start <= bis.ToUniversalTime()
                                && x.recording_end >= von.ToUniversalTime()
                            ).ToList();
                        // Adds files that started before that 30-minute lead but end between von
                        // and 30 minutes after bis. Its start condition excludes every start the
                        // first filter accepts, so no file is added twice.
                        var cloudOutsideTimerange = alle.Where(x => 
                                x.recording_start < von.ToUniversalTime().AddMinutes(-30)
                                && x.recording_end >= von.ToUniversalTime()
                                && x.recording_end <= bis.ToUniversalTime().AddMinutes(30)
                            ).ToList();

                        cloudInTimerange.AddRange(cloudOutsideTimerange);
                        // Only files that have both times and last at least one minute are
                        // converted to local time. Other files stay in the returned list
                        // unconverted.
                        cloudInTimerange.Where(s => s.recording_start.HasValue && s.recording_end.HasValue)
                            .Where(s => (s.recording_end.Value - s.recording_start.Value).TotalMinutes >= 1)
                            .ToList()
                            .ForEach(a => {
                                a.recording_start = a.recording_start.Value.ToLocalTime();
                                a.recording_end = a.recording_end.Value.ToLocalTime();
                            });

                        return (response, cloudInTimerange);

                    }
                }
                catch (Exception)
                {
                }
            }
            // Reached on a failed status, when the body can't be read, or when there are no
            // meetings.
            return (response,null);
        }

        public async Task<(HttpResponseMessage,string)> GetZoomAccessLink(string zoomUserId, string zoomMeetingId)
        {
            HttpResponseMessage response = await http.GetAsync($"/v2/users/{zoomUserId}/token?type=zak");

            if(response.IsSuccessStatusCode)
            {                    
                try
                {
                    dynamic token = await response.Content.ReadFromJsonAsync<ExpandoObject>();
                    // Spaces are removed from the meeting id before it goes into the link along
                    // with the token field of the response.
                    return (response,$"https://us02web.zoom.us/s/{zoomMeetingId?.Replace(" ","")}?zak={token.token}");
                }
                catch (Exception)
                {                        
                }
            }
            return (response, null);
        }

    }
}
