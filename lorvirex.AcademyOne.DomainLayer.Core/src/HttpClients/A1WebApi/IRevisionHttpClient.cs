/*
 * Declares the asynchronous contract for Korrektor work against an HTTP service: login, the
 * current Korrektor, start-page statistics, lists of open, completed and archived Dokumente, file
 * and Mappe handling, and closing Revisionen. Each member pairs the raw HttpResponseMessage with a
 * typed result.
 */
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Revision;
using System.Net.Http.Json;

namespace lorvirex.AcademyOne.DomainLayer.Core.HttpClients.A1WebApi
{
    public interface IRevisionHttpClient
    {
        /// <summary>
        /// Read-only, and exposed as a string rather than a Uri.
        /// </summary>
        string BaseAddress { get; }
        Task<(HttpResponseMessage response, KorrektorViewModel korrektor)> LoginKorrektorAsync(LoginViewModel loginRequest);
        Task<(HttpResponseMessage response, KorrektorViewModel korrektor)> GetCurrentKorrektorAsync();
        Task<(HttpResponseMessage response, KorrektorUebersichtViewModel uebersicht)> GetStartseiteStatistikAsync();
        /// <summary>
        /// Takes a VonBisViewModel range; the open list below takes no range.
        /// </summary>
        Task<(HttpResponseMessage response, List<KorrektorDokumentViewModel> abgeschlossen)> GetAbgeschlosseneDokumenteAsync(VonBisViewModel vonBis);
        Task<(HttpResponseMessage response, List<KorrektorDokumentViewModel> offen)> GetOffeneDokumenteAsync();
        Task<(HttpResponseMessage response, List<KorrektorDokumentViewModel> archiviert)> GetArchivierteDokumenteAsync(VonBisViewModel vonBis);
        Task<(HttpResponseMessage response, List<KorrektorDokumentUploadViewModel> files)> GetManyDocuments(int directoryId);
        Task<(HttpResponseMessage response, bool success)> DeleteFile(int idFile);
        /// <summary>
        /// Returns the download as a string, not as bytes.
        /// </summary>
        Task<(HttpResponseMessage response, string download)> DownloadFile(int idFile);
        Task<(HttpResponseMessage response, string download)> DownloadMappe(int idDirectory);
        /// <summary>
        /// Reports a bool alongside the response, so callers can check both.
        /// </summary>
        Task<(HttpResponseMessage response, bool success)> ReturnRevision(int revisionId, bool bestanden);
        Task<(HttpResponseMessage response, bool success)> RevisionAbschließen(KorrektorDokumentViewModel revision, int bewertung);
    }
}
