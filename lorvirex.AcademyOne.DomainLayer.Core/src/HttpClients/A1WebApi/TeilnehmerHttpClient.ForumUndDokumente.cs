/*
 * Wraps HTTP endpoints for a participant's Zoom recordings, seminar evaluations, calendar export,
 * exam booking checks, community and contact lists, forum messages, final documents, performance
 * reports, PDF certificates, payments, addresses and profile as typed async calls. Nearly every
 * method posts its argument as a JSON body to a relative route on the shared http field and, on a
 * success status, deserializes the body into the expected type. Each result pairs the raw
 * HttpResponseMessage with the data, which is null or false when the status is not a success, so
 * callers test Response to tell a failed call from an empty answer. Network and JSON errors are
 * not caught here and reach the caller.
 */
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Immatrikulation;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Nachrichten;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Studienmaterial;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Studienverlauf;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Teilnehmer;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Zahlungen;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading.Tasks;

namespace lorvirex.AcademyOne.DomainLayer.Core.HttpClients.A1WebApi
{
    public partial class TeilnehmerHttpClient : ITeilnehmerHttpClient
    {
        /// <summary>
        /// The recording request travels in the body rather than the route, and the list is read
        /// only for a 2xx status that carries content; a 204 or any error status yields null Data.
        /// </summary>
        public async Task<(HttpResponseMessage Response, List<ZoomRecordingFile> Data)> GetZoomRecordingsAsync(ZoomRecordingRequestViewModel zoomRequest)
        {
            var response = await this.http.PostAsJsonAsync("api/zoom/getRecordings", zoomRequest);
            // A 204 has no body, and deserializing empty content with System.Text.Json throws, so
            // NoContent is excluded before reading.
            if (response.IsSuccessStatusCode && response.StatusCode != HttpStatusCode.NoContent)
            {
                var data = await response.Content.ReadFromJsonAsync<List<ZoomRecordingFile>>();
                return (response, data);
            }

            return (response, null);
        }

        /// <summary>
        /// Only the raw response is returned and its body is never read, so the caller judges
        /// success from the status. kurskey and seminarEinheitId go into the route by plain
        /// interpolation without escaping, so kurskey must not contain a slash or other reserved
        /// URL characters.
        /// </summary>
        public async Task<HttpResponseMessage> SaveSeminarEinheitEvaluation(string kurskey, int seminarEinheitId, List<EvaluationViewModel> evaluationItems)
        {
            var response = await http.PostAsJsonAsync($"api/teilnehmer/SaveSeminarEinheitEvaluation/{kurskey}/{seminarEinheitId}", evaluationItems);
            return response;
        }

        /// <summary>
        /// The events list is posted, and the calendar file comes back inside the JSON body rather
        /// than as raw content.
        /// </summary>
        public async Task<(HttpResponseMessage Response, byte[] Data)> GetIcalExport(List<TeilnehmerEvent> teilnehmerEvents)
        {
            var response = await http.PostAsJsonAsync($"api/teilnehmer/GetIcalExport", teilnehmerEvents);
            if (response.IsSuccessStatusCode)
            {
                // System.Text.Json reads a byte array from a Base64 JSON string, so the service
                // has to send the file encoded that way; the same holds for every byte[] read
                // further down.
                var data = await response.Content.ReadFromJsonAsync<byte[]>();
                return (response, data);
            }
            return (response, null);
        }

        /// <summary>
        /// As in GetZoomRecordingsAsync, a 204 answer gives null Data even though the response
        /// counts as successful, and an error status gives null as well, so only Response tells the
        /// two apart.
        /// </summary>
        public async Task<(HttpResponseMessage Result, TeilnehmerSeminarEinheitViewModel Data)> CheckKlausurBuchungExist(TeilnehmerLeistung leistung)
        {
            var response = await http.PostAsJsonAsync($"api/teilnehmer/CheckKlausurBuchungExist", leistung);
            if (response.IsSuccessStatusCode && response.StatusCode != HttpStatusCode.NoContent)
            {
                var data = await response.Content.ReadFromJsonAsync<TeilnehmerSeminarEinheitViewModel>();
                return (response, data);
            }
            return (response, null);
        }

        public async Task<(HttpResponseMessage Result, List<CommunityListViewModel> Data)> GetCommunityTeilnehmerListeAsync(BaseTeilnehmer baseTeilnehmer, string bereich, int? maxEntfernung)
        {
            // A null maxEntfernung interpolates as an empty string, so the route ends in a
            // trailing slash; for bereich "A" and no distance it becomes
            // api/teilnehmer/GetCommunityListe/A/.
            var response = await http.PostAsJsonAsync($"api/teilnehmer/GetCommunityListe/{bereich}/{maxEntfernung}", baseTeilnehmer);
            if (response.IsSuccessStatusCode)
            {
                var data = await response.Content.ReadFromJsonAsync<List<CommunityListViewModel>>();
                return (response, data);
            }
            return (response, null);
        }
        public async Task<(HttpResponseMessage Result, List<AnsprechpartnerViewModel> Data)> GetAnsprechpartnerAsync(BaseTeilnehmer baseTeilnehmer)
        {
            var response = await http.PostAsJsonAsync($"api/teilnehmer/GetAnsprechpartner", baseTeilnehmer);
            if (response.IsSuccessStatusCode)
            {
                var data = await response.Content.ReadFromJsonAsync<List<AnsprechpartnerViewModel>>();
                return (response, data);
            }
            return (response, null);
        }

        public async Task<(HttpResponseMessage Result, int? Data)> SendForumMessage(ForumMessageViewModel message)
        {
            var response = await http.PostAsJsonAsync($"api/teilnehmer/SendForumMessage", message);
            if (response.IsSuccessStatusCode)
            {
                // The body is read as a nullable int, so a successful call still yields null Data
                // when the service answers with JSON null; Response must be checked to tell that
                // apart from a failure.
                var data = await response.Content.ReadFromJsonAsync<int?>();
                return (response, data);
            }
            return (response, null);
        }

        public async Task<(HttpResponseMessage Response, bool Data)> SetForumMessageGelesen(BaseTeilnehmer baseTeilnehmer, int? messageId = default)
        {
            // With the default messageId of null the route ends in NachrichteAlsGelesenMarkiert/
            // with an empty last segment. The body is never read, and Data only mirrors
            // IsSuccessStatusCode.
            var response = await this.http.PostAsJsonAsync($"api/teilnehmer/NachrichteAlsGelesenMarkiert/{messageId}", baseTeilnehmer);
            if (response.IsSuccessStatusCode)
            {
                return (response, true);
            }

            return (response, false);
        }

        public async Task<(HttpResponseMessage Response, List<ForumUserViewModel> Data)> GetForumEmpfaenger(BaseTeilnehmer baseTeilnehmer)
        {
            var response = await this.http.PostAsJsonAsync($"api/teilnehmer/GetForumEmpfaenger", baseTeilnehmer);
            if (response.IsSuccessStatusCode)
            {
                var data = await response.Content.ReadFromJsonAsync<List<ForumUserViewModel>>();
                return (response, data);
            }

            return (response, null);
        }

        public async Task<(HttpResponseMessage Response, List<ForumPersonalMessageViewModel> Data)> GetNachrichten(BaseTeilnehmer baseTeilnehmer)
        {
            var response = await this.http.PostAsJsonAsync($"api/teilnehmer/GetNachrichten", baseTeilnehmer);
            if (response.IsSuccessStatusCode)
            {
                var data = await response.Content.ReadFromJsonAsync<List<ForumPersonalMessageViewModel>>();
                return (response, data);
            }

            return (response, null);
        }

        public async Task<(HttpResponseMessage Response, List<AbschlussdokumenteViewModel> Data)> GetAbschlussdokumente(BaseTeilnehmer baseTeilnehmer)
        {
            var response = await this.http.PostAsJsonAsync($"api/teilnehmer/GetAbschlussdokumente", baseTeilnehmer);
            if (response.IsSuccessStatusCode)
            {
                var data = await response.Content.ReadFromJsonAsync<List<AbschlussdokumenteViewModel>>();
                return (response, data);
            }

            return (response, null);
        }

        public async Task<(HttpResponseMessage Response, StudienMaterialViewModel Data)> GetAbschlussdokument(BaseTeilnehmer baseTeilnehmer, int StudentKursAbschlussDokumenteId)
        {
            // The document id goes into the route while the participant travels in the body, and
            // the result reuses StudienMaterialViewModel to hold the document.
            var response = await this.http.PostAsJsonAsync($"api/teilnehmer/GetAbschlussdokument/{StudentKursAbschlussDokumenteId}", baseTeilnehmer);
            if (response.IsSuccessStatusCode)
            {
                var data = await response.Content.ReadFromJsonAsync<StudienMaterialViewModel>();
                return (response, data);
            }

            return (response, null);
        }

        public async Task<(HttpResponseMessage Response, string Data)> GetLeistungsuebersicht(BaseTeilnehmer baseTeilnehmer, bool isEnglisch = false)
        {
            // Unlike most methods here this is a GET with Studid, KursKey and the language flag in
            // the route, so baseTeilnehmer must not be null. A bool interpolates as True or False,
            // giving for example
            // .../getreportleistungsuebersichtfromfilesystem/{Studid}/{KursKey}/False.
            var response = await this.http.GetAsync($"api/reports/getreportleistungsuebersichtfromfilesystem/{baseTeilnehmer.Studid}/{baseTeilnehmer.KursKey}/{isEnglisch}");
            if (response.IsSuccessStatusCode)
            {
                // The body is returned verbatim as text without JSON parsing, so any quoting or
                // encoding the service applies stays in Data.
                var dataString = await response.Content.ReadAsStringAsync();
                return (response, dataString);
            }

            return (response, null);
        }

        /// <summary>
        /// Uses the same GET route scheme as GetLeistungsuebersicht but a different report
        /// endpoint, and the body is decoded from a Base64 JSON string into bytes instead of being
        /// kept as text.
        /// </summary>
        public async Task<(HttpResponseMessage Response, byte[] Data)> GetLeistungsuebersichtBytes(BaseTeilnehmer baseTeilnehmer, bool isEnglisch = false)
        {
            var response = await this.http.GetAsync($"api/reports/getreportleistungsuebersichtaspdf/{baseTeilnehmer.Studid}/{baseTeilnehmer.KursKey}/{isEnglisch}");
            if (response.IsSuccessStatusCode)
            {
                var dataBytes = await response.Content.ReadFromJsonAsync<byte[]>();
                return (response, dataBytes);
            }

            return (response, null);
        }

        /// <summary>
        /// The whole enrollment info model is posted to the report route that asks for the
        /// certificate as PDF, and the file comes back as bytes decoded from the JSON body.
        /// </summary>
        public async Task<(HttpResponseMessage Response, byte[] Data)> GetImmatrikulationbescheinigungBytes(ImmatrikulationInfoViewModel model)
        {
            var response = await this.http.PostAsJsonAsync($"api/reports/GetReportImmatrikulationAsPDF", model);
            if (response.IsSuccessStatusCode)
            {
                var data = await response.Content.ReadFromJsonAsync<byte[]>();
                return (response, data);
            }

            return (response, null);
        }
        /// <summary>
        /// Mirrors GetImmatrikulationbescheinigungBytes, but posts the study-progress model to the
        /// student ID card report route.
        /// </summary>
        public async Task<(HttpResponseMessage Response, byte[] Data)> GetStudierendenAusweisBytes(StudienverlaufInfoViewModel model)
        {
            var response = await this.http.PostAsJsonAsync($"api/reports/GetReportStudierendenausweisAsPDF", model);
            if (response.IsSuccessStatusCode)
            {
                var data = await response.Content.ReadFromJsonAsync<byte[]>();
                return (response, data);
            }
            return (response, null);
        }

        /// <summary>
        /// The payments list here and the payment information below share the same participant body
        /// and success-only read, each returning null Data on an error status.
        /// </summary>
        public async Task<(HttpResponseMessage Response, List<ZahlungViewModel> Data)> GetZahlungen(BaseTeilnehmer baseTeilnehmer)
        {
            var response = await this.http.PostAsJsonAsync($"api/teilnehmer/getZahlungen", baseTeilnehmer);
            if (response.IsSuccessStatusCode)
            {
                var data = await response.Content.ReadFromJsonAsync<List<ZahlungViewModel>>();
                return (response, data);
            }

            return (response, null);
        }
        public async Task<(HttpResponseMessage Response, ZahlungsInformationenViewModel Data)> GetZahlungsInformationen(BaseTeilnehmer baseTeilnehmer)
        {
            var response = await this.http.PostAsJsonAsync($"api/teilnehmer/getZahlungsInformationen", baseTeilnehmer);
            if (response.IsSuccessStatusCode)
            {
                var data = await response.Content.ReadFromJsonAsync<ZahlungsInformationenViewModel>();
                return (response, data);
            }

            return (response, null);
        }
        public async Task<(HttpResponseMessage Response, List<KontaktAdresseViewModel> Data)> GetTeilnehmerAdressen(BaseTeilnehmer baseTeilnehmer)
        {
            var response = await this.http.PostAsJsonAsync($"api/teilnehmer/getTeilnehmerAdressen", baseTeilnehmer);
            if (response.IsSuccessStatusCode)
            {
                var data = await response.Content.ReadFromJsonAsync<List<KontaktAdresseViewModel>>();
                return (response, data);
            }

            return (response, null);
        }
        /// <summary>
        /// Reads a single address object, whereas GetTeilnehmerAdressen above returns the full list
        /// for the same participant body.
        /// </summary>
        public async Task<(HttpResponseMessage Response, KontaktAdresseViewModel Data)> GetTeilnehmerHauptAdresse(BaseTeilnehmer baseTeilnehmer)
        {
            var response = await this.http.PostAsJsonAsync($"api/teilnehmer/GetTeilnehmerHauptAdresse", baseTeilnehmer);
            if (response.IsSuccessStatusCode)
            {
                var data = await response.Content.ReadFromJsonAsync<KontaktAdresseViewModel>();
                return (response, data);
            }

            return (response, null);
        }

        /// <summary>
        /// Data is the address deserialized from the response body, not the object passed in, so
        /// callers that want the service's version of the saved address must use the returned one.
        /// </summary>
        public async Task<(HttpResponseMessage Response, KontaktAdresseViewModel Data)> SaveAdresse(KontaktAdresseViewModel kontaktadresse)
        {
            var response = await this.http.PostAsJsonAsync($"api/teilnehmer/saveTeilnehmerAdresse", kontaktadresse);
            if (response.IsSuccessStatusCode)
            {
                var data = await response.Content.ReadFromJsonAsync<KontaktAdresseViewModel>();
                return (response, data);
            }

            return (response, null);
        }
        /// <summary>
        /// As in every method here, the response is handed back undisposed next to Data, so the
        /// caller owns its lifetime.
        /// </summary>
        public async Task<(HttpResponseMessage Response, TeilnehmerProfilViewModel Data)> GetTeilnehmerProfil(BaseTeilnehmer baseTeilnehmer)
        {
            var response = await this.http.PostAsJsonAsync($"api/teilnehmer/GetProfil", baseTeilnehmer);
            if (response.IsSuccessStatusCode)
            {
                var data = await response.Content.ReadFromJsonAsync<TeilnehmerProfilViewModel>();
                return (response, data);
            }

            return (response, null);
        }
    }
}
