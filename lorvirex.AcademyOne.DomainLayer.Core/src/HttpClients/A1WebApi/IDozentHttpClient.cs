/*
 * Declares the asynchronous contract a caller uses to reach an HTTP service for Dozent work:
 * Einladungen, Seminareinheiten and their Teilnehmer, Skripte, Module and their Dokumente,
 * Termine, settings, Zoom data and reports. Every member returns a Task that carries the raw
 * HttpResponseMessage, so callers can read the status code themselves. Commands such as accepting,
 * declining, adding, deleting or saving return only that response. Queries return a tuple that
 * pairs the response with a typed payload. The interface holds no state of its own.
 */
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Dozenten;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Veranstaltung;
using lorvirex.AcademyOne.Models.Core.Settings;
using System.Net.Http.Json;
using System.Text.Json;

namespace lorvirex.AcademyOne.DomainLayer.Core.HttpClients.A1WebApi
{
    public interface IDozentHttpClient
    {
        Task<HttpResponseMessage> AcceptDozentSeminarEinladungAsync(int einladungId);
        Task<HttpResponseMessage> AcceptDozentSeminarEinladungMitVorbehaltAsync(int einladungId, DozentSeminarEinladungAntwortViewModel model);
        Task<HttpResponseMessage> AddSeminareinheitSkriptAsync(int seminarEinheitId, SeminarSkripteViewModel skript);
        Task<HttpResponseMessage> AddTeilnehmerToSeminarAsync(AddTeilnehmerViewModel teilnehmerToAdd);
        Task<HttpResponseMessage> DeclineSeminarEinladungAsync(int einladungId);
        Task<HttpResponseMessage> DeleteSeminareinheitSkriptAsync(SeminarSkripteViewModel skript);
        /// <summary>
        /// Looks up the document by a plain string, while the overload-like sibling below takes a
        /// whole view model; both yield a StudiumLhModulViewModel.
        /// </summary>
        Task<(HttpResponseMessage response, StudiumLhModulViewModel dokument)> GetDokumentDetailsAsync(string druckVorstufe);
        Task<(HttpResponseMessage response, StudiumLhModulViewModel dokument)> GetDozentDokumentDetailsAsync(StudiumLhModulViewModel studiumLhModulView);
        Task<(HttpResponseMessage response, ModulViewModel modul)> GetDozentModulAsync(Guid modulId);
        Task<(HttpResponseMessage response, List<DozentModuleViewModel> model)> GetDozentModuleAsync();
        Task<(HttpResponseMessage response, DozentenViewModel model)> GetDozentProfilAsync();
        Task<(HttpResponseMessage response, SeminarEinheitViewModel seminarEinheitModel)> GetDozentSeminareinheitAsync(int seminarEinheitId);
        /// <summary>
        /// Returns the same SeminarEinheitViewModel type as the Seminareinheit lookup above. It
        /// lacks the Async suffix but is still awaited like the others.
        /// </summary>
        Task<(HttpResponseMessage response, SeminarEinheitViewModel seminarEinheitModel)> GetDozentSeminarteilnehmer(int seminarEinheitId);
        Task<(HttpResponseMessage response, List<DozentSeminarEinladungViewModel> model)> GetDozentSeminarEinladungenAsync();
        /// <summary>
        /// The second tuple element is named seminarEinheitModel even though its type is
        /// List&lt;DozentEvent&gt;, so callers that use named tuple access must use that name.
        /// </summary>
        Task<(HttpResponseMessage response, List<DozentEvent> seminarEinheitModel)> GetDozentTermineAsync(DateTime datumVon);
        Task<(HttpResponseMessage response, DozentenViewModel model)> GetLoginAsync();
        Task<(HttpResponseMessage response, ModulDokumenteViewModel modulDokument)> GetMaterialDetailsAsync(ModulDokumenteViewModel modulDokument);
        Task<(HttpResponseMessage response, A1SettingsCollection model)> GetSettingsAsync();
        Task<(HttpResponseMessage response, List<ZoomRecordingFile> recordingFiles)> GetZoomRecordingsAsync(ZoomRecordingRequestViewModel zoomRequest);
        Task<(HttpResponseMessage response, DozentenViewModel model)> LoginAsync(LoginViewModel model);
        Task<HttpResponseMessage> SaveEvaluationAsync(int seminarEinheitId, List<EvaluationViewModel> evaluationItems);
        Task<HttpResponseMessage> UpdateTeilnehmerlisteAsync(int seminarFormId, List<TeilnehmerListeViewModel> teilnehmerToUpdate);
        /// <summary>
        /// This member and the ones after it drop the Async suffix but still return Task and must
        /// be awaited.
        /// </summary>
        Task<(HttpResponseMessage response, SeminarSkripteViewModel skriptDetail)> GetSkriptDetail(SeminarSkripteViewModel skript);
        Task<(HttpResponseMessage response, List<SeminarSkripteViewModel> skripte)> GetSkripte(int seminarEinheitId);
        Task<(HttpResponseMessage response, ModulDozentDokumenteViewModel result)> AddModulDozentDokument(ModulDozentDokumenteViewModel dokument);
        Task<HttpResponseMessage> DeleteModulDozentDokument(ModulDozentDokumenteViewModel dokument);
        Task<(HttpResponseMessage response, ModulDozentDokumenteViewModel dokumentDetail)> GetModulDozentDokumentDetails(ModulDozentDokumenteViewModel dokument);
        /// <summary>
        /// The Zoom access key comes back as a plain string next to the response rather than
        /// wrapped in a view model.
        /// </summary>
        Task<(HttpResponseMessage response, string zoomAccessKey)> GetZoomAccessKey(int seminarEinheitId);
        /// <summary>
        /// The report comes back as raw bytes, so the caller decides how to store or stream it.
        /// </summary>
        Task<(HttpResponseMessage response, byte[] reportBytes)> GetReportTeilnahmeuebersicht(int seminarEinheitId);
    }
}
