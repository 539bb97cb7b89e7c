/*
 * Implements the document, calendar and device service for a web environment, answering every
 * request without doing any device work. Loading, downloading and showing documents, videos,
 * scripts and study material, adding calendar entries and opening URIs all complete at once with
 * false. ShowBescheinigung completes without using its bytes. Connectivity and web checks report
 * true, and the calendar and download lists come back empty. Only GetVersion reads real data, from
 * the entry assembly, and nothing but event subscriptions is stored between calls, so call order
 * does not matter.
 */
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Studienmaterial;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Veranstaltung;

namespace lorvirex.AcademyOne.DomainLayer.Core.Services
{
    public class DocumentService : IDocumentService
    {
        public event EventHandler<VideoProgressChangedEventArgs> VideoProgressChanged;
        public event EventHandler<MaterialDownloadedEventArgs> MaterialDownloaded;
        public event EventHandler<ThemeChangedEventArgs> ThemeChanged;

        /// <summary>
        /// Both overloads return an already completed false task without touching the document, so
        /// awaiting them never blocks.
        /// </summary>
        public Task<bool> DownloadVideoExtern(ModulDokumenteViewModel modulDokument)
        {
            return Task.FromResult(false);
        }

        public Task<bool> DownloadVideoExtern(DokumenteViewModel modulDokument)
        {
            return Task.FromResult(false);
        }

        /// <summary>
        /// Reports a connection without probing the network, so the result stays true even when
        /// offline.
        /// </summary>
        public bool HasInternet()
        {
            return true;
        }

        public bool IsWebEnvironment()
        {
            return true;
        }

        public Task<bool> LoadDokumentExtern(ModulDokumenteViewModel modulDokument)
        {
            return Task.FromResult(false);
        }

        public Task<bool> LoadDokumentExtern(DokumenteViewModel modulDokument, bool noCache)
        {
            return Task.FromResult(false);
        }

        public Task<bool> LoadDownloadsView()
        {
            return Task.FromResult(false);
        }

        public Task<bool> LoadSkriptExtern(SeminarSkripteViewModel seminarSkript)
        {
            return Task.FromResult(false);
        }

        public Task<bool> LoadStudienmaterialExtern(StudienMaterialViewModel studienmaterial)
        {
            return Task.FromResult(false);
        }

        public Task<bool> LoadStudiumLhModulDokExtern(StudiumLhModulViewModel studiumLhModul)
        {
            return Task.FromResult(false);
        }

        /// <summary>
        /// isAudio has no effect; the result is false for audio and video alike.
        /// </summary>
        public Task<bool> ShowVideoExtern(ModulDokumenteViewModel modulDokument, bool isAudio = true)
        {
            return Task.FromResult(false);
        }

        /// <summary>
        /// The document bytes and title are ignored, and the returned task is already complete.
        /// </summary>
        public Task ShowBescheinigung(byte[] document, string titel)
        {
            return Task.CompletedTask;
        }

        /// <summary>
        /// Neither overload writes to a calendar; a null calendar, or a null or empty event list,
        /// gives false just like any other input.
        /// </summary>
        public Task<bool> AddCalendarEntry(TeilnehmerEvent teilnehmer, CalendarViewModel calendar = null)
        {
            return Task.FromResult(false);
        }

        public Task<bool> AddCalendarEntries(List<TeilnehmerEvent> teilnehmerEvents, CalendarViewModel calendar = null)
        {
            return Task.FromResult(false);
        }

        /// <summary>
        /// The URI is not opened in a browser or web viewer; useWebviewer is ignored and the result
        /// is false.
        /// </summary>
        public Task<bool> OpenUri(Uri uri, bool useWebviewer = false)
        {
            return Task.FromResult(false);
        }

        /// <summary>
        /// The web has no device calendars, so the list is empty.
        /// </summary>
        public Task<List<CalendarViewModel>> GetCalendars()
        {
            return Task.FromResult(new List<CalendarViewModel>());
        }

        /// <summary>
        /// Version of the running web application.
        /// </summary>
        public string GetVersion()
        {
            return System.Reflection.Assembly.GetEntryAssembly()?.GetName().Version?.ToString();
        }

        /// <summary>
        /// The browser sends its own user agent, so the web implementation adds none.
        /// </summary>
        public string GetUserAgent()
        {
            return string.Empty;
        }

        /// <summary>
        /// Nothing is downloaded to a device here, so the list is empty.
        /// </summary>
        public Task<List<string>> GetDownloads()
        {
            return Task.FromResult(new List<string>());
        }

        public void OnVideoProgressChanged(object? sender, VideoProgressChangedEventArgs args)
        {
        }

        public void OnMaterialDownloaded(object? sender, MaterialDownloadedEventArgs args)
        {
        }

        public void OnThemeChanged(object? sender, ThemeChangedEventArgs args)
        {
        }
    }

    /// <summary>
    /// Position is nullable and Item is untyped, so handlers must check for null and cast Item
    /// themselves.
    /// </summary>
    public class VideoProgressChangedEventArgs : EventArgs
    {
        public TimeSpan? Position { get; set; }
        public object Item { get; set; }
    }
    public class MaterialDownloadedEventArgs : EventArgs
    {
        public object Item { get; set; }
    }
    public class ThemeChangedEventArgs : EventArgs
    {
        public bool? IsDark { get; set; }
    }
}
