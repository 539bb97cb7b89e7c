/*
 * Wraps the participant web API for module details, teaching units, documents, grades,
 * evaluations, medical certificates, web tests and multiple-choice exams. Every method sends one
 * request through the shared `http` client (mostly POST with a JSON body, a few GETs with
 * path-only parameters) and hands back the raw response paired with the decoded body. On a
 * non-success status the second value is null or false and the body is not read, so callers tell
 * failure apart by checking the response status.
 */
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Teilnehmer;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Webtest;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Text.Json;
using System.Threading.Tasks;

namespace lorvirex.AcademyOne.DomainLayer.Core.HttpClients.A1WebApi;

public partial class TeilnehmerHttpClient : ITeilnehmerHttpClient
{
    /// <summary>
    /// The nullable flag is interpolated into the path, so the default produces
    /// ".../getTeilnehmerModulDetails/True" and null leaves an empty trailing segment. The Guid
    /// itself travels as the JSON body, not in the URL.
    /// </summary>
    public async Task<(HttpResponseMessage, TeilnehmerModulDetailsViewModel)> GetTeilnehmerModulDetailsAsync(Guid teilnehmermodulId, bool? loadDetails = true)
    {
        var response = await http.PostAsJsonAsync($"api/teilnehmer/getTeilnehmerModulDetails/{loadDetails}", teilnehmermodulId);
        if (response.IsSuccessStatusCode)
        {
            // Only reached on a 2xx status; the body is deserialized as JSON, so an empty success
            // body would make this call throw rather than return null.
            TeilnehmerModulDetailsViewModel result = await response.Content.ReadFromJsonAsync<TeilnehmerModulDetailsViewModel>();
            return (response, result);
        }
        return (response, null);
    }

    /// <summary>
    /// The participant object is the request body and the module id is a path segment; a success
    /// yields the module's teaching units as a list.
    /// </summary>
    public async Task<(HttpResponseMessage, List<StudiumLhModulViewModel>)> GetTeilnehmerModulLehreinheitenAsync(BaseTeilnehmer baseTeilnehmer, Guid modulId)
    {
        var response = await http.PostAsJsonAsync($"api/teilnehmer/GetTeilnehmerModulLehreinheiten/{modulId}", baseTeilnehmer);
        if (response.IsSuccessStatusCode)
        {
            List<StudiumLhModulViewModel> result = await response.Content.ReadFromJsonAsync<List<StudiumLhModulViewModel>>();
            return (response, result);
        }
        return (response, null);
    }

    public async Task<(HttpResponseMessage, List<ModulDokumenteViewModel>)> GetTeilnehmerModulDokumente(BaseTeilnehmer baseTeilnehmer, Guid modulId, int? dokumentTyp = null)
    {
        // A null document type interpolates as an empty string, giving a path ending in
        // "{modulId}/", so the server receives no type filter segment.
        var response = await http.PostAsJsonAsync($"api/teilnehmer/GetTeilnehmerModulDokumente/{modulId}/{dokumentTyp}", baseTeilnehmer);
        if (response.IsSuccessStatusCode)
        {
            List<ModulDokumenteViewModel> result = await response.Content.ReadFromJsonAsync<List<ModulDokumenteViewModel>>();
            return (response, result);
        }
        return (response, null);
    }

    public async Task<(HttpResponseMessage, decimal?)> GetAktuelleModulDurchschnittsNoteAsync(BaseTeilnehmer baseTeilnehmer)
    {
        var response = await http.PostAsJsonAsync("api/teilnehmer/GetAktuelleModulDurchschnittsNote", baseTeilnehmer);
        // A 204 reply counts as success but has no body, and reading JSON from empty content
        // throws, so it is routed to the null result. Here null therefore means either failure or
        // "no average available", and only the status code separates the two.
        if (response.IsSuccessStatusCode && response.StatusCode != HttpStatusCode.NoContent)
        {
            decimal? result = await response.Content.ReadFromJsonAsync<decimal?>();
            return (response, result);
        }
        return (response, null);
    }

    /// <summary>
    /// Posts the string as a JSON string literal; the "/True" segment is appended only when the PDF
    /// is requested, otherwise the bare route is used.
    /// </summary>
    public async Task<(HttpResponseMessage, StudiumLhModulViewModel)> GetDokumentDetailsAsync(string druckVorstufe, bool includePdf = false)
    {
        var url = "api/teilnehmer/GetLehreinheitDokumentDetails";
        if (includePdf)
            url = $"api/teilnehmer/GetLehreinheitDokumentDetails/{includePdf}";
        var response = await http.PostAsJsonAsync(url, druckVorstufe);
        if (response.IsSuccessStatusCode)
        {
            var dokument = await response.Content.ReadFromJsonAsync<StudiumLhModulViewModel>();
            return (response, dokument);
        }
        return (response, null);
    }

    /// <summary>
    /// Sends the whole document view model and returns the server's filled-in copy, leaving the
    /// passed instance unchanged.
    /// </summary>
    public async Task<(HttpResponseMessage, ModulDokumenteViewModel)> GetMaterialDetailsAsync(ModulDokumenteViewModel modulDokument)
    {
        var url = "api/teilnehmer/GetMaterialDokumentDetails";
        var response = await http.PostAsJsonAsync(url, modulDokument);
        if (response.IsSuccessStatusCode)
        {
            var dokument = await response.Content.ReadFromJsonAsync<ModulDokumenteViewModel>();
            return (response, dokument);
        }
        return (response, null);
    }

    /// <summary>
    /// Returns the server's boolean verdict on success and false on failure, so a false result
    /// needs the response status to tell a rejected update from a failed request.
    /// </summary>
    public async Task<(HttpResponseMessage, bool)> SetModulDokumentPosition(ModulDokumenteViewModel modulDokument)
    {
        var url = "api/teilnehmer/SetModulDokumentPosition";
        var response = await http.PostAsJsonAsync(url, modulDokument);
        if (response.IsSuccessStatusCode)
        {
            var dokument = await response.Content.ReadFromJsonAsync<bool>();
            return (response, dokument);
        }
        return (response, false);
    }

    /// <summary>
    /// Same request pattern as the module document position update, but for a study material item
    /// posted to its own route.
    /// </summary>
    public async Task<(HttpResponseMessage, bool)> SetStudiumDokumentPosition(TeilnehmerStudienmaterialViewModel studiumDokument)
    {
        var url = "api/teilnehmer/SetStudiumDokumentPosition";
        var response = await http.PostAsJsonAsync(url, studiumDokument);
        if (response.IsSuccessStatusCode)
        {
            var dokument = await response.Content.ReadFromJsonAsync<bool>();
            return (response, dokument);
        }
        return (response, false);
    }

    public async Task<(HttpResponseMessage, TeilnehmerModulEvaluationViewModel)> GetTeilnehmerModulEvaluation(BaseTeilnehmer teilnehmer, Guid modulId)
    {
        // The route always carries a trailing slash after the module id; the participant goes in
        // the body.
        var url = $"api/teilnehmer/GetTeilnehmerModulEvaluation/{modulId}/";
        var response = await http.PostAsJsonAsync(url, teilnehmer);
        if (response.IsSuccessStatusCode)
        {
            var evaluation = await response.Content.ReadFromJsonAsync<TeilnehmerModulEvaluationViewModel>();
            return (response, evaluation);
        }
        return (response, null);
    }

    /// <summary>
    /// As with the position updates, false can mean either a server-side "not saved" or an
    /// unsuccessful status.
    /// </summary>
    public async Task<(HttpResponseMessage, bool)> SaveModulEvaluation(TeilnehmerModulEvaluationViewModel modulEvaluation)
    {
        var url = "api/teilnehmer/SaveModulEvaluation";
        var response = await http.PostAsJsonAsync(url, modulEvaluation);
        if (response.IsSuccessStatusCode)
        {
            var dokument = await response.Content.ReadFromJsonAsync<bool>();
            return (response, dokument);
        }
        return (response, false);
    }


    /// <summary>
    /// Differs from the general performance lookup further down only in its route; neither takes a
    /// module filter in the body.
    /// </summary>
    public async Task<(HttpResponseMessage, List<TeilnehmerLeistung>)> GetTeilnehmerModulLeistungenAsync(BaseTeilnehmer baseTeilnehmer)
    {
        var response = await http.PostAsJsonAsync("api/teilnehmer/GetTeilnehmerModulleistungen", baseTeilnehmer);
        if (response.IsSuccessStatusCode)
        {
            List<TeilnehmerLeistung> leistungen = await response.Content.ReadFromJsonAsync<List<TeilnehmerLeistung>>();
            return (response, leistungen);
        }
        return (response, null);
    }

    public async Task<(HttpResponseMessage, List<TeilnehmerAttestViewModel>)> GetTeilnehmerAtteste(BaseTeilnehmer baseTeilnehmer)
    {
        var response = await http.PostAsJsonAsync("api/teilnehmer/GetAtteste", baseTeilnehmer);
        if (response.IsSuccessStatusCode)
        {
            List<TeilnehmerAttestViewModel> dokumente = await response.Content.ReadFromJsonAsync<List<TeilnehmerAttestViewModel>>();
            return (response, dokumente);
        }
        return (response, null);
    }

    /// <summary>
    /// Returns the stored certificate as echoed back by the server, which may carry values the
    /// client did not set.
    /// </summary>
    public async Task<(HttpResponseMessage, TeilnehmerAttestViewModel)> AddAttest(TeilnehmerAttestViewModel teilnehmerAttest)
    {
        var response = await http.PostAsJsonAsync("api/teilnehmer/AddAttest", teilnehmerAttest);
        if (response.IsSuccessStatusCode)
        {
            TeilnehmerAttestViewModel dokument = await response.Content.ReadFromJsonAsync<TeilnehmerAttestViewModel>();
            return (response, dokument);
        }
        return (response, null);
    }
    /// <summary>
    /// Unlike its neighbours, this reads the body as raw text with no JSON decoding, so whatever
    /// the server writes (quotes included) comes back verbatim.
    /// </summary>
    public async Task<(HttpResponseMessage, string)> GetAttestDokument(BaseTeilnehmer teilnehmer, int TeilnehmerDokumenteUploadId)
    {
        var response = await http.PostAsJsonAsync($"api/teilnehmer/GetAttestDokument/{TeilnehmerDokumenteUploadId}", teilnehmer);
        if (response.IsSuccessStatusCode)
        {
            var docFilePath = await response.Content.ReadAsStringAsync();
            return (response, docFilePath);
        }
        return (response, null);
    }
    /// <summary>
    /// Same route shape as the raw-text variant, but the body is decoded into a document view model
    /// instead of a plain string.
    /// </summary>
    public async Task<(HttpResponseMessage, DokumenteViewModel)> GetAttestDokumentViewModel(BaseTeilnehmer teilnehmer, int TeilnehmerDokumenteUploadId)
    {
        var response = await http.PostAsJsonAsync($"api/teilnehmer/GetAttestDokumentViewModel/{TeilnehmerDokumenteUploadId}", teilnehmer);
        if (response.IsSuccessStatusCode)
        {
            var doc = await response.Content.ReadFromJsonAsync<DokumenteViewModel>();
            return (response, doc);
        }
        return (response, null);
    }

    /// <summary>
    /// Uses GET, so the id in the path is the only input; no body is sent.
    /// </summary>
    public async Task<(HttpResponseMessage,TeilnehmerWebtestViewModel)> GetWebtest(int voterId)
    {
        var response = await http.GetAsync($"api/teilnehmer/GetWebtest/{voterId}");
        if (response.IsSuccessStatusCode)
        {
            var doc = await response.Content.ReadFromJsonAsync<TeilnehmerWebtestViewModel>();
            return (response, doc);
        }
        return (response, null);
    }
    /// <summary>
    /// Save and create share the request and result shape and differ only in the route they post
    /// to.
    /// </summary>
    public async Task<(HttpResponseMessage, TeilnehmerWebtestViewModel)> SaveWebtest(TeilnehmerWebtestViewModel teilnehmerWebtest)
    {
        var response = await http.PostAsJsonAsync("api/teilnehmer/SaveWebtest", teilnehmerWebtest);
        if (response.IsSuccessStatusCode)
        {
            var doc = await response.Content.ReadFromJsonAsync<TeilnehmerWebtestViewModel>();
            return (response, doc);
        }
        return (response, null);
    }
    public async Task<(HttpResponseMessage, TeilnehmerWebtestViewModel)> CreateWebtest(TeilnehmerWebtestViewModel teilnehmerWebtest)
    {
        var response = await http.PostAsJsonAsync("api/teilnehmer/CreateWebtest", teilnehmerWebtest);
        if (response.IsSuccessStatusCode)
        {
            var doc = await response.Content.ReadFromJsonAsync<TeilnehmerWebtestViewModel>();
            return (response, doc);
        }
        return (response,  null);
    }
    /// <summary>
    /// GET with both ids in the path; a null voter id interpolates as empty, leaving a trailing
    /// slash after the exam id.
    /// </summary>
    public async Task<(HttpResponseMessage, TeilnehmerWebtestViewModel)> CreateMCPruefung(Guid modulKlausurPruefungId, int? voterId)
    {
        var response = await http.GetAsync($"api/teilnehmer/CreateMCPruefung/{modulKlausurPruefungId}/{voterId}");
        if (response.IsSuccessStatusCode)
        {
            var doc = await response.Content.ReadFromJsonAsync<TeilnehmerWebtestViewModel>();
            return (response, doc);
        }
        return (response, null);
    }

    /// <summary>
    /// The route name differs from the method name; false is returned both for "not a
    /// multiple-choice exam" and for a failed request.
    /// </summary>
    public async Task<(HttpResponseMessage,bool)> CheckIsMCPruefung(Guid modulKlausurPruefungId)
    {
        var response = await http.GetAsync($"api/teilnehmer/IsKlausurMCPruefung/{modulKlausurPruefungId}");
        if (response.IsSuccessStatusCode)
        {
            var result = await response.Content.ReadFromJsonAsync<bool>();
            return (response,result);
        }
        return (response, false);
    }
    /// <summary>
    /// The server's integer is read as a plain int and widened to int?, so null is reserved for an
    /// unsuccessful status and any returned number, including 0, means success.
    /// </summary>
    public async Task<(HttpResponseMessage , int?)> SaveMCPruefung(TeilnehmerWebtestViewModel teilnehmerWebtest)
    {
        var response = await http.PostAsJsonAsync("api/teilnehmer/SaveTeilnehmerMCPruefung", teilnehmerWebtest);
        if (response.IsSuccessStatusCode)
        {
            var doc = await response.Content.ReadFromJsonAsync<int>();
            return (response, doc);
        }
        return (response, null);
    }


    /// <summary>
    /// With the default null module id the path ends in "GetTeilnehmerLeistungen/", asking for
    /// results without a module filter; a given id narrows them to that participant module.
    /// </summary>
    public async Task<(HttpResponseMessage,List<TeilnehmerLeistung>)> GetTeilnehmerLeistungenAsync(BaseTeilnehmer baseTeilnehmer,Guid? teilnehmerModulId = null)
    {
        var response = await http.PostAsJsonAsync($"api/teilnehmer/GetTeilnehmerLeistungen/{teilnehmerModulId}", baseTeilnehmer);
        if (response.IsSuccessStatusCode)
        {
            List<TeilnehmerLeistung> leistungen = await response.Content.ReadFromJsonAsync<List<TeilnehmerLeistung>>();
            return (response, leistungen);
        }
        return (response, null);
    }
}
