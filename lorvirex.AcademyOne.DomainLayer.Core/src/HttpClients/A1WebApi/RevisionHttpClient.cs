/*
 * Wraps an injected HttpClient to call the revision endpoints of a web API, using paths relative
 * to the client's base address. Each method sends one GET or POST and checks IsSuccessStatusCode.
 * Only on success does it read the body, as JSON or, for downloads, as a raw string. Otherwise it
 * returns null or false alongside the response. The HttpResponseMessage is always handed back, so
 * callers can tell a failed request from a genuine false or empty result. The class keeps no state
 * beyond the HttpClient.
 */
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Revision;
using System.Net.Http.Json;

namespace lorvirex.AcademyOne.DomainLayer.Core.HttpClients.A1WebApi;
public class RevisionHttpClient : IRevisionHttpClient
{
    /// <summary>
    /// Its BaseAddress and default request headers apply to every relative path used below.
    /// </summary>
    private readonly HttpClient http;

    public RevisionHttpClient(HttpClient httpClient)
    {
        http = httpClient;
    }

    /// <summary>
    /// Falls back to an empty string when the client or its BaseAddress is null, so callers never
    /// receive null.
    /// </summary>
    public string BaseAddress => http?.BaseAddress?.ToString() ?? "";

    public async Task<(HttpResponseMessage response, KorrektorViewModel korrektor)> GetCurrentKorrektorAsync()
    {
        // On a non-success status the view model is null. Network errors and malformed JSON
        // surface as exceptions from GetAsync or ReadFromJsonAsync.
        var response = await http.GetAsync("api/revision/getcurrentkorrektor");
        if (response.IsSuccessStatusCode)
        {
            var korrektor = await response.Content.ReadFromJsonAsync<KorrektorViewModel>();
            return (response, korrektor);
        }
        return (response, null);
    }

    public async Task<(HttpResponseMessage response, KorrektorViewModel korrektor)> LoginKorrektorAsync(LoginViewModel loginRequest)
    {
        // PostAsJsonAsync serializes loginRequest as the JSON request body.
        var response = await http.PostAsJsonAsync("api/revision/loginkorrektor", loginRequest);
        if (response.IsSuccessStatusCode)
        {
            var korrektor = await response.Content.ReadFromJsonAsync<KorrektorViewModel>();
            return (response, korrektor);
        }
        return (response, null);
    }

    public async Task<(HttpResponseMessage response, KorrektorUebersichtViewModel uebersicht)> GetStartseiteStatistikAsync()
    {
        var response = await http.GetAsync("api/revision/getkorrektorrevisiondata");
        if (response.IsSuccessStatusCode)
        {
            var uebersicht = await response.Content.ReadFromJsonAsync<KorrektorUebersichtViewModel>();
            return (response, uebersicht);
        }
        return (response, null);
    }

    public async Task<(HttpResponseMessage response, List<KorrektorDokumentViewModel> abgeschlossen)> GetAbgeschlosseneDokumenteAsync(VonBisViewModel vonBis)
    {
        // The date range travels in the body. Von and Bis are nullable, so either bound may be
        // sent as null.
        var response = await http.PostAsJsonAsync("api/revision/getabgeschlossenekorrekturen", vonBis);
        if (response.IsSuccessStatusCode)
        {
            var abgeschlossen = await response.Content.ReadFromJsonAsync<List<KorrektorDokumentViewModel>>();
            return (response, abgeschlossen);
        }
        return (response, null);
    }

    public async Task<(HttpResponseMessage response, List<KorrektorDokumentViewModel> offen)> GetOffeneDokumenteAsync()
    {
        var response = await http.GetAsync("api/revision/getoffenekorrekturen");
        if (response.IsSuccessStatusCode)
        {
            var offen = await response.Content.ReadFromJsonAsync<List<KorrektorDokumentViewModel>>();
            return (response, offen);
        }
        return (response, null);
    }

    public async Task<(HttpResponseMessage response, List<KorrektorDokumentViewModel> archiviert)> GetArchivierteDokumenteAsync(VonBisViewModel vonBis)
    {
        var response = await http.PostAsJsonAsync("api/revision/getarchiviertekorrekturen",vonBis);
        if (response.IsSuccessStatusCode)
        {
            var archiviert = await response.Content.ReadFromJsonAsync<List<KorrektorDokumentViewModel>>();
            return (response, archiviert);
        }
        return (response, null);
    }

    public async Task<(HttpResponseMessage response, List<KorrektorDokumentUploadViewModel> files)> GetManyDocuments(int directoryId)
    {
        // directoryId is embedded in the path. The result is a list of upload models for that
        // directory, or null on failure.
        var response = await http.GetAsync($"api/revision/GetManyDocuments/{directoryId}");
        if (response.IsSuccessStatusCode)
        {
            var archiviert = await response.Content.ReadFromJsonAsync<List<KorrektorDokumentUploadViewModel>>();
            return (response, archiviert);
        }
        return (response, null);
    }

    public async Task<(HttpResponseMessage response, bool success)> DeleteFile(int idFile)
    {
        // The deletion is requested with a GET. A false result can mean either the server's own
        // answer or a failed status, so the response must be checked to tell them apart.
        var response = await http.GetAsync($"api/revision/deleteFile/{idFile}");
        if (response.IsSuccessStatusCode)
        {
            var success = await response.Content.ReadFromJsonAsync<bool>();
            return (response, success);
        }
        return (response, false);
    }
    public async Task<(HttpResponseMessage response, string download)> DownloadFile(int idFile)
    {
        var response = await http.GetAsync($"api/revision/downloadFile/{idFile}");
        if (response.IsSuccessStatusCode)
        {
            // The body is read as plain text rather than JSON, so the content reaches the caller
            // exactly as the server wrote it.
            var download = await response.Content.ReadAsStringAsync();
            return (response, download);
        }
        return (response, null);
    }
    public async Task<(HttpResponseMessage response, string download)> DownloadMappe(int idDirecotry)
    {
        var response = await http.GetAsync($"api/revision/downloadMappe/{idDirecotry}");
        if (response.IsSuccessStatusCode)
        {
            var download = await response.Content.ReadAsStringAsync();
            return (response, download);
        }
        return (response, null);
    }

    public async Task<(HttpResponseMessage response, bool success)> ReturnRevision(int revisionId, bool bestanden)
    {
        // The bool is formatted with ToString. For example, revision 7 with bestanden true
        // requests api/revision/returnrevision/7/True.
        var response = await http.GetAsync($"api/revision/returnrevision/{revisionId}/{bestanden}");

        if (response.IsSuccessStatusCode)
        {
            var success = await response.Content.ReadFromJsonAsync<bool>();
            return (response, success);
        }
        return (response, false);
    }

    public async Task<(HttpResponseMessage response, bool success)> RevisionAbschließen(KorrektorDokumentViewModel revision, int bewertung)
    {
        // The grade goes into the path and the whole document model into the JSON body. For
        // example, bewertung 2 posts to api/revision/abschliessen/2.
        var response = await http.PostAsJsonAsync($"api/revision/abschliessen/{bewertung}", revision);

        if (response.IsSuccessStatusCode)
        {
            var success = await response.Content.ReadFromJsonAsync<bool>();
            return (response, success);
        }
        return (response, false);
    }
}
