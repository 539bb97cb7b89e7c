/*
 * Wraps calls to a web API through the `http` client field of this partial class, mostly under
 * api/teilnehmer and once under api/common. Methods returning a tuple send the request and read
 * the body only when the status code signals success. They parse it as JSON, or as raw text in
 * GetOrtByPlz. Otherwise they pair the response with a null payload, so callers must inspect the
 * response before trusting the value. Methods returning only the HttpResponseMessage send a JSON
 * body and leave reading the outcome to the caller. The methods here use no state besides `http`
 * and need no particular call order.
 */
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Hochschulstatistik;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Teilnehmer;
using System.Net.Http.Json;

namespace lorvirex.AcademyOne.DomainLayer.Core.HttpClients.A1WebApi;

public partial class TeilnehmerHttpClient : ITeilnehmerHttpClient
{
    #region Public methods

    /// <summary>
    /// Posts with no request content, since each lookup route needs no input. On success the JSON
    /// array is deserialized into the list. On failure the list half of the tuple is null. A
    /// successful body holding the JSON literal null also yields a null list, so check both the
    /// status and the list. Every Hochschulstatistik getter below repeats this pattern and differs
    /// only in route and element type.
    /// </summary>
    public async Task<(HttpResponseMessage, List<HochschulstatistikListStudienfachViewModel>)> GetHochschulstatistikStudienfaecher()
    {
        var response = await http.PostAsync("api/teilnehmer/GetHochschulstatistikStudienfaecher", null);
        if (response.IsSuccessStatusCode)
        {
            var result = await response.Content.ReadFromJsonAsync<List<HochschulstatistikListStudienfachViewModel>>();
            return (response, result);
        }
        return (response, null);
    }

    /// <summary>
    /// The route is named after Hochschulberechtigung, but the items are deserialized as
    /// HochschulstatistikListZugangsberechtigungViewModel.
    /// </summary>
    public async Task<(HttpResponseMessage, List<HochschulstatistikListZugangsberechtigungViewModel>)> GetHochschulstatistikHochschulberechtigung()
    {
        var response = await http.PostAsync("api/teilnehmer/GetHochschulstatistikHochschulberechtigung", null);
        if(response.IsSuccessStatusCode)
        {
            var result = await response.Content.ReadFromJsonAsync<List<HochschulstatistikListZugangsberechtigungViewModel>>();
            return (response, result);
        }

        return (response, null);
    }
    /// <summary>
    /// Uses the shared HochschulstatistikListBaseViewModel element type, like the getters for
    /// HoererStatus, Noten, Semester, SemesterStatus and Unterbrechungsarten.
    /// </summary>
    public async Task<(HttpResponseMessage, List<HochschulstatistikListBaseViewModel>)> GetHochschulstatistikEmatrikulationGrund()
    {
        var response = await http.PostAsync("api/teilnehmer/GetHochschulstatistikEmatrikulationGrund", null);
        if (response.IsSuccessStatusCode)
        {
            var result = await response.Content.ReadFromJsonAsync<List<HochschulstatistikListBaseViewModel>>();
            return (response, result);
        }

        return (response, null);
    }
    /// <summary>
    /// Items carry the Hochschule-specific view model rather than the base list type.
    /// </summary>
    public async Task<(HttpResponseMessage, List<HochschulstatistikListHochschuleViewModel>)> GetHochschulstatistikHochschulen()
    {
        var response = await http.PostAsync("api/teilnehmer/GetHochschulstatistikHochschulen", null);
        if (response.IsSuccessStatusCode)
        {
            var result = await response.Content.ReadFromJsonAsync<List<HochschulstatistikListHochschuleViewModel>>();
            return (response, result);
        }

        return (response, null);
    }
    /// <summary>
    /// Same request and null-on-failure handling as the lookups above, with the base list element
    /// type.
    /// </summary>
    public async Task<(HttpResponseMessage, List<HochschulstatistikListBaseViewModel>)> GetHochschulstatistikHoererStatus()
    {
        var response = await http.PostAsync("api/teilnehmer/GetHochschulstatistikHoererStatus", null);
        if (response.IsSuccessStatusCode)
        {
            var result = await response.Content.ReadFromJsonAsync<List<HochschulstatistikListBaseViewModel>>();
            return (response, result);
        }

        return (response, null);
    }
    /// <summary>
    /// Land entries use their own view model, so the JSON must match its shape.
    /// </summary>
    public async Task<(HttpResponseMessage, List<HochschulstatistikListLandViewModel>)> GetHochschulstatistikLaender()
    {
        var response = await http.PostAsync("api/teilnehmer/GetHochschulstatistikLaender", null);
        if (response.IsSuccessStatusCode)
        {
            var result = await response.Content.ReadFromJsonAsync<List<HochschulstatistikListLandViewModel>>();
            return (response, result);
        }

        return (response, null);
    }
    /// <summary>
    /// Another base-type lookup. Only the route differs from GetHochschulstatistikHoererStatus.
    /// </summary>
    public async Task<(HttpResponseMessage, List<HochschulstatistikListBaseViewModel>)> GetHochschulstatistikNoten()
    {
        var response = await http.PostAsync("api/teilnehmer/GetHochschulstatistikNoten", null);
        if (response.IsSuccessStatusCode)
        {
            var result = await response.Content.ReadFromJsonAsync<List<HochschulstatistikListBaseViewModel>>();
            return (response, result);
        }

        return (response, null);
    }
    /// <summary>
    /// Deserializes into HochschulstatistikListPruefungsamtViewModel items.
    /// </summary>
    public async Task<(HttpResponseMessage, List<HochschulstatistikListPruefungsamtViewModel>)> GetHochschulstatistikPruefungsamt()
    {
        var response = await http.PostAsync("api/teilnehmer/GetHochschulstatistikPruefungsamt", null);
        if (response.IsSuccessStatusCode)
        {
            var result = await response.Content.ReadFromJsonAsync<List<HochschulstatistikListPruefungsamtViewModel>>();
            return (response, result);
        }

        return (response, null);
    }
    /// <summary>
    /// Base-type lookup for semesters.
    /// </summary>
    public async Task<(HttpResponseMessage, List<HochschulstatistikListBaseViewModel>)> GetHochschulstatistikSemester()
    {
        var response = await http.PostAsync("api/teilnehmer/GetHochschulstatistikSemester", null);
        if (response.IsSuccessStatusCode)
        {
            var result = await response.Content.ReadFromJsonAsync<List<HochschulstatistikListBaseViewModel>>();
            return (response, result);
        }

        return (response, null);
    }
    /// <summary>
    /// Base-type lookup for semester status values.
    /// </summary>
    public async Task<(HttpResponseMessage, List<HochschulstatistikListBaseViewModel>)> GetHochschulstatistikSemesterStatus()
    {
        var response = await http.PostAsync("api/teilnehmer/GetHochschulstatistikSemesterStatus", null);
        if (response.IsSuccessStatusCode)
        {
            var result = await response.Content.ReadFromJsonAsync<List<HochschulstatistikListBaseViewModel>>();
            return (response, result);
        }

        return (response, null);
    }
    /// <summary>
    /// Stadt entries are read into their own view model type.
    /// </summary>
    public async Task<(HttpResponseMessage, List<HochschulstatistikListStadtViewModel>)> GetHochschulstatistikStaedte()
    {
        var response = await http.PostAsync("api/teilnehmer/GetHochschulstatistikStaedte", null);
        if (response.IsSuccessStatusCode)
        {
            var result = await response.Content.ReadFromJsonAsync<List<HochschulstatistikListStadtViewModel>>();
            return (response, result);
        }

        return (response, null);
    }
    /// <summary>
    /// Last of the Hochschulstatistik lookups. It returns base-type items.
    /// </summary>
    public async Task<(HttpResponseMessage, List<HochschulstatistikListBaseViewModel>)> GetHochschulstatistikUnterbrechungsarten()
    {
        var response = await http.PostAsync("api/teilnehmer/GetHochschulstatistikUnterbrechungsarten", null);
        if (response.IsSuccessStatusCode)
        {
            var result = await response.Content.ReadFromJsonAsync<List<HochschulstatistikListBaseViewModel>>();
            return (response, result);
        }

        return (response, null);
    }

    /// <summary>
    /// Sends the given model as JSON unchanged. The four overloads below each build an
    /// OCTrackingViewModel from a different source object through its constructors. All five
    /// overloads post to the same InsertOCTracking route, so the server sees one request shape.
    /// </summary>
    public async Task<HttpResponseMessage> InsertOCTracking(OCTrackingViewModel model)
    {
        return await http.PostAsJsonAsync("api/teilnehmer/InsertOCTracking", model);
    }
    /// <summary>
    /// The conversion from the study-material view model happens entirely in the
    /// OCTrackingViewModel constructor.
    /// </summary>
    public async Task<HttpResponseMessage> InsertOCTracking(TeilnehmerStudienmaterialViewModel teilnehmerStudienmaterial)
    {
        var model = new OCTrackingViewModel(teilnehmerStudienmaterial);
        return await http.PostAsJsonAsync("api/teilnehmer/InsertOCTracking", model);
    }
    /// <summary>
    /// The course key is passed into the constructor alongside the module, not added to the URL.
    /// </summary>
    public async Task<HttpResponseMessage> InsertOCTracking(StudiumLhModulViewModel teilnehmerStudienmaterial, string kursKey)
    {
        var model = new OCTrackingViewModel(teilnehmerStudienmaterial, kursKey);
        return await http.PostAsJsonAsync("api/teilnehmer/InsertOCTracking", model);
    }
    /// <summary>
    /// A module document alone is enough to build the tracking model.
    /// </summary>
    public async Task<HttpResponseMessage> InsertOCTracking(ModulDokumenteViewModel modulDok)
    {
        var model = new OCTrackingViewModel(modulDok);
        return await http.PostAsJsonAsync("api/teilnehmer/InsertOCTracking", model);
    }
    /// <summary>
    /// A document plus course key is converted the same way as the module overload above.
    /// </summary>
    public async Task<HttpResponseMessage> InsertOCTracking(DokumenteViewModel dokument, string kurskey)
    {
        var model = new OCTrackingViewModel(dokument, kurskey);
        return await http.PostAsJsonAsync("api/teilnehmer/InsertOCTracking", model);
    }

    /// <summary>
    /// The participant travels in the JSON body, and druckvorstufe is appended as the last path
    /// segment. For example, "A" posts to api/teilnehmer/GetStudienheftEvaluation/A. On a
    /// non-success status the evaluation is null.
    /// </summary>
    public async Task<(HttpResponseMessage, StudienheftEvaluationViewModel)> GetStudienheftEvaluation(BaseTeilnehmer tn, string druckvorstufe)
    {
        var response = await http.PostAsJsonAsync("api/teilnehmer/GetStudienheftEvaluation/" + druckvorstufe, tn);
        if (response.IsSuccessStatusCode)
        {
            var result = await response.Content.ReadFromJsonAsync<StudienheftEvaluationViewModel>();
            return (response, result);
        }

        return (response, null);
    }

    /// <summary>
    /// Mirrors the getter above. The course key goes into the path and the evaluation goes into the
    /// body. Only the status of the returned response reports the outcome.
    /// </summary>
    public async Task<HttpResponseMessage> SaveStudienheftEvaluation(StudienheftEvaluationViewModel studienheftEvaluation, string kurskey)
    {
        return await http.PostAsJsonAsync("api/teilnehmer/SaveStudienheftEvaluation/" + kurskey, studienheftEvaluation);
    }

    /// <summary>
    /// This is the only method here that uses GET on the api/common route. The body is returned as
    /// plain text with ReadAsStringAsync and is not JSON-parsed. The postal code is concatenated
    /// directly into the path.
    /// </summary>
    public async Task<(HttpResponseMessage, string)> GetOrtByPlz(string PLZ)
    {
        var result = await http.GetAsync("api/common/GetOrtByPlz/" + PLZ);
        if(result.IsSuccessStatusCode)
        {
            var actualResult = await result.Content.ReadAsStringAsync();
            return (result, actualResult);
        }

        return (result, null);
    }

    /// <summary>
    /// The Guid is formatted in its default hyphenated form inside the interpolated path. This is a
    /// GET, so no request body is sent.
    /// </summary>
    public async Task<(HttpResponseMessage, List<ModulDozentDokumenteViewModel>)> GetModulDozentDokumente(Guid modulId)
    {
        var result = await http.GetAsync($"api/teilnehmer/GetModulDozentDokumente/{modulId}");
        if(result.IsSuccessStatusCode)
        {
            var actualResult = await result.Content.ReadFromJsonAsync<List<ModulDozentDokumenteViewModel>>();
            return (result, actualResult);
        }

        return (result, null);
    }

    /// <summary>
    /// Posts the whole document and deserializes a single document back. The route is spelled
    /// GetDozentModulDokumentDetails, with the words in a different order than the method name.
    /// </summary>
    public async Task<(HttpResponseMessage, ModulDozentDokumenteViewModel)> GetModulDozentDokumentDetails(ModulDozentDokumenteViewModel dokument)
    {
        var result = await http.PostAsJsonAsync("api/teilnehmer/GetDozentModulDokumentDetails", dokument);
        if (result.IsSuccessStatusCode)
        {
            var actualResult = await result.Content.ReadFromJsonAsync<ModulDozentDokumenteViewModel>();
            return (result, actualResult);
        }
        return (result, null);
    }

    /// <summary>
    /// The seminar unit id goes into the path, and the participant goes into the body. For example,
    /// id 42 posts to api/teilnehmer/AddToWarteliste/42.
    /// </summary>
    public async Task<HttpResponseMessage> AddToWarteliste(BaseTeilnehmer baseTeilnehmer, int seminarEinheitId)
    {
        return await http.PostAsJsonAsync($"api/teilnehmer/AddToWarteliste/{seminarEinheitId}", baseTeilnehmer);
    }

    /// <summary>
    /// Uses the same path-and-body layout as AddToWarteliste, so the same participant and id pair
    /// identifies the entry to remove.
    /// </summary>
    public async Task<HttpResponseMessage> RemoveFromWarteliste(BaseTeilnehmer baseTeilnehmer, int seminarEinheitId)
    {
        return await http.PostAsJsonAsync($"api/teilnehmer/RemoveFromWarteliste/{seminarEinheitId}", baseTeilnehmer);
    }

    /// <summary>
    /// Confirm and Decline send the same waiting-list model to separate routes. Which action is
    /// taken depends only on the route.
    /// </summary>
    public async Task<HttpResponseMessage> ConfirmReservierung(TeilnehmerWartelisteViewModel teilnehmerWartelisteViewModel)
    {
        return await http.PostAsJsonAsync("api/teilnehmer/ConfirmReservierung", teilnehmerWartelisteViewModel);
    }
    /// <summary>
    /// Counterpart to ConfirmReservierung. No payload is read, so callers judge the outcome only by
    /// the response status.
    /// </summary>
    public async Task<HttpResponseMessage> DeclineReservierung(TeilnehmerWartelisteViewModel teilnehmerWartelisteViewModel)
    {
        return await http.PostAsJsonAsync("api/teilnehmer/DeclineReservierung", teilnehmerWartelisteViewModel);
    }
    #endregion
}
