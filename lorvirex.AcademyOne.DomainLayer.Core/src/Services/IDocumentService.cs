/*
 * Declares a contract for opening or downloading study material, documents, scripts, videos and
 * certificates, for calendar entries, URIs and download listings, and for three change events.
 * Twelve operations return Task<bool>; DownloadVideoExtern and LoadDokumentExtern each have
 * overloads for ModulDokumenteViewModel and DokumenteViewModel.
 */
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.NSurvey;

namespace lorvirex.AcademyOne.DomainLayer.Core.Services
{
    public interface IDocumentService
    {
        Task<bool> LoadStudienmaterialExtern(ViewModels.Studienmaterial.StudienMaterialViewModel studienmaterial);

        Task<bool> LoadStudiumLhModulDokExtern(StudiumLhModulViewModel studiumLhModul);

        Task<bool> DownloadVideoExtern(ModulDokumenteViewModel modulDokument);

        Task<bool> DownloadVideoExtern(DokumenteViewModel modulDokument);

        Task<bool> LoadDokumentExtern(ModulDokumenteViewModel modulDokument);

        /// <summary>
        /// Calls made through this interface get noCache false when it is omitted, whatever default
        /// an implementation declares, because C# takes optional parameter defaults from the static
        /// type at the call site.
        /// </summary>
        Task<bool> LoadDokumentExtern(DokumenteViewModel dokument, bool noCache = false);

        Task<bool> LoadSkriptExtern(ViewModels.Veranstaltung.SeminarSkripteViewModel seminarSkript);

        Task<bool> ShowVideoExtern(ModulDokumenteViewModel modulDokument, bool isAudio = false);

        Task ShowBescheinigung(byte[] document, string titel);

        Task<bool> AddCalendarEntry(TeilnehmerEvent teilnehmer, CalendarViewModel calendar = null);
        Task<bool> AddCalendarEntries(List<TeilnehmerEvent> teilnehmerEvents, CalendarViewModel calendar = null);
        Task<bool> OpenUri(Uri uri, bool useWebviewer = false);

        Task<List<CalendarViewModel>> GetCalendars();

        bool IsWebEnvironment();

        string GetVersion();
        string GetUserAgent();
        Task<bool> LoadDownloadsView();
        Task<List<string>> GetDownloads();


        public event EventHandler<VideoProgressChangedEventArgs> VideoProgressChanged;

        /// <summary>
        /// Because the raiser is public on the interface, any holder can fire VideoProgressChanged.
        /// MaterialDownloaded and ThemeChanged are paired with raisers the same way.
        /// </summary>
        public void OnVideoProgressChanged(object? sender, VideoProgressChangedEventArgs args);

        public event EventHandler<MaterialDownloadedEventArgs> MaterialDownloaded;
        public void OnMaterialDownloaded(object? sender, MaterialDownloadedEventArgs args);

        public event EventHandler<ThemeChangedEventArgs> ThemeChanged;
        public void OnThemeChanged(object? sender, ThemeChangedEventArgs args);


    }
}
