/*
 * Wraps endpoints under api/teilnehmer in typed async calls for quizzes, exams, payments,
 * admission routes, evaluations and student records, all sent through the shared http field of
 * this partial class. Most methods send one request and deserialize the body only when the status
 * code signals success. On any other status they return the raw response with null or false, so
 * callers must check the response before trusting the second value. GET calls build arguments into
 * route segments, while POST calls send the given object or id as a JSON body. The methods here
 * keep no state of their own and need no call order.
 */
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Anmeldecenter;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.NSurvey;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Teilnehmer;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Zahlungen;
using System.Net.Http.Json;
using IcalCalendar = Ical.Net.Calendar;
namespace lorvirex.AcademyOne.DomainLayer.Core.HttpClients.A1WebApi;

public partial class TeilnehmerHttpClient : ITeilnehmerHttpClient
{
    /// <summary>
    /// The validation result is null whenever the status code is not a success, so a failed request
    /// can be told apart from a server verdict.
    /// </summary>
    public async Task<(HttpResponseMessage Response, TeilnehmerValidierungsResultViewModel Result)> CheckModulAbschlusspruefungVoraussetzungen(BaseTeilnehmer baseTeilnehmer, Guid teilnehmerModulId)
    {
        // The module id goes into the route and the participant is sent as the JSON body.
        var response = await http.PostAsJsonAsync($"api/teilnehmer/CheckModulAbschlusspruefungVoraussetzungen/{teilnehmerModulId}", baseTeilnehmer);
        if (response.IsSuccessStatusCode)
        {
            TeilnehmerValidierungsResultViewModel result = await response.Content.ReadFromJsonAsync<TeilnehmerValidierungsResultViewModel>();
            return (response, result);
        }

        return (response, null);
    }
    public async Task<HttpResponseMessage> AddModulAbschlussPruefung(BaseTeilnehmer baseTeilnehmer, Guid teilnehmerModulId, int seminarEinheitId)
    {
        // Both ids become path segments, and the body is never read, so the caller has to judge
        // success from the returned status.
        var response = await http.PostAsJsonAsync($"api/teilnehmer/AddModulAbschlussPruefung/{teilnehmerModulId}/{seminarEinheitId}", baseTeilnehmer);
        return response;
    }

    public async Task<(HttpResponseMessage response, ZahlungViewModel zahlung)> PayedByPaypal(ZahlungViewModel zahlung)
    {
        HttpResponseMessage response = await http.PostAsJsonAsync("api/teilnehmer/PayedByPaypal/", zahlung);
        if (response.IsSuccessStatusCode)
        {
            // The result is a fresh object deserialized from the response and is separate from the
            // zahlung argument that was posted.
            ZahlungViewModel result = await response.Content.ReadFromJsonAsync<ZahlungViewModel>();
            return (response, result);
        }

        return (response, null);
    }

    public async Task<(HttpResponseMessage response, List<FragenViewModel> Antworten)> GetUebungsQuizDaten(TeilnehmerQuizFragenViewModel studidandkurskey)
    {
        // The route is GetUebungsHistory even though the method is named GetUebungsQuizDaten, and
        // the request object carries the keys in the body rather than in the path.
        var response = await http.PostAsJsonAsync("api/teilnehmer/GetUebungsHistory/", studidandkurskey);
        if (response.IsSuccessStatusCode)
        {
            List<FragenViewModel> result = await response.Content.ReadFromJsonAsync<List<FragenViewModel>>();
            return (response, result);
        }

        return (response, null);
    }

    public async Task<(HttpResponseMessage response, List<TeilnehmerUebungsQuizErgebnisseViewModel> Ergebnisse)> GetQuizHistory(int studid, string kurskey, int? studgangPruefungId, bool isModulpruefung)
    {
        // A null studgangPruefungId interpolates as an empty string, giving an empty segment such
        // as api/teilnehmer/GetQuizHistory/5/K1//True. The bool is written as True or False, and
        // kurskey is inserted unescaped, so it must not contain '/' or '?'.
        var response = await http.GetAsync($"api/teilnehmer/GetQuizHistory/{studid}/{kurskey}/{studgangPruefungId}/{isModulpruefung}");
        if (response.IsSuccessStatusCode)
        {
            List<TeilnehmerUebungsQuizErgebnisseViewModel>  result = await response.Content.ReadFromJsonAsync<List<TeilnehmerUebungsQuizErgebnisseViewModel>>();
            return (response, result);
        }

        return (response, null);
    }

    public async Task<(HttpResponseMessage response, bool result)> UpdateUebungsHistory(TeilnehmerQuizFragenViewModel teilnehmerQuizFrage)
    {
        var response = await http.PostAsJsonAsync("api/teilnehmer/UpdateUebungsHistory/", teilnehmerQuizFrage);
        if (response.IsSuccessStatusCode)
        {
            // False comes back both from a failed request and from a server that answers false, so
            // only the response tells the two apart.
            bool result = await response.Content.ReadFromJsonAsync<bool>();
            return (response, result);
        }

        return (response, false);
    }

    public async Task<(HttpResponseMessage response, bool result)> UpdateQuizHistory(TeilnehmerQuizFragenViewModel teilnehmerQuizFrage)
    {
        // The body is ignored here, and the true result rests on the success status alone.
        HttpResponseMessage response = await http.PostAsJsonAsync("api/teilnehmer/UpdateQuizErgebnisse/", teilnehmerQuizFrage);
        if (response.IsSuccessStatusCode)
        {
            return (response, true);
        }

        return (response, false);
    }

    public async Task<(HttpResponseMessage response, bool result)> ResetUebungsfragen(int studid, string kurskey, int? libraryId)
    {
        // This reset is issued as a GET. A null libraryId leaves a trailing empty segment, for
        // example api/teilnehmer/ResetUebungsfragen/5/K1/.
        var response = await http.GetAsync($"api/teilnehmer/ResetUebungsfragen/{studid}/{kurskey}/{libraryId}");
        if (response.IsSuccessStatusCode)
        {
            bool result = await response.Content.ReadFromJsonAsync<bool>();
            return (response, result);
        }

        return (response, false);
    }

    public async Task<(HttpResponseMessage response, bool result)> ResetQuizErgebnisse(int studid, string kurskey, int pruefungsId)
    {
        // Unlike ResetUebungsfragen, the last route value is a non-nullable int, so the path
        // always has all three segments filled.
        var response = await http.GetAsync($"api/teilnehmer/ResetQuizErgebnisse/{studid}/{kurskey}/{pruefungsId}");
        if (response.IsSuccessStatusCode)
        {
            bool result = await response.Content.ReadFromJsonAsync<bool>();
            return (response, result);
        }

        return (response, false);
    }

    public async Task<(HttpResponseMessage response, int? result)> GetBewertungsschema(int? pruefungsId)
    {
        // A null pruefungsId produces the route api/teilnehmer/GetBewertungsschema/ with nothing
        // after the slash.
        var response = await http.GetAsync($"api/teilnehmer/GetBewertungsschema/{pruefungsId}");
        if (response.IsSuccessStatusCode)
        {
            // A null result can mean either a failed request or a JSON null body from the server,
            // so callers need the response to tell which.
            int? result = await response.Content.ReadFromJsonAsync<int?>();
            return (response, result);
        }

        return (response, null);
    }

    public async Task<(HttpResponseMessage response, List<CampusStartseiteInfosNextTermineViewModel> Ergebnisse)> GetNextTermine(BaseTeilnehmer teilnehmer, int anzahlTermine)
    {
        // anzahlTermine travels in the path while the participant object is the POST body.
        var response = await http.PostAsJsonAsync($"api/teilnehmer/GetNextTermine/{anzahlTermine}", teilnehmer);
        if (response.IsSuccessStatusCode)
        {
            List<CampusStartseiteInfosNextTermineViewModel> result = await response.Content.ReadFromJsonAsync<List<CampusStartseiteInfosNextTermineViewModel>>();
            return (response, result);
        }

        return (response, null);
    }

    public async Task<(HttpResponseMessage response, List<ZulassungswegItem> Ergebnisse)> GetZulassungswege()
    {
        // This is the read side of the admission routes, and SetZulassungswege below writes a
        // single item back.
        HttpResponseMessage response = await http.GetAsync("api/teilnehmer/GetZulassungswege");
        if (response.IsSuccessStatusCode)
        {
            List<ZulassungswegItem> result = await response.Content.ReadFromJsonAsync<List<ZulassungswegItem>>();
            return (response, result);
        }

        return (response, null);
    }

    public async Task<HttpResponseMessage> SetZulassungswege(ZulassungswegItem zulassungswegItem)
    {
        // Only the response is returned, so the caller decides whether the item was stored.
        HttpResponseMessage response = await http.PostAsJsonAsync("api/teilnehmer/SetZulassungsweg", zulassungswegItem);
        return response;
    }

    public async Task<(HttpResponseMessage response, bool success)> SaveTeilnehmerModulEvaluation(TeilnehmerModulEvaluationViewModel modulEvaluation)
    {
        HttpResponseMessage response = await http.PostAsJsonAsync("api/teilnehmer/SaveTeilnehmerModulEvaluation", modulEvaluation);

        // The success flag copies IsSuccessStatusCode, and the body is never read.
        return (response, response.IsSuccessStatusCode);
    }

    public async Task<(HttpResponseMessage response, List<AktenInfo> Teilnehmerakten)> GetStudentAktenInformationen()
    {
        HttpResponseMessage response = await http.GetAsync("api/teilnehmer/getakteninformationen");
        if (response.IsSuccessStatusCode)
        {
            List<AktenInfo> result = await response.Content.ReadFromJsonAsync<List<AktenInfo>>();
            return (response, result);
        }

        return (response, null);
    }

    public async Task<(HttpResponseMessage response, Akte Teilnehmerakte)> GetStudentAkte(int aktenId)
    {
        // The bare int is serialized as the JSON body, so id 42 is sent as the text 42.
        // GetStudentAKtenVertraege instead puts the id in the path.
        HttpResponseMessage response = await http.PostAsJsonAsync("api/teilnehmer/getstudentakte", aktenId);
        if (response.IsSuccessStatusCode)
        {
            Akte result = await response.Content.ReadFromJsonAsync<Akte>();
            return (response, result);
        }

        return (response, null);
    }

    public async Task<(HttpResponseMessage response, List<BildungspartnerOffenerVertragViewModel> Ergebnisse)> GetStudentAKtenVertraege(int aktenId)
    {
        HttpResponseMessage response = await http.GetAsync($"api/teilnehmer/getAktenVertraege/{aktenId}");
        if (response.IsSuccessStatusCode)
        {
            List<BildungspartnerOffenerVertragViewModel> result = await response.Content.ReadFromJsonAsync<List<BildungspartnerOffenerVertragViewModel>>();
            return (response, result);
        }

        return (response, null);
    }

    public async Task<(HttpResponseMessage response, string vertragsdokument)> GetVertragsDokumentAsync(int StudentVoraussetzungenUploadId)
    {
        HttpResponseMessage response = await http.GetAsync($"api/teilnehmer/getVertragsDokument/{StudentVoraussetzungenUploadId}");
        if (response.IsSuccessStatusCode)
        {
            // The body is returned as raw text with no JSON deserialization, and the caller is
            // left to decode it.
            string base64String1 = await response.Content.ReadAsStringAsync();
            return (response, base64String1);
        }

        return (response, null);
    }

    public async Task<(HttpResponseMessage response, string base64String)> GetAktenUpload(int uploadId)
    {
        HttpResponseMessage response = await http.GetAsync($"api/teilnehmer/studentakte/getfile/{uploadId}");
        if (response.IsSuccessStatusCode)
        {
            // Same raw-text handling as GetVertragsDokumentAsync, but the upload id is placed
            // under the studentakte/getfile route.
            string base64String1 = await response.Content.ReadAsStringAsync();
            return (response, base64String1);
        }

        return (response, null);
    }

    public async Task<(HttpResponseMessage response, DokumenteViewModel dokument)> GetAktenUploadDokument(int uploadId)
    {
        // This takes the same uploadId as GetAktenUpload but posts it as a JSON body and gets back
        // a structured DokumenteViewModel instead of a plain string.
        HttpResponseMessage response = await http.PostAsJsonAsync("api/teilnehmer/studentakte/getuploaddokument", uploadId);
        if (response.IsSuccessStatusCode)
        {
            DokumenteViewModel result = await response.Content.ReadFromJsonAsync<DokumenteViewModel>();
            return (response, result);
        }

        return (response, null);
    }

    public async Task<(HttpResponseMessage response, AktenVoraussetzung vertragsInfo)> GetStudentVoraussetungUploadInfos(int studentVoraussetzungenUploadId)
    {
        HttpResponseMessage response = await http.GetAsync($"api/teilnehmer/studentakte/getStudentVoraussetzungUploadInfos/{studentVoraussetzungenUploadId}");
        if (response.IsSuccessStatusCode)
        {
            // The prerequisite-upload details come back as an AktenVoraussetzung, and the result
            // is null on any non-success status.
            AktenVoraussetzung result = await response.Content.ReadFromJsonAsync<AktenVoraussetzung>();
            return (response, result);
        }

        return (response, null);
    }
}
