/*
 * Mirrors the JSON shape of a Zoom recording list reply, keeping the service's snake_case names so
 * property names match the JSON keys exactly. A reply holds one page of meetings along with paging
 * counts and a next_page_token. Each meeting nests its recording files, which carry type,
 * extension, size, timing, status and URLs.
 */
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels;

namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels
{
    public class ZoomRecordingsResponse
    {
        public string from { get; set; }
        public string to { get; set; }
        public int page_count { get; set; }
        public int page_size { get; set; }
        public int total_records { get; set; }
        public string next_page_token { get; set; }
        public ZoomRecordingMeeting[] meetings { get; set; }
    }

    public class ZoomRecordingMeeting
    {
        public string uuid { get; set; }
        /// <summary>
        /// Typed as long so IDs beyond the int range still fit.
        /// </summary>
        public long id { get; set; }
        public string account_id { get; set; }
        public string host_id { get; set; }
        public string topic { get; set; }
        public int type { get; set; }
        public DateTime start_time { get; set; }
        public string timezone { get; set; }
        public int duration { get; set; }
        /// <summary>
        /// Is a long, like file_size, so large byte totals fit.
        /// </summary>
        public long total_size { get; set; }
        public int recording_count { get; set; }
        public string share_url { get; set; }
        public ZoomRecordingFile[] recording_files { get; set; }
    }

    public class ZoomRecordingFile
    {
        public string id { get; set; }
        public string meeting_id { get; set; }
        /// <summary>
        /// Both times are nullable, so a file without start or end values deserializes to null
        /// instead of failing.
        /// </summary>
        public DateTime? recording_start { get; set; }
        public DateTime? recording_end { get; set; }
        public string file_type { get; set; }
        public string file_extension { get; set; }
        /// <summary>
        /// File size in bytes, which can exceed the int range.
        /// </summary>
        public long file_size { get; set; }
        public string play_url { get; set; }
        public string download_url { get; set; }
        public string status { get; set; }
        public string recording_type { get; set; }
    }
}
