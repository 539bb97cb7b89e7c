/*
 * Wraps one injected HttpClient as a typed client for the Bildungspartner endpoints of a web API,
 * plus two lookups under api/common. Each method builds a relative path, sends a single GET or
 * JSON POST through the shared client, and returns the HttpResponseMessage together with, where
 * one is expected, the body read as JSON or text. The body is read only on a success status code;
 * otherwise the second tuple value falls back to null, zero, false or an empty list, so callers
 * must check the response, not the payload, to tell a failure from an empty result. Several
 * queries carry their filter in a posted VonBisViewModel, with Studid and an optional Von/Bis date
 * range. Apart from the client field the methods keep no state, and network errors or malformed
 * JSON surface as exceptions from the library calls.
 */
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Bildungspartner;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Bildungspartner.Kontingente;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Studienmaterial;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Teilnehmer;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Veranstaltung;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Zahlungen;
using lorvirex.AcademyOne.Models.Core.Settings;
using System.Net.Http.Json;

namespace lorvirex.AcademyOne.DomainLayer.Core.HttpClients.A1WebApi;

/// <summary>
/// Bildungspartner HttpClient
/// </summary>
public class BildungspartnerHttpClient : IBildungspartnerHttpClient
{
    /// <summary>
    /// The only state of the class: every request goes through this client, so its BaseAddress,
    /// default headers and handler pipeline apply to all calls, and relative paths below are
    /// resolved against that BaseAddress.
    /// </summary>
    private readonly HttpClient http;

    /// <summary>
    /// Creates a new instance of the Bildungspartner API class
    /// </summary>
    /// <param name="httpClient"></param>
    public BildungspartnerHttpClient(HttpClient httpClient)
    {
        // Stored as given without a null check; a null client would only fail at the first
        // request, not here.
        http = httpClient;
    }

    /// <summary>
    /// Returns the url of the http client
    /// </summary>
    public Uri BaseAddress => http.BaseAddress;

    /// <summary>
    /// Logs in a Bildungspartner
    /// </summary>
    /// <param name="loginViewModel"></param>
    /// <returns></returns>
    public async Task<(HttpResponseMessage Response, BildungspartnerViewModel)> LoginAsync(LoginViewModel loginViewModel)
    {
        // The login model is serialized as the JSON request body; the server's reply decides
        // whether the tuple carries a view model.
        var response = await http.PostAsJsonAsync("api/bildungspartner/login", loginViewModel);

        if (response.IsSuccessStatusCode)
        {
            // ReadFromJsonAsync can still give null when the body is the JSON literal null, so a
            // success status alone does not guarantee a non-null view model.
            var result = await response.Content.ReadFromJsonAsync<BildungspartnerViewModel>();

            return (response, result);
        }

        // On a failed status the body is left unread and handed back inside the response, so the
        // caller can inspect the status code and any error content, e.g. a 401 arrives as
        // (response, null).
        return (response, null);
    }

    /// <summary>
    /// Ermittelt alle Informationen des aktuell angemeldeten Bildungspartners
    /// </summary>
    /// <returns></returns>
    public async Task<(HttpResponseMessage Response, BildungspartnerViewModel)> GetCurrentBildungspartner()
    {
        // No identifier is sent; which Bildungspartner comes back depends only on what the shared
        // client carries with the request, such as headers set on it elsewhere.
        var response = await http.GetAsync("api/bildungspartner/getcurrentbildungspartner");

        if (response.IsSuccessStatusCode)
        {
            var result = await response.Content.ReadFromJsonAsync<BildungspartnerViewModel>();

            return (response, result);
        }

        return (response, null);
    }

    /// <summary>
    /// Ermittelt alle Einstellungen für den angemeldeten Bildungspartner
    /// </summary>
    /// <returns></returns>
    public async Task<(HttpResponseMessage Response, BildungspartnerViewModel)> GetLoginAsync()
    {
        // Posts a JSON null body: the explicit type argument lets null pass as the value, and it
        // serializes to the literal null rather than an empty body.
        var response = await http.PostAsJsonAsync<BildungspartnerViewModel>("api/bildungspartner/getLogin", null);

        if (response.IsSuccessStatusCode)
        {
            var result = await response.Content.ReadFromJsonAsync<BildungspartnerViewModel>();

            return (response, result);
        }

        return (response, null);
    }

    /// <summary>
    /// Passwortänderung für den Bildungspartner
    /// </summary>
    /// <param name="model"></param>
    /// <returns></returns>
    public async Task<HttpResponseMessage> ChangePasswortAsync(LoginViewModel model)
    {
        // Returns the raw response without reading it; the caller owns the response and judges
        // success from its status code alone.
        return await http.PostAsJsonAsync("api/bildungspartner/ChangePasswort", model);
    }

    /// <summary>
    /// Gets the A1 Settings of the bildungspartner
    /// </summary>
    /// <returns></returns>
    public async Task<(HttpResponseMessage Response, A1SettingsCollection Settings)> GetA1SettingsAsync()
    {
        // Same pattern as the other readers: a plain GET, with the settings collection
        // deserialized only when the status code signals success.
        var response = await http.GetAsync("api/bildungspartner/getsettings");
        if (response.IsSuccessStatusCode)
        {
            var result = await response.Content.ReadFromJsonAsync<A1SettingsCollection>();

            return (response, result);
        }

        return (response, null);
    }

    /// <summary>
    /// Returns the Ansprechpartner from the bidlungspartner
    /// </summary>
    /// <returns></returns>
    public async Task<(HttpResponseMessage Response, List<BildungspartnerAnsprechpartnerViewModel> Ansprechpartner)> GetBildungspartnerAnsprechpartnerAsync()
    {
        var response = await http.GetAsync("api/bildungspartner/GetBildungspartnerAnsprechpartner");
        if (response.IsSuccessStatusCode)
        {
            // Returns null both on a failed status and on a JSON null body, so callers need a null
            // check before iterating.
            var result = await response.Content.ReadFromJsonAsync<List<BildungspartnerAnsprechpartnerViewModel>>();

            return (response, result);
        }

        return (response, null);
    }

    /// <summary>
    /// Gets all Kontakte for the bildungspartner
    /// </summary>
    /// <returns></returns>
    public async Task<(HttpResponseMessage Response, List<BildungspartnerKontaktViewModel> Kontakt)> GetBildungspartnerKontakteAsync()
    {
        var response = await http.GetAsync("api/bildungspartner/getBildungspartnerKontakte");
        if (response.IsSuccessStatusCode)
        {
            // The list is deserialized in one pass into BildungspartnerKontaktViewModel items; any
            // item shape mismatch throws a JsonException instead of returning a partial list.
            var result = await response.Content.ReadFromJsonAsync<List<BildungspartnerKontaktViewModel>>();

            return (response, result);
        }

        return (response, null);
    }

    /// <summary>
    /// Returns a bildungspartner dokument
    /// </summary>
    /// <param name="documentPoolId"></param>
    /// <returns></returns>
    public async Task<(HttpResponseMessage Response, BildungspartnerDokumentViewModel Dokument)> GetBildungspartnerPoolDokumentAsync(int documentPoolId)
    {
        // The id becomes the last path segment, e.g. documentPoolId 7 gives
        // api/bildungspartner/GetBildungspartnerPoolDokument/7; zero or negative values are sent
        // without any check.
        var response = await http.GetAsync($"api/bildungspartner/GetBildungspartnerPoolDokument/{documentPoolId}");

        if (response.IsSuccessStatusCode)
        {
            var result = await response.Content.ReadFromJsonAsync<BildungspartnerDokumentViewModel>();

            return (response, result);
        }

        return (response, null);
    }

    /// <summary>
    /// Gets all Teilnehmer of the bildungspartner
    /// </summary>
    /// <returns></returns>
    public async Task<(HttpResponseMessage Response, List<BildungpartnerTeilnehmerViewModel> Teilnehmers)> GetBildungspartnerTeilnehmerAsync()
    {
        var response = await http.GetAsync("api/bildungspartner/getTeilnehmer");
        if (response.IsSuccessStatusCode)
        {
            // On a failed status the list is null, not empty, unlike the Ausbildungsnachweise and
            // Termine readers further down.
            var result = await response.Content.ReadFromJsonAsync<List<BildungpartnerTeilnehmerViewModel>>();

            return (response, result);
        }

        return (response, null);
    }

    /// <summary>
    /// Counts the offene ausbildungsnachweise
    /// </summary>
    /// <param name="studid"></param>
    /// <returns></returns>
    public async Task<(HttpResponseMessage Response, int Ausbildungsnachweise)> CountBildungspartnerOffeneAusbildungsnachweiseAsync(int? studid = null)
    {
        // A null studid picks the path without the trailing segment; studid 42 gives
        // api/bildungspartner/countoffeneausbildungsnachweisefrombildungspartner/42, so the filter
        // travels in the URL rather than in a body.
        var path = studid != null ? $"api/bildungspartner/countoffeneausbildungsnachweisefrombildungspartner/{studid}" : "api/bildungspartner/countoffeneausbildungsnachweisefrombildungspartner";

        var response = await http.GetAsync(path);

        if (response.IsSuccessStatusCode)
        {
            // The body must be a JSON number; a JSON null or a non-numeric body throws rather than
            // producing a count.
            var result = await response.Content.ReadFromJsonAsync<int>();

            return (response, result);
        }

        // Zero on failure is indistinguishable from a genuine count of zero, so only the response
        // status separates the two cases.
        return (response, 0);
    }

    /// <summary>
    /// Gets all offenen Ausbildungsnachweise
    /// </summary>
    /// <param name="studid"></param>
    /// <returns></returns>
    public async Task<(HttpResponseMessage Response, List<AusbildungsNachweisViewModel> Ausbildungsnachweise)> GetBildungspartnerOffeneAusbildungsnachweiseAsync(int? studid = null)
    {
        // Chooses between the filtered and unfiltered path exactly as the matching counter above
        // does, so the count and the list stay in step for the same studid.
        var path = studid != null ? $"api/bildungspartner/offeneausbildungsnachweisefrombildungspartner/{studid}" : "api/bildungspartner/offeneausbildungsnachweisefrombildungspartner";

        var response = await http.GetAsync(path);

        if (response.IsSuccessStatusCode)
        {
            var result = await response.Content.ReadFromJsonAsync<List<AusbildungsNachweisViewModel>>();

            // A JSON null body is replaced by an empty list here, and the failure branch does the
            // same, so this method never yields a null list and callers can iterate directly.
            return (response, result ?? new List<AusbildungsNachweisViewModel>());
        }

        return (response, new List<AusbildungsNachweisViewModel>());
    }

    /// <summary>
    /// Gets all offenen Verträge
    /// </summary>
    /// <returns></returns>
    public async Task<(HttpResponseMessage Response, List<BildungspartnerOffenerVertragViewModel> Offenerverträge)> GetBildungspartnerOffeneVertraegeAsync()
    {
        var response = await http.GetAsync("api/bildungspartner/getOffeneVertraege");
        if (response.IsSuccessStatusCode)
        {
            // On a failed status the tuple holds null; only a success with a non-null body yields
            // a list.
            var result = await response.Content.ReadFromJsonAsync<List<BildungspartnerOffenerVertragViewModel>>();

            return (response, result);
        }

        return (response, null);
    }

    /// <summary>
    /// Gets all abgeschlossene Verträge
    /// </summary>
    /// <returns></returns>
    public async Task<(HttpResponseMessage Response, List<BildungspartnerOffenerVertragViewModel> Offenerverträge)> GetBildungspartnerAbgeschlosseneVertraegeAsync()
    {
        var response = await http.GetAsync("api/bildungspartner/getAbgeschlosseneVertraege");
        if (response.IsSuccessStatusCode)
        {
            // Closed contracts are read into the same BildungspartnerOffenerVertragViewModel type
            // as open ones, so one list shape serves both calls.
            var result = await response.Content.ReadFromJsonAsync<List<BildungspartnerOffenerVertragViewModel>>();

            return (response, result);
        }

        return (response, null);
    }

    /// <summary>
    /// Gets the vertragstypen from a studentakte
    /// </summary>
    /// <param name="studentAktenId"></param>
    /// <returns></returns>
    public async Task<(HttpResponseMessage Response, List<BildungspartnerVertragTypViewModel> Vertragstypen)>
        GetVertragTypenFromStudentAkte(int studentAktenId)
    {
        // The Studentakte id is formatted into the path, e.g. 15 gives
        // api/bildungspartner/GetVertragTypenFromStudentAkte/15.
        var response = await http.GetAsync($"api/bildungspartner/GetVertragTypenFromStudentAkte/{studentAktenId}");
        if (response.IsSuccessStatusCode)
        {
            var result = await response.Content.ReadFromJsonAsync<List<BildungspartnerVertragTypViewModel>>();

            return (response, result);
        }

        return (response, null);
    }

    /// <summary>
    /// Adds an vertrag
    /// </summary>
    /// <param name="model"></param>
    /// <returns></returns>
    public async Task<(HttpResponseMessage Response, bool Added)> AddBildungspartnerVertrag(BildungspartnerOffenerVertragViewModel model)
    {
        var response = await http.PostAsJsonAsync("api/bildungspartner/addbildungspartnervertrag", model);
        if (response.IsSuccessStatusCode)
        {
            // The server answers with a JSON boolean; true means the contract was added, and a
            // body that is not a boolean throws a JsonException.
            var result = await response.Content.ReadFromJsonAsync<bool>();

            return (response, result);
        }

        // A failed status also yields false, the same value as a server-side refusal, so the
        // response status is the only way to tell them apart.
        return (response, false);
    }

    /// <summary>
    /// Gets the BP - Details
    /// </summary>
    /// <returns></returns>
    public async Task<(HttpResponseMessage Response, BildungspartnerDetailsViewModel Details)>
        GetBildungspartnerDetailsAsync()
    {
        // The leading slash makes this path resolve from the host root, so any path part of
        // BaseAddress is not kept, whereas the relative paths elsewhere are appended to it.
        var response = await http.GetAsync("/api/bildungspartner/getDetails");
        if (response.IsSuccessStatusCode)
        {
            var result = await response.Content.ReadFromJsonAsync<BildungspartnerDetailsViewModel>();

            return (response, result);
        }

        return (response, null);
    }

    /// <summary>
    /// Saves the Bildungspartner Profile
    /// </summary>
    /// <param name="model"></param>
    /// <returns></returns>
    public async Task<HttpResponseMessage> SaveBildungspartnerProfilAsync(BildungspartnerDetailsViewModel model)
    {
        // Also rooted with a leading slash, so it resolves against the host root of BaseAddress
        // just like the matching getDetails call.
        return await http.PostAsJsonAsync("/api/bildungspartner/SaveDetails", model);
    }

    /// <summary>
    /// Zählt die Dokumente einer Firma
    /// </summary>
    /// <returns></returns>
    public async Task<(HttpResponseMessage Response, int Organisationsunterlagen)>
        CountBildungspartnerTeilnehmerOrganisationsunterlagen(int? studid = null)
    {
        // Only Studid is set; Von and Bis keep the view model's defaults, so no explicit date
        // range is sent.
        var vonBis = new VonBisViewModel
        {
            Studid = studid,
        };

        var path = "api/bildungspartner/countBildungspartnerOrganisationsunterlagen";

        // Unlike the GET counters, studid travels in the JSON body and the path stays fixed, so a
        // null studid is posted as a null property instead of dropping a segment.
        var response = await http.PostAsJsonAsync(path, vonBis);

        if (response.IsSuccessStatusCode)
        {
            var result = await response.Content.ReadFromJsonAsync<int>();

            return (response, result);
        }

        return (response, 0);
    }

    /// <summary>
    /// Gets documents of an then company
    /// </summary>
    /// <returns></returns>
    public async Task<(HttpResponseMessage Response, List<DokumenteViewModel> Organisationsunterlagen)>
        GetBildungspartnerTeilnehmerOrganisationsunterlagen(int? studid = null)
    {
        // Builds the same body as the counter above, so the count and the list are asked with
        // identical filters for a given studid.
        var vonBis = new VonBisViewModel
        {
            Studid = studid,
        };

        var path = "api/bildungspartner/getBildungspartnerOrganisationsunterlagen";

        var response = await http.PostAsJsonAsync(path, vonBis);

        if (response.IsSuccessStatusCode)
        {
            var result = await response.Content.ReadFromJsonAsync<List<DokumenteViewModel>>();

            // A success with a JSON null body becomes an empty list, while a failed status yields
            // null, so callers must handle both an empty and a null list.
            return (response, result ?? new List<DokumenteViewModel>());
        }

        return (response, null);
    }

    /// <summary>
    /// Counts the Termine of Teilnehmers
    /// </summary>
    /// <param name="studid"></param>
    /// <param name="teilnehmerModulId"></param>
    /// <returns></returns>
    public async Task<(HttpResponseMessage Response, int Termine)>
        CountBildungspartnerTeilnehmerTermineAsync(DateTime datumVon, DateTime datumBis, int? studid = null, Guid? teilnehmerModulId = null)
    {
        // Von and Bis are copied as given; nothing checks that datumVon lies before datumBis.
        var vonBis = new VonBisViewModel
        {
            Von = datumVon,
            Bis = datumBis,
            Studid = studid,
        };

        // A non-null teilnehmerModulId is appended in the Guid's default hyphenated form of 32 hex
        // digits; null keeps the bare countTermine path, while studid and the dates always go in
        // the body.
        var path = teilnehmerModulId != null ? $"api/bildungspartner/countTermine/{teilnehmerModulId}" : "api/bildungspartner/countTermine";

        var response = await http.PostAsJsonAsync(path, vonBis);

        if (response.IsSuccessStatusCode)
        {
            // A failed status returns 0 through the branch below, which callers cannot tell from
            // an empty range without the response.
            var result = await response.Content.ReadFromJsonAsync<int>();

            return (response, result);
        }

        return (response, 0);
    }

    /// <summary>
    /// Gets the Termine of Teilnehmers
    /// </summary>
    /// <param name="studid"></param>
    /// <param name="teilnehmerModulId"></param>
    /// <returns></returns>
    public async Task<(HttpResponseMessage Response, List<TeilnehmerEvent> Termine)>
        GetBildungspartnerTeilnehmerTermineAsync(DateTime datumVon, DateTime datumBis, int? studid = null, Guid? teilnehmerModulId = null)
    {
        var vonBis = new VonBisViewModel
        {
            Von = datumVon,
            Bis = datumBis,
            Studid = studid,
        };

        // Same path choice as the counter above: the module id goes into the URL and the date
        // range and studid into the body.
        var path = teilnehmerModulId != null ? $"api/bildungspartner/getTermine/{teilnehmerModulId}" : "api/bildungspartner/getTermine";

        var response = await http.PostAsJsonAsync(path, vonBis);

        if (response.IsSuccessStatusCode)
        {
            var result = await response.Content.ReadFromJsonAsync<List<TeilnehmerEvent>>();

            // Null body and failed status both become an empty list, so the Termine list is never
            // null.
            return (response, result ?? new List<TeilnehmerEvent>());
        }

        return (response, new List<TeilnehmerEvent>());
    }

    /// <summary>
    /// Gets all TeilnehmerModule of the bildungspartner
    /// </summary>
    /// <returns></returns>
    public async Task<(HttpResponseMessage Response, List<TeilnehmerModulDetailsViewModel> TeilnehmerModule)> GetBildungspartnerTeilnehmerModuleAsync(VonBisViewModel vonBis, int? studid = null)
    {
        // Writes studid into the caller's own object before posting, so the passed vonBis is
        // changed, and a null studid clears any Studid it already held.
        vonBis.Studid = studid;

        // The mutated vonBis is the request body, carrying whatever Von, Bis and other filters the
        // caller set.
        var response = await http.PostAsJsonAsync("api/bildungspartner/getBildungspartnerTeilnehmerModule", vonBis);
        if (response.IsSuccessStatusCode)
        {
            var result = await response.Content.ReadFromJsonAsync<List<TeilnehmerModulDetailsViewModel>>();

            // Returns null on a failed status and possibly on a JSON null body, unlike the Termine
            // reader above.
            return (response, result);
        }

        return (response, null);
    }

    /// <summary>
    /// Counts the TeilnehmerModule of the bildungspartner
    /// </summary>
    /// <returns></returns>
    public async Task<(HttpResponseMessage Response, int Total)> CountBildungspartnerTeilnehmerModulAsync(int Studid, string kursKey)
    {
        // Studid here is a non-nullable int, so a value is always sent; kursKey may be null and is
        // then posted as a null property.
        var vonBis = new VonBisViewModel()
        {
            Studid = Studid,
            KursKey = kursKey
        };

        // The interpolated string has no placeholders, so the path is fixed and both filters
        // travel only in the body.
        var response = await http.PostAsJsonAsync($"api/bildungspartner/CountBildungspartnerTeilnehmerModule", vonBis);
        if (response.IsSuccessStatusCode)
        {
            var result = await response.Content.ReadFromJsonAsync<int>();

            return (response, result);
        }

        return (response, 0);
    }

    /// <summary>
    /// Zählt Leistungen abhängig vom Kunden/Student
    /// </summary>
    /// <param name="studid"></param>
    /// <returns></returns>
    public async Task<(HttpResponseMessage Response, int Total)> CountBildungspartnerTeilnehmerLeistungenAsync(int? studid)
    {
        // studid has no default, so callers must pass it explicitly, though null is accepted and
        // is posted as a null Studid.
        var vonBis = new VonBisViewModel()
        {
            Studid = studid
        };

        var response = await http.PostAsJsonAsync($"api/bildungspartner/countBildungspartnerLeistungen", vonBis);
        if (response.IsSuccessStatusCode)
        {
            var result = await response.Content.ReadFromJsonAsync<int>();

            return (response, result);
        }

        return (response, 0);
    }

    /// <summary>
    /// Gets a TeilnehmerModul of the bildungspartner
    /// </summary>
    /// <returns></returns>
    public async Task<(HttpResponseMessage Response, TeilnehmerModulDetailsViewModel TeilnehmerModul)> GetBildungspartnerTeilnehmerModulAsync(Guid teilnehmerModulId)
    {
        // The module id is sent in the path; no body is involved, so this GET carries no studid
        // filter.
        var response = await http.GetAsync($"api/bildungspartner/getTeilnehmerModul/{teilnehmerModulId}");
        if (response.IsSuccessStatusCode)
        {
            var result = await response.Content.ReadFromJsonAsync<TeilnehmerModulDetailsViewModel>();

            return (response, result);
        }

        return (response, null);
    }

    /// <summary>
    /// Gets all Module of the bildungspartner
    /// </summary>
    /// <returns></returns>
    public async Task<(HttpResponseMessage Response, List<ModulViewModel> Module)> GetBildungspartnerModuleAsync()
    {
        // Returns null on failure; a successful empty list arrives as an empty list, not null.
        var response = await http.GetAsync("api/bildungspartner/getBildungspartnermodule");
        if (response.IsSuccessStatusCode)
        {
            var result = await response.Content.ReadFromJsonAsync<List<ModulViewModel>>();

            return (response, result);
        }

        return (response, null);
    }

    /// <summary>
    /// Gets the Module of the bildungspartner
    /// </summary>
    /// <returns></returns>
    public async Task<(HttpResponseMessage Response, ModulViewModel Modul)> GetBildungspartnerModulAsync(Guid modulId)
    {
        // Like the single Teilnehmermodul lookup, the Guid becomes the last path segment in its
        // default hyphenated form.
        var response = await http.GetAsync($"api/bildungspartner/getBildungspartnermodul/{modulId}");
        if (response.IsSuccessStatusCode)
        {
            var result = await response.Content.ReadFromJsonAsync<ModulViewModel>();

            return (response, result);
        }

        return (response, null);
    }

    /// <summary>
    /// Gets all Leistungen of Teilnehmers
    /// </summary>
    /// <returns></returns>
    public async Task<(HttpResponseMessage Response, List<TeilnehmerLeistung> Leistungen)> GetBildungspartnerTeilnehmerLeistungenAsync(DateTime datumVon, DateTime datumBis, int? studid = null)
    {
        // The same date range and studid body as the Termine calls, posted to a fixed path with no
        // module segment.
        var vonBis = new VonBisViewModel
        {
            Von = datumVon,
            Bis = datumBis,
            Studid = studid,
        };

        var path = $"api/bildungspartner/getBildungspartnerLeistungen";

        var response = await http.PostAsJsonAsync(path, vonBis);
        if (response.IsSuccessStatusCode)
        {
            var result = await response.Content.ReadFromJsonAsync<List<TeilnehmerLeistung>>();

            // No empty-list substitution here: both a failed status and a JSON null body leave the
            // tuple value null.
            return (response, result);
        }

        return (response, null);
    }

    /// <summary>
    /// Gets detail of an skript
    /// </summary>
    /// <param name="skript"></param>
    /// <returns></returns>
    public async Task<(HttpResponseMessage Response, SeminarSkripteViewModel Skript)>
        GetSkriptDetail(SeminarSkripteViewModel skript)
    {
        // The whole skript model is posted, and the reply is read into a new object, so the passed
        // skript is not updated and callers must use the returned one.
        var response = await http.PostAsJsonAsync($"api/bildungspartner/GetBPSkriptDetails", skript);
        if (response.IsSuccessStatusCode)
        {
            var result = await response.Content.ReadFromJsonAsync<SeminarSkripteViewModel>();
            return (response, result);
        }

        return (response, null);
    }

    /// <summary>
    /// Gets a Seminareinheit
    /// </summary>
    /// <param name="semEinheitId"></param>
    /// <returns></returns>
    public async Task<(HttpResponseMessage Response, SeminarEinheitViewModel SeminarEinheit)>
        GetSeminareinheitAsync(int semEinheitId)
    {
        // The Seminareinheit id forms the last path segment, e.g. 3 gives
        // api/bildungspartner/getSeminareinheit/3.
        var response = await http.GetAsync($"api/bildungspartner/getSeminareinheit/{semEinheitId}");
        if (response.IsSuccessStatusCode)
        {
            var result = await response.Content.ReadFromJsonAsync<SeminarEinheitViewModel>();

            return (response, result);
        }

        return (response, null);
    }

    /// <summary>
    /// Gets all available Dokumente
    /// </summary>
    /// <returns></returns>
    public async Task<(HttpResponseMessage Response, List<BildungspartnerDokumentViewModel> Dokumente)> GetBildungspartnerDokumenteAsync()
    {
        var response = await http.GetAsync($"api/bildungspartner/GetBildungspartnerDokumente");

        if (response.IsSuccessStatusCode)
        {
            // Returns null on a failed status, so a caller listing documents must guard for null
            // before binding the result.
            var result = await response.Content.ReadFromJsonAsync<List<BildungspartnerDokumentViewModel>>();

            return (response, result);
        }

        return (response, null);
    }

    /// <summary>
    /// Gets the details of an Lehreinheitdocument
    /// </summary>
    /// <param name="druckvorstufe"></param>
    /// <returns></returns>
    public async Task<(HttpResponseMessage Response, StudiumLhModulViewModel LhDetails)>
        GetDokumentDetailsAsync(string druckvorstufe)
    {
        // druckvorstufe is inserted into the path without escaping, so it must not contain
        // characters such as a slash or question mark that would change the URL.
        var response = await http.GetAsync($"api/bildungspartner/GetLehreinheitDokumentDetails/{druckvorstufe}");
        if (response.IsSuccessStatusCode)
        {
            var result = await response.Content.ReadFromJsonAsync<StudiumLhModulViewModel>();

            return (response, result);
        }

        return (response, null);
    }

    /// <summary>
    /// Get the details from the Bildungspartnerdokument
    /// </summary>
    /// <param name="studiumLhModulView"></param>
    /// <returns></returns>
    public async Task<(HttpResponseMessage Response, StudiumLhModulViewModel Dokument)>
        GetBildungspartnerDokumentDetailsAsync(StudiumLhModulViewModel studiumLhModulView)
    {
        var path = $"api/bildungspartner/GetBildungspartnerDokumentDetails";
        var response = await http.PostAsJsonAsync(path, studiumLhModulView);

        // Besides the status code, the content is checked for null before reading, so a success
        // without content falls through to the null result below.
        if (response.IsSuccessStatusCode && response.Content != null)
        {
            var result = await response.Content.ReadFromJsonAsync<StudiumLhModulViewModel>();

            return (response, result);
        }

        return (response, null);
    }

    /// <summary>
    /// Gets the Details of Studienmaterial
    /// </summary>
    /// <param name="dok"></param>
    /// <returns></returns>
    public async Task<(HttpResponseMessage Response, StudienMaterialViewModel Studienmaterial)>
        GetMaterialDokumentDetails(StudienMaterialViewModel dok)
    {
        // The whole Studienmaterial model is posted and a fresh instance comes back; the passed
        // dok is left unchanged.
        var response = await http.PostAsJsonAsync("api/bildungspartner/GetMaterialDokumentDetails", dok);

        if (response.IsSuccessStatusCode)
        {
            var result = await response.Content.ReadFromJsonAsync<StudienMaterialViewModel>();

            return (response, result);
        }

        return (response, null);
    }

    /// <summary>
    /// Counts the offene Praxisberichte
    /// </summary>
    /// <param name="studid"></param>
    /// <returns></returns>
    public async Task<(HttpResponseMessage Response, int praxisberichte)>
        CountBildungspartnerOffenePraxisberichteAsync(int? studid = null)
    {
        // Same rule as the Ausbildungsnachweise counter: studid 42 appends /42 to the path, and
        // null sends the bare path.
        var path = studid != null ? $"api/bildungspartner/countOffenePraxisberichteFromBildungspartner/{studid}" :
            "api/bildungspartner/countOffenePraxisberichteFromBildungspartner";

        var response = await http.GetAsync(path);

        if (response.IsSuccessStatusCode)
        {
            // The count must be a JSON number; anything else in the body throws a JsonException.
            var result = await response.Content.ReadFromJsonAsync<int>();

            return (response, result);
        }

        return (response, 0);
    }

    /// <summary>
    /// Gets all offenen Praxisberichte
    /// </summary>
    /// <param name="studid"></param>
    /// <returns></returns>
    public async Task<(HttpResponseMessage Response, List<AusbildungsNachweisViewModel> Praxisberichte)> GetBildungspartnerOffenePraxisberichteAsync(int? studid = null)
    {
        // Picks the filtered or unfiltered path exactly as the counter above, keeping count and
        // list consistent for one studid.
        var path = studid != null ? $"api/bildungspartner/GetOffenePraxisberichteFromBildungspartner/{studid}" :
            "api/bildungspartner/GetOffenePraxisberichteFromBildungspartner";

        var response = await http.GetAsync(path);

        if (response.IsSuccessStatusCode)
        {
            var result = await response.Content.ReadFromJsonAsync<List<AusbildungsNachweisViewModel>>();

            // Null body and failed status both give an empty list, so the result is never null.
            return (response, result ?? new List<AusbildungsNachweisViewModel>());
        }

        return (response, new List<AusbildungsNachweisViewModel>());
    }

    /// <summary>
    /// Counts the Studienmaterial
    /// </summary>
    /// <returns></returns>
    public async Task<(HttpResponseMessage Response, int Materialien)> CountBildungspartnerTeilnehmerStudienmaterial(VonBisViewModel vonBis)
    {
        // The caller's vonBis is posted unchanged; Studid and any date range must already be set
        // on it before the call.
        var path = $"api/bildungspartner/CountBildungspartnerStudienmaterial";

        var response = await http.PostAsJsonAsync(path, vonBis);
        if (response.IsSuccessStatusCode)
        {
            var result = await response.Content.ReadFromJsonAsync<int>();

            return (response, result);
        }

        return (response, 0);
    }

    /// <summary>
    /// Gets all Studienmaterial
    /// </summary>
    /// <returns></returns>
    public async Task<(HttpResponseMessage Response, List<TeilnehmerStudienmaterialViewModel> Materialien)>
        GetBildungspartnerTeilnehmerStudienmaterial(VonBisViewModel vonBis)
    {
        var path = $"api/bildungspartner/GetBildungspartnerStudienmaterial";

        // Posts the same kind of filter as the counter above, so passing the same vonBis keeps
        // count and list aligned.
        var response = await http.PostAsJsonAsync(path, vonBis);
        if (response.IsSuccessStatusCode)
        {
            var result = await response.Content.ReadFromJsonAsync<List<TeilnehmerStudienmaterialViewModel>>();

            // A JSON null body is replaced by an empty list, and the failure branch below does the
            // same.
            return (response, result ?? new List<TeilnehmerStudienmaterialViewModel>());
        }

        return (response, new List<TeilnehmerStudienmaterialViewModel>());
    }

    /// <summary>
    /// Gets the details of an TeilnehmerStudiumDokument
    /// </summary>
    /// <param name="teilnehmerStudiumDokument"></param>
    /// <returns></returns>
    public async Task<(HttpResponseMessage Response, TeilnehmerStudienmaterialViewModel StudiumMaterial)>
        GetBildungspartnerTeilnehmerStudiumDokumentDetails(TeilnehmerStudienmaterialViewModel teilnehmerStudiumDokument)
    {
        var path = $"api/bildungspartner/GetBildungspartnerStudiumDokumentDetails";

        // Posts the given material model and reads the server's version into a new object; null is
        // returned on a failed status.
        var response = await http.PostAsJsonAsync(path, teilnehmerStudiumDokument);

        if (response.IsSuccessStatusCode)
        {
            var result = await response.Content.ReadFromJsonAsync<TeilnehmerStudienmaterialViewModel>();

            return (response, result);
        }

        return (response, null);
    }

    /// <summary>
    /// Gets the details of Teilnehmermaterial in bulk
    /// </summary>
    /// <param name="teilnehmerStudiumDokumente"></param>
    /// <returns></returns>
    public async Task<(HttpResponseMessage Response, List<TeilnehmerStudienmaterialViewModel> StudiumMaterial)>
        GetTeilnehmerStudienmaterialDetailsAsync(List<TeilnehmerStudienmaterialViewModel> teilnehmerStudiumDokumente)
    {
        var path = $"api/bildungspartner/GetTeilnehmerStudiumLHDetailsBulk";
        // The whole list goes in one request as a JSON array; an empty list still makes a call and
        // posts [].
        var response = await http.PostAsJsonAsync(path, teilnehmerStudiumDokumente);

        if (response.IsSuccessStatusCode)
        {
            var result = await response.Content.ReadFromJsonAsync<List<TeilnehmerStudienmaterialViewModel>>();

            // Both a null reply and a failed status end in an empty list, so callers can always
            // iterate the result.
            return (response, result ?? new List<TeilnehmerStudienmaterialViewModel>());
        }

        return (response, new List<TeilnehmerStudienmaterialViewModel>());
    }

    /// <summary>
    /// Gets the details of studiumDokument
    /// </summary>
    /// <param name="teilnehmerStudiumDokument"></param>
    /// <returns></returns>
    public async Task<(HttpResponseMessage Response, TeilnehmerStudienmaterialViewModel StudiumMaterial)>
        GetTeilnehmerStudiumLHDetailsAsync(TeilnehmerStudienmaterialViewModel teilnehmerStudiumDokument)
    {
        var path = $"api/bildungspartner/GetTeilnehmerStudiumLHDetails";

        // The single-item counterpart of the bulk call above, returning null instead of an empty
        // value on failure.
        var response = await http.PostAsJsonAsync(path, teilnehmerStudiumDokument);
        if (response.IsSuccessStatusCode)
        {
            var result = await response.Content.ReadFromJsonAsync<TeilnehmerStudienmaterialViewModel>();

            return (response, result);
        }

        return (response, null);
    }

    /// <summary>
    /// Gets the document of an vertrag
    /// </summary>
    /// <param name="StudentVoraussetzungenUploadId"></param>
    /// <returns></returns>
    public async Task<(HttpResponseMessage Response, BildungspartnerOffenerVertragDokumentViewModel Document)>
        GetBildungspartnerVertragsDokumentAsync(int StudentVoraussetzungenUploadId)
    {
        // The id is the entire JSON body, serialized as a bare number, e.g. 17 is posted as 17,
        // not wrapped in an object.
        var response = await http.PostAsJsonAsync($"api/bildungspartner/GetBildungspartnerVertragsDokument", StudentVoraussetzungenUploadId);
        if (response.IsSuccessStatusCode)
        {
            var result = await response.Content.ReadFromJsonAsync<BildungspartnerOffenerVertragDokumentViewModel>();

            return (response, result);
        }

        return (response, null);
    }

    /// <summary>
    /// Gets the document of an vertrag as an string
    /// </summary>
    /// <param name="StudentVoraussetzungenUploadId"></param>
    /// <returns></returns>
    public async Task<(HttpResponseMessage Response, string Document)>
        GetVertragsDokumentAsync(int StudentVoraussetzungenUploadId)
    {
        // The same kind of id goes into the path of a GET here, unlike the POST above.
        var response = await http.GetAsync($"api/bildungspartner/getVertragsDokument/{StudentVoraussetzungenUploadId}");
        if (response.IsSuccessStatusCode)
        {
            // The body is read as plain text without JSON parsing, so any quoting or encoding the
            // server applies stays in the returned string.
            var result = await response.Content.ReadAsStringAsync();

            return (response, result);
        }

        return (response, null);
    }

    /// <summary>
    /// Gets the ort by plz
    /// </summary>
    /// <param name="PLZ"></param>
    /// <returns></returns>
    public async Task<(HttpResponseMessage Response, string Ort)> GetOrtByPlz(string PLZ)
    {
        // Uses the shared api/common route; PLZ is inserted into the path unescaped, so it must
        // not contain characters that alter the URL.
        var response = await http.GetAsync($"api/common/GetOrtByPlz/{PLZ}");

        if (response.IsSuccessStatusCode)
        {
            // The place name is the raw response text, not deserialized JSON, and it is null only
            // when the status code signals failure.
            var result = await response.Content.ReadAsStringAsync();

            return (response, result);
        }
        return (response, null);
    }

    /// <summary>
    /// Writes a Teilnehmeranmeldung
    /// </summary>
    /// <param name="teilnehmerAnmeldung"></param>
    /// <returns></returns>
    public async Task<(HttpResponseMessage Response, TeilnehmerAnmeldungResultViewModel TnAnmeldungResult)> WriteTNAnmeldung(TeilnehmerAnmeldungViewModel teilnehmerAnmeldung)
    {
        // The registration model is posted as JSON, and the result view model is read back only on
        // success, so a failure returns (response, null).
        var response = await http.PostAsJsonAsync($"api/bildungspartner/writeTNAnmeldung", teilnehmerAnmeldung);
        if (response.IsSuccessStatusCode)
        {
            var result = await response.Content.ReadFromJsonAsync<TeilnehmerAnmeldungResultViewModel>();
            return (response, result);
        }

        return (response, null);
    }

    /// <summary>
    /// Gets the Studiengänge for the anmeldung prozess
    /// </summary>
    /// <param name="studgangkeys"></param>
    /// <returns></returns>
    public async Task<(HttpResponseMessage Response, List<BildungspartnerAnmeldungStudiengang> Studiengaenge)>
        GetStudiengaengeForAnmeldung(List<string> studgangkeys)
    {
        // The keys are posted as a JSON array of strings, e.g. ["a","b"]; an empty list posts []
        // and still makes the request.
        var response = await http.PostAsJsonAsync($"api/bildungspartner/getStudiengaengeForAnmeldung", studgangkeys);

        if (response.IsSuccessStatusCode)
        {
            var result = await response.Content.ReadFromJsonAsync<List<BildungspartnerAnmeldungStudiengang>>();
            return (response, result);
        }

        return (response, null);
    }

    /// <summary>
    /// Returns all Nationalitäten
    /// </summary>
    /// <returns></returns>
    public async Task<(HttpResponseMessage Response, List<LandViewModel> Laender)> GetNationalitaeten()
    {
        // Another api/common lookup that sends no filter at all.
        var response = await http.GetAsync($"api/common/GetNationalitaeten");

        if (response.IsSuccessStatusCode)
        {
            var result = await response.Content.ReadFromJsonAsync<List<LandViewModel>>();

            return (response, result);
        }

        return (response, null);
    }

    /// <summary>
    /// Gets all Kontingente
    /// </summary>
    /// <returns></returns>
    public async Task<(HttpResponseMessage Response, List<BildungspartnerKontingentViewModel> Kontingente)> GetKontingente()
    {
        // Plain GET without parameters; the result is null on a failed status.
        var response = await http.GetAsync($"api/bildungspartner/getBildungspartnerKontingente");

        if (response.IsSuccessStatusCode)
        {
            var result = await response.Content.ReadFromJsonAsync<List<BildungspartnerKontingentViewModel>>();

            return (response, result);
        }

        return (response, null);
    }

    /// <summary>
    /// Gets the Teilnehmer of the Bildungspartner Kontingent
    /// </summary>
    /// <returns></returns>
    public async Task<(HttpResponseMessage Response, List<KontingentTeilnehmerViewModel> Teilnehmer)> GetKontingentTeilnehmer()
    {
        var response = await http.GetAsync($"api/bildungspartner/getKontingentTeilnehmer");

        if (response.IsSuccessStatusCode)
        {
            // A failed status and a JSON null body both leave the Teilnehmer list null, so callers
            // must check before binding it.
            var result = await response.Content.ReadFromJsonAsync<List<KontingentTeilnehmerViewModel>>();

            return (response, result);
        }

        return (response, null);
    }

    /// <summary>
    /// Gets all Trainings of the Kontingent
    /// </summary>
    /// <returns></returns>
    public async Task<(HttpResponseMessage Response, List<KontingentTrainingViewModel> Kontingente)> GetKontingentTrainings()
    {
        // Returns null on a failed status, so callers must check the list before using it.
        var response = await http.GetAsync($"api/bildungspartner/GetKontingentTrainings");

        if (response.IsSuccessStatusCode)
        {
            var result = await response.Content.ReadFromJsonAsync<List<KontingentTrainingViewModel>>();

            return (response, result);
        }

        return (response, null);
    }

    /// <summary>
    /// Gets the Trainingsanfragen of the Bildungspartner
    /// </summary>
    /// <returns></returns>
    public async Task<(HttpResponseMessage Response, List<KontingentTrainingAnfrageViewModel> Anfragen)> GetBildungspartnerTrainingsAnfragen()
    {
        var response = await http.GetAsync($"api/bildungspartner/GetBildungspartnerTrainingsAnfragen");

        if (response.IsSuccessStatusCode)
        {
            // The Trainingsanfragen list can be null in the same two cases as the other plain GET
            // readers.
            var result = await response.Content.ReadFromJsonAsync<List<KontingentTrainingAnfrageViewModel>>();

            return (response, result);
        }

        return (response, null);
    }

    /// <summary>
    /// Assigns BP - Kontakt Datensätze in die Kontingentbegleitung
    /// </summary>
    /// <param name="model"></param>
    /// <returns></returns>
    public async Task<HttpResponseMessage> AssignBildungspartnerKontaktKontingent(BildungspartnerKontingentViewModel model)
    {
        // The Kontingent model is posted as is and the unread response returned, so success is
        // judged by the caller from the status code.
        return await http.PostAsJsonAsync("api/bildungspartner/assignBildungspartnerKontaktKontingent", model);
    }

    /// <summary>
    /// Bucht einen bestehenden Kontingenttermin ein
    /// </summary>
    /// <param name="model"></param>
    /// <returns></returns>
    public async Task<HttpResponseMessage> KontingentTerminEinbuchen(KontingentBuchungViewModel model)
    {
        // Returns the raw response without reading any body; the caller owns it and checks the
        // status.
        return await http.PostAsJsonAsync("api/bildungspartner/KontingentTerminEinbuchen", model);
    }

    /// <summary>
    /// Gibt ein angefragtes Training frei
    /// </summary>
    /// <param name="model"></param>
    /// <returns></returns>
    public async Task<HttpResponseMessage> KontingenTrainingFreigeben(KontingentTrainingAnfrageViewModel model)
    {
        // Posts to the KontingentTerminFreigabe route, whose name differs from the method name, so
        // trace the server side by the route string.
        return await http.PostAsJsonAsync("api/bildungspartner/KontingentTerminFreigabe", model);
    }

    /// <summary>
    /// Lehnt einen angefragten Training ab
    /// </summary>
    /// <param name="model"></param>
    /// <returns></returns>
    public async Task<HttpResponseMessage> KontingenTrainingAblehnen(KontingentTrainingAnfrageViewModel model)
    {
        // Posts to the KontingentTerminDeny route with the same model type as the release call
        // above; only the route decides the outcome.
        return await http.PostAsJsonAsync("api/bildungspartner/KontingentTerminDeny", model);
    }

    /// <summary>
    /// Gets the Zahlungen
    /// </summary>
    /// <returns></returns>
    public async Task<(HttpResponseMessage Response, List<BildungspartnerZahlungViewModel> Kontingente)>
        GetBildungspartnerZahlungenAsync(VonBisViewModel vonBis)
    {
        // The date range and studid come only from the caller's vonBis, which is posted unchanged.
        var response =
            await http.PostAsJsonAsync($"api/bildungspartner/getBildungspartnerZahlungen", vonBis);

        if (response.IsSuccessStatusCode)
        {
            var result = await response.Content.ReadFromJsonAsync<List<BildungspartnerZahlungViewModel>>();

            // Null body and failed status both become an empty list, so the Zahlungen result is
            // never null.
            return (response, result ?? new List<BildungspartnerZahlungViewModel>());
        }

        return (response, new List<BildungspartnerZahlungViewModel>());
    }
    /// <summary>
    /// Ermittelt Informationen für die Zahlung
    /// </summary>
    /// <returns></returns>
    public async Task<(HttpResponseMessage Response, ZahlungsInformationenViewModel Informationen)>
        GetZahlungsInformationen()
    {
        // Plain GET without parameters; the payment information is deserialized only on a success
        // status.
        var response =
            await http.GetAsync($"api/bildungspartner/BPGetZahlungsInformationen");

        if (response.IsSuccessStatusCode)
        {
            var result = await response.Content.ReadFromJsonAsync<ZahlungsInformationenViewModel>();

            return (response, result);
        }

        return (response, null);
    }

    /// <summary>
    /// Fügt einen BildungspartnerKontakt hinzu
    /// </summary>
    /// <param name="kontakt"></param>
    /// <returns></returns>
    public async Task<(HttpResponseMessage Response, BildungspartnerKontaktViewModel Kontakt)>
        AddBildungspartnerKontakt(BildungspartnerKontaktViewModel kontakt)
    {
        // The reply is read into a new object rather than updating the passed kontakt, so callers
        // should use the returned Kontakt, which is null on failure.
        var response = await http.PostAsJsonAsync($"api/bildungspartner/AddBildungspartnerKontakt", kontakt);

        if (response.IsSuccessStatusCode)
        {
            var result = await response.Content.ReadFromJsonAsync<BildungspartnerKontaktViewModel>();

            return (response, result);
        }

        return (response, null);
    }

    /// <summary>
    /// Deletes a Bildungspartner Kontakt
    /// </summary>
    /// <param name="kontakt"></param>
    /// <returns></returns>
    public async Task<(HttpResponseMessage Response, bool Success)>
        DeleteBildungspartnerKontakt(BildungspartnerKontaktViewModel kontakt)
    {
        // Deletion goes through a GET with only BildungspartnerKontaktId in the path; the rest of
        // the kontakt is not sent, and a null kontakt throws before any request.
        var response = await http.GetAsync($"api/bildungspartner/DeleteBildungspartnerKontakt/{kontakt.BildungspartnerKontaktId}");

        if (response.IsSuccessStatusCode)
        {
            // The server answers with a JSON boolean, and a failed status below yields false, so
            // the status separates a refused delete from a failed call.
            var result = await response.Content.ReadFromJsonAsync<bool>();

            return (response, result);
        }

        return (response, false);
    }

    /// <summary>
    /// Updates a Kontakt
    /// </summary>
    /// <param name="kontakt"></param>
    /// <returns></returns>
    public async Task<(HttpResponseMessage Response, BildungspartnerKontaktViewModel Kontakt)>
        UpdateBildungspartnerKontakt(BildungspartnerKontaktViewModel kontakt)
    {
        // Posts the full kontakt and reads the server's version back as a new object; the passed
        // instance is not changed.
        var response = await http.PostAsJsonAsync($"api/bildungspartner/UpdateBildungspartnerKontakt", kontakt);

        if (response.IsSuccessStatusCode)
        {
            var result = await response.Content.ReadFromJsonAsync<BildungspartnerKontaktViewModel>();

            return (response, result);
        }

        return (response, null);
    }

    /// <summary>
    /// Adds an Kontakt an Azubi
    /// </summary>
    /// <param name="kontaktAzubi"></param>
    /// <returns></returns>
    public async Task<HttpResponseMessage> AddBildungspartnerKontaktAzubi(BildungspartnerKontaktAzubiViewModel kontaktAzubi)
    {
        // Returns the unread response; the link between Kontakt and Azubi is described entirely by
        // the posted model.
        return await http.PostAsJsonAsync($"api/bildungspartner/AddBildungspartnerKontaktAzubi", kontaktAzubi);
    }

    /// <summary>
    /// Deletes an Kontakt an Azubi
    /// </summary>
    /// <param name="kontaktAzubi"></param>
    /// <returns></returns>
    public async Task<HttpResponseMessage> DeleteBildungspartnerKontaktAzubi(BildungspartnerKontaktAzubiViewModel kontaktAzubi)
    {
        // Unlike the Kontakt delete above, this delete sends the whole model as a POST body
        // instead of an id in the path.
        return await http.PostAsJsonAsync($"api/bildungspartner/DeleteBildungspartnerKontaktAzubi", kontaktAzubi);
    }

    /// <summary>
    /// Gibt alle Kontakt-Azubi Verbindungen wieder
    /// </summary>
    /// <returns></returns>
    public async Task<(HttpResponseMessage Response, List<BildungspartnerKontaktAzubiViewModel> KontaktAzubis)>
        GetBildungspartnerKontaktAzubis()
    {
        var response = await http.GetAsync($"api/bildungspartner/GetBildungspartnerKontaktAzubis");

        if (response.IsSuccessStatusCode)
        {
            // Returns null on a failed status, so callers must check before using the list.
            var result = await response.Content.ReadFromJsonAsync<List<BildungspartnerKontaktAzubiViewModel>>();

            return (response, result);
        }

        return (response, null);
    }

    /// <summary>
    /// Adds an modul to contact
    /// </summary>
    /// <param name="modul"></param>
    /// <param name="kontaktId"></param>
    /// <returns></returns>
    public async Task<HttpResponseMessage> AddWahlmodulToKontakt(ModulViewModel modul, int kontaktId)
    {
        // kontaktId goes into the path and the modul into the JSON body, e.g. kontaktId 5 posts to
        // api/bildungspartner/AddWahlmodulToKontakt/5.
        return await http.PostAsJsonAsync($"api/bildungspartner/AddWahlmodulToKontakt/{kontaktId}", modul);
    }

    /// <summary>
    /// Gets all available Module
    /// </summary>
    /// <returns></returns>
    public async Task<(HttpResponseMessage Response, List<ModulViewModel> Module)>
        GetBildungspartnerKontaktModule(int kontaktId)
    {
        // The kontaktId selects the contact in the path; null comes back on a failed status.
        var response = await http.GetAsync($"api/bildungspartner/GetBildungspartnerKontaktModule/{kontaktId}");

        if (response.IsSuccessStatusCode)
        {
            var result = await response.Content.ReadFromJsonAsync<List<ModulViewModel>>();

            return (response, result);
        }

        return (response, null);
    }

    /// <summary>
    /// Gets all available Bewerbersuche
    /// </summary>
    /// <returns></returns>
    public async Task<(HttpResponseMessage Response, List<BildungspartnerBewerberSucheViewModel> Suche)> GetBewerberSuche()
    {
        // The path ends in a slash with no segment after it, and it is sent exactly so.
        var response = await http.GetAsync("api/bildungspartner/GetBewerberSuche/");

        if (response.IsSuccessStatusCode)
        {
            var result = await response.Content.ReadFromJsonAsync<List<BildungspartnerBewerberSucheViewModel>>();

            return (response, result);
        }

        return (response, null);
    }

    /// <summary>
    /// Adds an Bewerbersuche
    /// </summary>
    /// <param name="bewerberSuche"></param>
    /// <returns></returns>
    public async Task<HttpResponseMessage> AddBewerberSuche(BildungspartnerBewerberSucheViewModel bewerberSuche)
    {
        // Returns the unread response, leaving status checks to the caller.
        return await http.PostAsJsonAsync($"api/bildungspartner/AddBewerberSuche", bewerberSuche);
    }

    /// <summary>
    /// Deletes an Bewerbersuche
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public async Task<HttpResponseMessage> DeleteBewerberSuche(int id)
    {
        // Deletion uses a GET with the id as last path segment, e.g. 9 gives
        // api/bildungspartner/DeleteBewerberSuche/9.
        return await http.GetAsync($"api/bildungspartner/DeleteBewerberSuche/{id}");
    }

    /// <summary>
    /// Sets the value for the MatchingTool
    /// </summary>
    /// <param name="Value"></param>
    /// <returns></returns>
    public async Task<HttpResponseMessage> SetMatchingtool(bool Value)
    {
        // The bool is formatted with its default ToString, so true sends the segment True and
        // false sends False.
        return await http.GetAsync($"api/bildungspartner/SetMatchingtool/{Value}");
    }

    /// <summary>
    /// Gets Studiengänge for Maching tool
    /// </summary>
    /// <returns></returns>
    public async Task<(HttpResponseMessage Response, List<BildungspartnerAnmeldungStudiengang> Studiengänge)> GetStudiengaengeForMatchingtool()
    {
        var response = await http.GetAsync("api/bildungspartner/GetStudiengaengeForMatchingtool");

        if (response.IsSuccessStatusCode)
        {
            // Reads the same BildungspartnerAnmeldungStudiengang type as the registration lookup,
            // but by GET without keys; null comes back on a failed status.
            var result = await response.Content.ReadFromJsonAsync<List<BildungspartnerAnmeldungStudiengang>>();

            return (response, result);
        }

        return (response, null);
    }
}
