/*
 * Wraps the participant endpoints of the web API: validating achievements, multi-file uploads,
 * exam and event registrations, booked, bookable and exam events, script details and lecturer
 * details. All calls go through the shared `http` client. Every method except GetPruefungsSeminare
 * POSTs a JSON body to a route under api/teilnehmer, with ids placed in the URL path. On a success
 * status the body is read as the expected type and returned with the response. Otherwise the
 * response is paired with null or 0, so callers must check the HttpResponseMessage to tell a
 * failed call from an empty answer. The four Veranstaltungen methods first write their filter
 * arguments into the passed BaseTeilnehmer, which changes the caller's object.
 */
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Teilnehmer;
using System.Net.Http.Json;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Veranstaltung;
using lorvirex.AcademyOne.Models.Core.Enums;

namespace lorvirex.AcademyOne.DomainLayer.Core.HttpClients.A1WebApi;

public partial class TeilnehmerHttpClient : ITeilnehmerHttpClient
{
    /// <summary>
    /// Sends the whole BaseTeilnehmer for validation and gives back the server's result only on a
    /// success status; a JSON null body also yields a null view model.
    /// </summary>
    public async Task<(HttpResponseMessage, TeilnehmerValidierungsResultViewModel?)>
        ValidateTeilnehmerLeistungenAsync(
            BaseTeilnehmer baseTeilnehmer)
    {
        

        var response = await http.PostAsJsonAsync("api/teilnehmer/ValidateTeilnehmer", baseTeilnehmer);

        if (response.IsSuccessStatusCode)
        {
            var resultVm = await response.Content.ReadFromJsonAsync<TeilnehmerValidierungsResultViewModel>();

            return (response, resultVm);
        }
        else
        {
            // The response is still returned on failure so the caller can read the status code or
            // error body.
            return (response, null);
        }
    }

    /// <summary>
    /// No body is read here; whether the submission worked can only be judged from the returned
    /// status code.
    /// </summary>
    public async Task<HttpResponseMessage> ArbeitEinreichen(TeilnehmerUploadViewModel upload)
    {
        var response = await http.PostAsJsonAsync("api/teilnehmer/ArbeitEinreichen", upload);
        return response;
    }

    /// <summary>
    /// The detail id goes into the path and the participant into the body, so an id of 42 posts to
    /// api/teilnehmer/getMultiUploads/42.
    /// </summary>
    public async Task<(HttpResponseMessage?, List<TeilnehmerUploadViewModel>?)> GetMultiUploads(
        BaseTeilnehmer baseTeilnehmer, int modulLzDetailId)
    {
        var response = await http.PostAsJsonAsync($"api/teilnehmer/getMultiUploads/{modulLzDetailId}", baseTeilnehmer);

        if (response.IsSuccessStatusCode)
        {
            var result = await response.Content.ReadFromJsonAsync<List<TeilnehmerUploadViewModel>?>();

            return (response, result);
        }
        else
        {
            return (response, null);
        }
    }

    /// <summary>
    /// Same request and result shape as GetMultiUploads, but keyed by an attempt id rather than a
    /// module detail id.
    /// </summary>
    public async Task<(HttpResponseMessage?, List<TeilnehmerUploadViewModel>?)> GetVersuchMultiUploads(BaseTeilnehmer baseTeilnehmer, int versuchId)
        {
        var response =
            await http.PostAsJsonAsync($"api/teilnehmer/getVersuchMultiUploads/{versuchId}", baseTeilnehmer);

        if (response.IsSuccessStatusCode)
        {
            var result = await response.Content.ReadFromJsonAsync<List<TeilnehmerUploadViewModel>?>();

            return (response, result);
        }
        else
        {
            return (response, null);
        }
        
    }

    /// <summary>
    /// On success, returns the upload view model that the server sends back, not the one passed in.
    /// </summary>
    public async Task<(HttpResponseMessage, TeilnehmerUploadViewModel?)> AddMultiUpload(
        TeilnehmerUploadViewModel upload)
    {
        var response = await http.PostAsJsonAsync("api/teilnehmer/addMultiUpload", upload);

        if (response.IsSuccessStatusCode)
        {
            var result = await response.Content.ReadFromJsonAsync<TeilnehmerUploadViewModel?>();
            return (response, result);
            }

        else
        {
            return (response, null);
        }
    }

    /// <summary>
    /// Removal is a POST to a removeMultiUpload route with the participant in the body, not an HTTP
    /// DELETE.
    /// </summary>
    public async Task<HttpResponseMessage?> DeleteMultiUpload(BaseTeilnehmer baseTeilnehmer,
        int uploadId)
    {
        var response = await http.PostAsJsonAsync($"api/teilnehmer/removeMultiUpload/{uploadId}", baseTeilnehmer);
        return response;
    }

    /// <summary>
    /// Returns only the raw response for the given module detail id; callers decide success from
    /// its status.
    /// </summary>
    public async Task<HttpResponseMessage?> ArbeitEinreichenMultiUpload(BaseTeilnehmer baseTeilnehmer,
        int modulLzDetailId)
    {
        var response =
            await http.PostAsJsonAsync($"api/teilnehmer/ArbeitEinreichenMultiUpload/{modulLzDetailId}",
                baseTeilnehmer);


        return response;
    }

    /// <summary>
    /// The server's answer is read as a plain bool and widened to bool?, so null in the tuple means
    /// the request failed, not that the server answered false.
    /// </summary>
    public async Task<(HttpResponseMessage?, bool?)> AddTeilnehmerPruefungsAnmeldung(BaseTeilnehmer baseTeilnehmer,
        int seminareinheitId)
    {
        var response =
            await http.PostAsJsonAsync($"api/teilnehmer/AddTeilnehmerPruefungsAnmeldung/{seminareinheitId}",
                baseTeilnehmer);

        if (response.IsSuccessStatusCode)
        {
            // A body that is not a JSON true or false makes this read throw instead of returning a
            // value.
            var result = await response.Content.ReadFromJsonAsync<bool>();

            return (response, result);
        }

        else
        {
            return (response, null);
        }
    }

    public async Task<(HttpResponseMessage?, bool?, TeilnehmerLeistung?)> RemoveTeilnehmerKlausurAnmeldung(
        BaseTeilnehmer baseTeilnehmer, int seminareinheitId, int modulLZDetailID)
    {
        // The route carries both ids in this order: seminar unit first, then module detail.
        var response = await http.PostAsJsonAsync($"api/teilnehmer/RemoveTeilnehmerKlausurAnmeldung/{seminareinheitId}/{modulLZDetailID}", baseTeilnehmer);

        if (response.IsSuccessStatusCode)
        {
            var resultVm = await response.Content.ReadFromJsonAsync<TeilnehmerLeistung>();
            
            // The flag is derived rather than read: true when the body holds a TeilnehmerLeistung,
            // false when it is JSON null, and null only when the status failed.
            return (response, resultVm != null, resultVm);
        }
        else
        {
            return (response, null, null);
        }
    }

    public async Task<(HttpResponseMessage?, bool?, TeilnehmerLeistung?)> AddTeilnehmerKlausurAnmeldung(BaseTeilnehmer baseTeilnehmer, int seminarEinheitId, int? workshopId, int modulLZDetailID)
    {
        // The route order differs from the parameter order, with workshopId last. A null
        // workshopId interpolates as empty, so 5, 7 and null give
        // .../AddTeilnehmerKlausurAnmeldung/5/7/, while workshop 3 gives .../5/7/3.
        var response = await http.PostAsJsonAsync($"api/teilnehmer/AddTeilnehmerKlausurAnmeldung/{seminarEinheitId}/{modulLZDetailID}/{workshopId}", baseTeilnehmer);

        if (response.IsSuccessStatusCode)
        {
            var resultVm = await response.Content.ReadFromJsonAsync<TeilnehmerLeistung>();
            
            return (response, resultVm != null, resultVm);
        }
        else
        {
            return (response, null, null);
        }
        
    }

    public async Task<(HttpResponseMessage, List<TeilnehmerEvent>?)> GetGebuchteVeranstaltungen(
    BaseTeilnehmer baseTeilnehmer, Guid? teilnehmerModulId = null,
    List<SeminarFormen>? seminarformen = null, DateTime? datumVon = null)
    {
        // All three filters are assigned on every call, so an omitted argument overwrites an
        // earlier value with null. The mutated BaseTeilnehmer keeps these values after the call
        // returns.
        baseTeilnehmer.CurrentTeilnehmerModulId = teilnehmerModulId;
        baseTeilnehmer.CurrentSeminarformen = seminarformen;
        baseTeilnehmer.CurrentDateVonFilter = datumVon;


        var url = "api/teilnehmer/GetGebuchteVeranstaltungenExt";

        var response = await http.PostAsJsonAsync(url, baseTeilnehmer);

        if (response.IsSuccessStatusCode)
        {
            var list = await response.Content.ReadFromJsonAsync<List<TeilnehmerEvent>>();

            return (response, list);
        }
        else
        {
            return (response, null);
        }
    }

    /// <summary>
    /// Uses the same filter handling as GetGebuchteVeranstaltungen but returns a count.
    /// </summary>
    public async Task<(HttpResponseMessage, int)> CountGebuchteVeranstaltungen(BaseTeilnehmer baseTeilnehmer,
        Guid? teilnehmerModulId = null,
        List<SeminarFormen>? seminarformen = null, DateTime? datumVon = null)
    {
        baseTeilnehmer.CurrentTeilnehmerModulId = teilnehmerModulId;
        baseTeilnehmer.CurrentSeminarformen = seminarformen;
        baseTeilnehmer.CurrentDateVonFilter = datumVon;


        var url = "api/teilnehmer/CountGebuchteVeranstaltungen";

        var response = await http.PostAsJsonAsync(url, baseTeilnehmer);

        if (response.IsSuccessStatusCode)
        {
            var list = await response.Content.ReadFromJsonAsync<int>();

            return (response, list);
        }
        else
        {
            // A failed call returns 0, the same value as an empty result, so the status code is
            // the only way to tell the two apart.
            return (response, 0);
        }
    }

    public async Task<(HttpResponseMessage, int)> CountBuchbareVeranstaltungen(BaseTeilnehmer baseTeilnehmer,
        Guid? teilnehmerModulId = null,
        List<SeminarFormen>? seminarformen = null)
    {
        // Only the module and form filters are set here; CurrentDateVonFilter is left untouched,
        // so whatever value the object already carries is serialized with it.
        baseTeilnehmer.CurrentTeilnehmerModulId = teilnehmerModulId;
        baseTeilnehmer.CurrentSeminarformen = seminarformen;


        var url = "api/teilnehmer/CountBuchbareVeranstaltungen";

        var response = await http.PostAsJsonAsync(url, baseTeilnehmer);

        if (response.IsSuccessStatusCode)
        {
            var list = await response.Content.ReadFromJsonAsync<int>();

            return (response, list);
        }
        else
        {
            return (response, 0);
        }
    }

    /// <summary>
    /// Takes no date filter and leaves CurrentDateVonFilter unchanged before posting the
    /// participant.
    /// </summary>
    public async Task<(HttpResponseMessage, List<SeminarViewModel>)> GetBuchbareVeranstaltungen(
        BaseTeilnehmer baseTeilnehmer, Guid? teilnehmerModulId = null, List<SeminarFormen>? seminarformen = null)
    {
        baseTeilnehmer.CurrentTeilnehmerModulId = teilnehmerModulId;
        baseTeilnehmer.CurrentSeminarformen = seminarformen;


        var url = "api/teilnehmer/GetBuchbareVeranstaltungen";

        var response = await http.PostAsJsonAsync(url, baseTeilnehmer);

        if (response.IsSuccessStatusCode)
        {
            var list = await response.Content.ReadFromJsonAsync<List<SeminarViewModel>>();

            // On success, a JSON null body becomes an empty list, while a failed status yields
            // null, so the list itself shows which case occurred.
            return (response, list ?? new List<SeminarViewModel>());
        }
        else
        {
            return (response, null);
        }
    }

    public async Task<(HttpResponseMessage?, TeilnehmerSeminarEinheitViewModel?)>
        GetTeilnehmerSeminarEinheit(BaseTeilnehmer baseTeilnehmer, int seminareinheitId)
    {
        // The seminar unit id goes in the path and the participant in the body; the view model is
        // returned only for a success status.
        var response = await http.PostAsJsonAsync($"api/teilnehmer/getTeilnehmerSeminareinheit/{seminareinheitId}", baseTeilnehmer);

        if (response.IsSuccessStatusCode)
        {
            var teilnehmerSeminarEinheitVM = await response.Content.ReadFromJsonAsync<TeilnehmerSeminarEinheitViewModel>();

            return (response, teilnehmerSeminarEinheitVM);
        }
        else
        {
            return (response, null);
        }
    }

    public async Task<(HttpResponseMessage?, bool?)> DeleteTeilnehmerVeranstaltungAnmeldung(
        BaseTeilnehmer baseTeilnehmer,
        int seminareinheitId)
    {
        // Cancellation is sent as a POST; as with the other registration calls, a null flag means
        // failure, not a false answer.
        var response =
            await http.PostAsJsonAsync($"api/teilnehmer/deleteTeilnehmerVeranstaltungsAnmeldung/{seminareinheitId}",
                baseTeilnehmer);

        if (response.IsSuccessStatusCode)
        {
            var result = await response.Content.ReadFromJsonAsync<bool>();

            return (response, result);
        }
        else
        {
            return (response, null);
        }
    }

    public async Task<(HttpResponseMessage?, bool?)> AddTeilnehmerVeranstaltungsAnmeldung(
        BaseTeilnehmer baseTeilnehmer, int seminareinheitId, bool onlyDokumente, bool addPruefungsGebuehr)
    {
        // Both flags are written into the path as bool.ToString(), so unit 9 with true and false
        // posts to .../addTeilnehmerVeranstaltungsAnmeldung/9/True/False.
        var response =
            await http.PostAsJsonAsync(
                $"api/teilnehmer/addTeilnehmerVeranstaltungsAnmeldung/{seminareinheitId}/{onlyDokumente}/{addPruefungsGebuehr}",
                baseTeilnehmer);

        if (response.IsSuccessStatusCode)
        {
            var result = await response.Content.ReadFromJsonAsync<bool>();

            return (response, result);
        }
        else
        {
            return (response, null);
        }
    }

    /// <summary>
    /// This is the only GET here and sends no participant. The enum is cast to its integer value
    /// for the path, and the template segment is appended only when an id is given.
    /// </summary>
    public async Task<(HttpResponseMessage, List<TeilnehmerSeminarEinheitViewModel> VM)> GetPruefungsSeminare(SeminarFormen seminarForm, int? seminarTemplateId = null)
    {
        var url = seminarTemplateId == null
            ? $"api/teilnehmer/getPruefungsSeminare/{(int)seminarForm}"
            : $"api/teilnehmer/getPruefungsSeminare/{(int)seminarForm}/{seminarTemplateId.Value}";

        var response = await http.GetAsync(url);

        if (response.IsSuccessStatusCode)
        {

            var list = await response.Content.ReadFromJsonAsync<List<TeilnehmerSeminarEinheitViewModel>>();


            // As in GetBuchbareVeranstaltungen, a null body on success becomes an empty list,
            // while a failed status returns null.
            return (response, list ?? new List<TeilnehmerSeminarEinheitViewModel>());
        }
        else
        {
            return (response, null);
        }
    }

    public async Task<(HttpResponseMessage, SeminarSkripteViewModel)> GetSkriptDetail(
        SeminarSkripteViewModel skript)
    {
    
        // Posts the skript view model itself as the request and returns the server's filled
        // version on success, or null otherwise.
        var response = await http.PostAsJsonAsync($"api/teilnehmer/GetSkriptDetails", skript);

        if (response.IsSuccessStatusCode)
        {
            var skriptVm = await response.Content.ReadFromJsonAsync<SeminarSkripteViewModel>();
            return (response, skriptVm);
        }
        else
        {
            return (response, null);
        }
    }

    public async Task<(HttpResponseMessage, List<DozentenViewModel>?)> GetDozentenDetails(int[] dozentIds)
    {

        // The id array is serialized as a plain JSON array body, so ids 3 and 8 are sent as [3,8].
        var response = await http.PostAsJsonAsync($"api/teilnehmer/GetDozentenDetails", dozentIds);

        if (response.IsSuccessStatusCode)
        {
            var dozentenVm = await response.Content.ReadFromJsonAsync<List<DozentenViewModel>>();
            return (response, dozentenVm);
        }
        else
        {
            return (response, null);
        }
    }
}
