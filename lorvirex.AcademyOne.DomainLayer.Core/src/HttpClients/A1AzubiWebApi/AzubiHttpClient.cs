/*
 * Wraps an injected HttpClient with typed calls to the Azubi web API under api/azubi/v2,
 * serializing requests and deserializing responses as JSON. Most methods return a tuple of the raw
 * HttpResponseMessage and a typed body, and the body is read only when the status code is a
 * success. The types chain together: LoginAzubiAsync or GetCurrentAzubiAsync yields a
 * CampusAzubiViewModel, GetAzubiAsync posts it to fetch an AzubiViewModel, and SaveAzubiAsync puts
 * that model back. The remaining calls load lookup lists, upsert or delete detail records by id,
 * and handle registration, password recovery and file downloads.
 */
using System.Net.Http.Json;

using lorvirex.AcademyOne.DomainLayer.Core.ViewModels;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Azubis;

using Azubi_Model;

namespace lorvirex.AcademyOne.DomainLayer.Core.HttpClients.A1AzubiWebApi;

/// <summary>
/// No per-call state is held, so the only state shared across calls is the injected client with its
/// base address and default headers.
/// </summary>
public class AzubiHttpClient
{
    /// <summary>
    /// Every request is sent through this client, and relative URIs are resolved against its
    /// BaseAddress.
    /// </summary>
    private readonly HttpClient http;

    public AzubiHttpClient(HttpClient httpClient)
    {
        http = httpClient;
    }

    /// <summary>
    /// Calls ToString on BaseAddress directly, so reading this property throws a
    /// NullReferenceException if the injected client was built without a base address.
    /// </summary>
    public string BaseAddress => http.BaseAddress.ToString();

    /// <summary>
    /// A non-success status does not throw; the caller gets the response plus null and must inspect
    /// the status itself. Transport failures still surface as exceptions from GetAsync.
    /// </summary>
    public async Task<(HttpResponseMessage, CampusAzubiViewModel?)> GetCurrentAzubiAsync()
    {
        var response = await http.GetAsync("api/azubi/v2/getcurrentazubi");

        if (response.IsSuccessStatusCode)
        {
            // Can still return null on success if the body is the JSON literal null, and malformed
            // JSON throws instead of returning null.
            var result = await response.Content.ReadFromJsonAsync<CampusAzubiViewModel?>();
            return (response, result);
        }

        // The response is handed back undisposed here and in every other method, so the caller
        // owns it and its content.
        return (response, null);
    }

    /// <summary>
    /// Posts the credentials as JSON and, on success, returns the same campus-level model that
    /// GetCurrentAzubiAsync yields.
    /// </summary>
    public async Task<(HttpResponseMessage, CampusAzubiViewModel?)> LoginAzubiAsync(LoginViewModel loginRequest)
    {
        var response = await http.PostAsJsonAsync("api/azubi/v2/loginazubi", loginRequest);

        if (response.IsSuccessStatusCode)
        {
            var result = await response.Content.ReadFromJsonAsync<CampusAzubiViewModel?>();
            return (response, result);
        }

        return (response, null);
    }

    /// <summary>
    /// Sends the campus model in a POST body rather than as a query parameter, and gets back the
    /// full AzubiViewModel that SaveAzubiAsync later accepts.
    /// </summary>
    public async Task<(HttpResponseMessage, AzubiViewModel?)> GetAzubiAsync(CampusAzubiViewModel campusAzubi)
    {
        var response = await http.PostAsJsonAsync("api/azubi/v2/getazubi", campusAzubi);

        if (response.IsSuccessStatusCode)
        {
            var azubi = await response.Content.ReadFromJsonAsync<AzubiViewModel?>();
            return (response, azubi);
        }

        return (response, null);
    }

    /// <summary>
    /// The response body is never read, so success can be judged only by the status code of the
    /// returned response.
    /// </summary>
    public async Task<HttpResponseMessage> SaveAzubiAsync(AzubiViewModel campusAzubi)
    {
        return await http.PutAsJsonAsync("api/azubi/v2/saveazubi", campusAzubi);
    }

    /// <summary>
    /// Unlike the first calls, this URI and those below start with a slash, so they resolve from
    /// the host root. Any path segment in BaseAddress is dropped for them but kept for the
    /// api/azubi calls above.
    /// </summary>
    public async Task<(HttpResponseMessage, List<AnredeViewModel>?)> GetAnreden()
    {
        var response = await http.GetAsync("/api/azubi/v2/getanreden");

        if (response.IsSuccessStatusCode)
        {
            var anreden = await response.Content.ReadFromJsonAsync<List<AnredeViewModel>?>();
            return (response, anreden);
        }

        return (response, null);
    }

    public async Task<(HttpResponseMessage, List<StandorteViewModel>?)> GetStandorte()
    {
        var response = await http.GetAsync("/api/azubi/v2/getstandorte");

        if (response.IsSuccessStatusCode)
        {
            var standorte = await response.Content.ReadFromJsonAsync<List<StandorteViewModel>?>();
            return (response, standorte);
        }

        return (response, null);
    }

    /// <summary>
    /// The method name is singular, but it calls the getbetriebsarten endpoint and returns a list.
    /// </summary>
    public async Task<(HttpResponseMessage, List<BetriebsartViewModel>?)> GetBetriebsart()
    {
        var response = await http.GetAsync("/api/azubi/v2/getbetriebsarten");

        if (response.IsSuccessStatusCode)
        {
            var betriebsarten = await response.Content.ReadFromJsonAsync<List<BetriebsartViewModel>?>();
            return (response, betriebsarten);
        }

        return (response, null);
    }

    public async Task<(HttpResponseMessage, List<KontaktartViewModel>?)> GetKontaktarten()
    {
        var response = await http.GetAsync("/api/azubi/v2/getkontaktarten");

        if (response.IsSuccessStatusCode)
        {
            var kontaktarten = await response.Content.ReadFromJsonAsync<List<KontaktartViewModel>?>();
            return (response, kontaktarten);
        }

        return (response, null);
    }

    public async Task<(HttpResponseMessage, List<AzubiWerbeartViewModel>?)> GetWerbearten()
    {
        var response = await http.GetAsync("/api/azubi/v2/getwerbearten");

        if (response.IsSuccessStatusCode)
        {
            // The local is named kontaktarten but holds advertising types (Werbearten).
            var kontaktarten = await response.Content.ReadFromJsonAsync<List<AzubiWerbeartViewModel>?>();
            return (response, kontaktarten);
        }

        return (response, null);
    }

    public async Task<(HttpResponseMessage, List<LandViewModel>?)> GetLaender()
    {
        var response = await http.GetAsync("/api/azubi/v2/GetLaender");

        if (response.IsSuccessStatusCode)
        {
            var laender = await response.Content.ReadFromJsonAsync<List<LandViewModel>?>();
            return (response, laender);
        }

        return (response, null);
    }

    public async Task<(HttpResponseMessage, List<AzubiTaetigkeitViewModel>?)> GetTaetigkeiten()
    {
        var response = await http.GetAsync("/api/azubi/v2/gettaetigkeiten");

        if (response.IsSuccessStatusCode)
        {
            var taetigkeiten = await response.Content.ReadFromJsonAsync<List<AzubiTaetigkeitViewModel>?>();
            return (response, taetigkeiten);
        }

        return (response, null);
    }

    /// <summary>
    /// Inserts and updates go through a single PUT, and the returned detail is whatever the server
    /// serializes back, not the object that was passed in.
    /// </summary>
    public async Task<(HttpResponseMessage, AzubiTaetigkeitDetailViewModel?)> InsertOrUpdateAzubiTaetigkeitDetail(AzubiTaetigkeitDetailViewModel azubiTaetigkeit)
    {
        var response = await http.PutAsJsonAsync("/api/azubi/v2/updatetaetigkeit", azubiTaetigkeit);

        if (response.IsSuccessStatusCode)
        {
            var azubiTaetigkeitDetail = await response.Content.ReadFromJsonAsync<AzubiTaetigkeitDetailViewModel?>();
            return (response, azubiTaetigkeitDetail);
        }

        return (response, null);
    }

    /// <summary>
    /// The id is interpolated straight into the path, so for example 42 becomes
    /// /api/azubi/v2/deletetaetigkeit/42. The raw response is returned without checking its status.
    /// </summary>
    public async Task<HttpResponseMessage> DeleteAzubiTaetigkeitDetail(int azubiTaetigkeitId)
    {
        var response = await http.DeleteAsync($"/api/azubi/v2/deletetaetigkeit/{azubiTaetigkeitId}");
        return response;
    }

    public async Task<(HttpResponseMessage, List<AzubiAusbildungViewModel>?)> GetAusbildungen()
    {
        var response = await http.GetAsync("/api/azubi/v2/getausbildungen");

        if (response.IsSuccessStatusCode)
        {
            // The local is named taetigkeiten but holds training entries (Ausbildungen).
            var taetigkeiten = await response.Content.ReadFromJsonAsync<List<AzubiAusbildungViewModel>?>();
            return (response, taetigkeiten);
        }

        return (response, null);
    }

    /// <summary>
    /// Follows the same PUT-based upsert pattern as the Taetigkeit detail, and returns null when
    /// the status is not a success.
    /// </summary>
    public async Task<(HttpResponseMessage, AzubiAusbildungDetailViewModel?)> InsertOrUpdateAzubiAusbildungDetail(AzubiAusbildungDetailViewModel azubiAusbildung)
    {
        var response = await http.PutAsJsonAsync("/api/azubi/v2/updateausbildung", azubiAusbildung);

        if (response.IsSuccessStatusCode)
        {
            var azubiTaetigkeitDetail = await response.Content.ReadFromJsonAsync<AzubiAusbildungDetailViewModel?>();
            return (response, azubiTaetigkeitDetail);
        }

        return (response, null);
    }

    public async Task<HttpResponseMessage> DeleteAzubiAusbildungDetail(int azubiAusbildungId)
    {
        var response = await http.DeleteAsync($"/api/azubi/v2/deleteausbildung/{azubiAusbildungId}");
        return response;
    }

    public async Task<(HttpResponseMessage, List<AzubiJobArtViewModel>?)> GetJobarten()
    {
        var response = await http.GetAsync("/api/azubi/v2/getjobarten");

        if (response.IsSuccessStatusCode)
        {
            var jobarten = await response.Content.ReadFromJsonAsync<List<AzubiJobArtViewModel>?>();
            return (response, jobarten);
        }

        return (response, null);
    }

    /// <summary>
    /// Upserts a work-experience entry with the same tuple contract: the server's copy on success,
    /// otherwise null alongside the response.
    /// </summary>
    public async Task<(HttpResponseMessage, AzubiBerufserfahrungDetailViewModel?)> InsertOrUpdateAzubiBerufserfahrungDetail(AzubiBerufserfahrungDetailViewModel azubiBerufserfahrung)
    {
        var response = await http.PutAsJsonAsync("/api/azubi/v2/updateberufserfahrung", azubiBerufserfahrung);

        if (response.IsSuccessStatusCode)
        {
            var azubiBerufserfahrungDetail = await response.Content.ReadFromJsonAsync<AzubiBerufserfahrungDetailViewModel?>();
            return (response, azubiBerufserfahrungDetail);
        }

        return (response, null);
    }

    public async Task<HttpResponseMessage> DeleteAzubiBerufserfahrungDetail(int azubiBerufserfahrungId)
    {
        var response = await http.DeleteAsync($"/api/azubi/v2/deleteberufserfahrung/{azubiBerufserfahrungId}");
        return response;
    }

    public async Task<(HttpResponseMessage, List<AzubiPlzGebieteViewModel>?)> GetPlzGebiete()
    {
        var response = await http.GetAsync("/api/azubi/v2/getplzgebiete");

        if (response.IsSuccessStatusCode)
        {
            var plzGebiete = await response.Content.ReadFromJsonAsync<List<AzubiPlzGebieteViewModel>?>();
            return (response, plzGebiete);
        }

        return (response, null);
    }

    /// <summary>
    /// Upserts a postal-code area entry, and returns the server's copy only when the status is a
    /// success.
    /// </summary>
    public async Task<(HttpResponseMessage, AzubiPlzGebieteDetailsViewModel?)> InsertOrUpdatePlzGebietDetail(AzubiPlzGebieteDetailsViewModel azubiPlzGebiet)
    {
        var response = await http.PutAsJsonAsync("/api/azubi/v2/updateplzgebiet", azubiPlzGebiet);

        if (response.IsSuccessStatusCode)
        {
            var azubiPlzGebietDetail = await response.Content.ReadFromJsonAsync<AzubiPlzGebieteDetailsViewModel?>();
            return (response, azubiPlzGebietDetail);
        }

        return (response, null);
    }

    public async Task<HttpResponseMessage> DeleteAzubiPlzGebietDetail(int azubiPlzGebietId)
    {
        var response = await http.DeleteAsync($"/api/azubi/v2/deleteplzgebiet/{azubiPlzGebietId}");
        return response;
    }

    public async Task<(HttpResponseMessage, List<AzubiUploadTypViewModel>?)> GetUploadTypen()
    {
        var response = await http.GetAsync("/api/azubi/v2/getuploadtypen");

        if (response.IsSuccessStatusCode)
        {
            var uploadTypen = await response.Content.ReadFromJsonAsync<List<AzubiUploadTypViewModel>?>();
            return (response, uploadTypen);
        }

        return (response, null);
    }

    /// <summary>
    /// The parameter is named azubiPlzGebiet but carries an upload detail, and it is sent to the
    /// updateupload endpoint.
    /// </summary>
    public async Task<(HttpResponseMessage, AzubiUploadDetailViewModel?)> InsertOrUpdateUploadDetail(AzubiUploadDetailViewModel azubiPlzGebiet)
    {
        var response = await http.PutAsJsonAsync("/api/azubi/v2/updateupload", azubiPlzGebiet);

        if (response.IsSuccessStatusCode)
        {
            var azubiUploadDetail = await response.Content.ReadFromJsonAsync<AzubiUploadDetailViewModel?>();
            return (response, azubiUploadDetail);
        }

        return (response, null);
    }

    public async Task<HttpResponseMessage> DeleteAzubiUploadDetail(int azubiUploadId)
    {
        var response = await http.DeleteAsync($"/api/azubi/v2/deleteupload/{azubiUploadId}");
        return response;
    }

    /// <summary>
    /// The bool is derived only from IsSuccessStatusCode, and the response body is never read.
    /// </summary>
    public async Task<(HttpResponseMessage, bool)> PasswortVergessen(PasswortVergessenViewModel model)
    {
        var response = await http.PostAsJsonAsync("/api/azubi/v2/PasswordRecover", model);

        if (response.IsSuccessStatusCode)
        {
            return (response, true);
        }

        return (response, false);

    }

    /// <summary>
    /// The nullable bool comes from the response body on success. Null means either a failed status
    /// or a JSON null body, so callers must check the response to tell the two apart.
    /// </summary>
    public async Task<(HttpResponseMessage, bool?)> RegisterAzubi(RegistrierungAzubiViewModel azubi)
    {
        var response = await http.PostAsJsonAsync("/api/azubi/v2/registerazubi", azubi);

        if (response.IsSuccessStatusCode)
        {
            // Named mailSent, and its value is whatever boolean the server returns.
            var mailSent = await response.Content.ReadFromJsonAsync<bool?>();
            return (response, mailSent);
        }

        return (response, null);
    }

    /// <summary>
    /// A non-success status yields false, so false alone does not mean that no duplicate exists.
    /// Callers must check the response status before trusting the flag.
    /// </summary>
    public async Task<(HttpResponseMessage, bool)> CheckDublette(RegistrierungAzubiViewModel azubi)
    {
        var response = await http.PostAsJsonAsync("/api/azubi/v2/CheckDublette", azubi);

        if (response.IsSuccessStatusCode)
        {
            // Reads a non-nullable bool, so a JSON null body throws rather than defaulting to
            // false.
            var result = await response.Content.ReadFromJsonAsync<bool>();
            return (response, result);
        }

        return (response, false);
    }

    /// <summary>
    /// Uses GET with the id in the path and, on success, returns an Upload model deserialized from
    /// JSON rather than a raw byte stream.
    /// </summary>
    public async Task<(HttpResponseMessage, Upload?)> RenewAnmeldung(int azubiId)
    {
        var response = await http.GetAsync($"/api/azubi/v2/renewAnmeldebestaetigung/{azubiId}");

        if (response.IsSuccessStatusCode)
        {
            var file = await response.Content.ReadFromJsonAsync<Azubi_Model.Upload?>();
            return (response, file);
        }

        return (response, null);
    }

    /// <summary>
    /// The file arrives as an Upload object inside the JSON body and is only as complete as the
    /// server's serialization of it. Null is returned on any non-success status.
    /// </summary>
    public async Task<(HttpResponseMessage, Upload?)> DownloadFile(int uploadId)
    {
        var response = await http.GetAsync($"/api/azubi/v2/getupload/{uploadId}");

        if (response.IsSuccessStatusCode)
        {
            var file = await response.Content.ReadFromJsonAsync<Azubi_Model.Upload?>();
            return (response, file);
        }

        return (response, null);
    }
}
