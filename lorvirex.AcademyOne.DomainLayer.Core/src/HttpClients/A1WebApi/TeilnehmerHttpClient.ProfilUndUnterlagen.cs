/*
 * Wraps participant-facing Web API endpoints for the profile, study plan, support-time booking,
 * document lists, password handling, support mail and higher-education statistics as async calls
 * over the shared `http` client. Most methods post their argument as JSON, and on a 2xx status
 * they deserialize the body into the expected view model. On any other status they return the
 * response with null, false or 0, so callers read the status and error body from the response. A
 * few methods return only the response, and the caller interprets it. The only state these methods
 * share is `http`, and none of them needs another to be called first.
 */
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Hochschulstatistik;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Studienverlauf;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Teilnehmer;
using lorvirex.AcademyOne.Models.Core;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading.Tasks;

namespace lorvirex.AcademyOne.DomainLayer.Core.HttpClients.A1WebApi
{
    public partial class TeilnehmerHttpClient : ITeilnehmerHttpClient
    {
        /// <summary>
        /// Returns the server's copy of the profile, not the object passed in, so callers that need
        /// values set on the server must use the returned one.
        /// </summary>
        public async Task<(HttpResponseMessage response, TeilnehmerProfilViewModel? profil)> SaveTeilnehmerProfil(TeilnehmerProfilViewModel profil)
        {
            var response = await http.PostAsJsonAsync("api/teilnehmer/SaveProfil", profil);

            // IsSuccessStatusCode is true only for 200–299, so an error body, such as one sent
            // with a 400, is never parsed as a profile.
            if (response.IsSuccessStatusCode)
            {
                var newProfil = await response.Content.ReadFromJsonAsync<TeilnehmerProfilViewModel>();
                return (response, newProfil);
            }
            else
            {
                return (response, null);
            }
        }

        /// <summary>
        /// Same request and response shape as SaveTeilnehmerProfil: the same view model type goes
        /// out and comes back, only at a different endpoint.
        /// </summary>
        public async Task<(HttpResponseMessage response, TeilnehmerProfilViewModel? profil)> JoinAlumniCampus(TeilnehmerProfilViewModel profil)
        {
            var response = await http.PostAsJsonAsync("api/teilnehmer/JoinAlumniCampus", profil);

            if (response.IsSuccessStatusCode)
            {
                var newProfil = await response.Content.ReadFromJsonAsync<TeilnehmerProfilViewModel>();
                return (response, newProfil);
            }
            else
            {
                return (response, null);
            }
        }

        /// <summary>
        /// The participant is identified by posting the BaseTeilnehmer as the JSON body, not by
        /// query or path parameters.
        /// </summary>
        public async Task<(HttpResponseMessage response, StudienverlaufViewModel? viewModel)> GetStudienverlauf(BaseTeilnehmer teilnehmer)
        {
            var response = await http.PostAsJsonAsync("api/teilnehmer/GetStudienverlauf", teilnehmer);

            if (response.IsSuccessStatusCode)
            {
                var viewModel = await response.Content.ReadFromJsonAsync<StudienverlaufViewModel>();
                return (response, viewModel);
            }
            else
            {
                return (response, null);
            }
        }

        /// <summary>
        /// Success is judged from the status code alone and the body is never read, so `saved` is
        /// true for any 2xx reply.
        /// </summary>
        public async Task<(HttpResponseMessage response, bool saved)> SaveStudienverlauf(List<StudienplanViewModel> studienplanItems)
        {
            var response = await http.PostAsJsonAsync("api/teilnehmer/SaveStudienverlauf", studienplanItems);

            if (response.IsSuccessStatusCode)
            {
                return (response, true);
            }
            else
            {
                return (response, false);
            }
        }

        /// <summary>
        /// Loads the booking model for the participant; its type is the same one
        /// BetreuungszeitVerlaengern posts back.
        /// </summary>
        public async Task<(HttpResponseMessage response, TeilnehmerBetreuungszeitBuchenViewModel viewModel)> GetBetreuungszeitBuchenViewModel(BaseTeilnehmer teilnehmer)
        {
            var response = await http.PostAsJsonAsync("api/teilnehmer/GetBetreuungszeitBuchenViewModel/", teilnehmer);

            if (response.IsSuccessStatusCode)
            {
                TeilnehmerBetreuungszeitBuchenViewModel viewModel = await response.Content.ReadFromJsonAsync<TeilnehmerBetreuungszeitBuchenViewModel>();
                return (response, viewModel);
            }
            else
            {
                return (response, null);
            }

        }

        /// <summary>
        /// Returns only the response, so the caller must check the status and read any body itself.
        /// </summary>
        public async Task<HttpResponseMessage> BetreuungszeitVerlaengern(TeilnehmerBetreuungszeitBuchenViewModel viewModel)
        {
            return await http.PostAsJsonAsync("api/teilnehmer/BetreuungszeitVerlaengern/", viewModel);
        }

        /// <summary>
        /// On a 2xx reply an empty JSON array gives an empty list, while a non-2xx reply gives
        /// null, so callers can tell "no documents" from "request failed".
        /// </summary>
        public async Task<(HttpResponseMessage response, List<DokumenteViewModel>? items)> GetOrganisationsunterlagen(BaseTeilnehmer teilnehmer)
        {
            var response = await http.PostAsJsonAsync("api/teilnehmer/GetOrganisationsunterlagen/", teilnehmer);

            if (response.IsSuccessStatusCode)
            {
                var viewModel = await response.Content.ReadFromJsonAsync<List<DokumenteViewModel>>();
                return (response, viewModel);
            }
            else
            {
                return (response, null);
            }

        }

        /// <summary>
        /// Same pattern and return shape as GetOrganisationsunterlagen, but against the
        /// working-documents endpoint.
        /// </summary>
        public async Task<(HttpResponseMessage response, List<DokumenteViewModel>? items)> GetArbeitsunterlagen(BaseTeilnehmer teilnehmer)
        {
            var response = await http.PostAsJsonAsync("api/teilnehmer/GetArbeitsunterlagen/", teilnehmer);

            if (response.IsSuccessStatusCode)
            {
                var viewModel = await response.Content.ReadFromJsonAsync<List<DokumenteViewModel>>();
                return (response, viewModel);
            }
            else
            {
                return (response, null);
            }

        }

        /// <summary>
        /// The fallback count of 0 looks the same as a real count of zero, so callers that need to
        /// tell them apart must check the response status.
        /// </summary>
        public async Task<(HttpResponseMessage response, int count)> CountArbeitsunterlagen(BaseTeilnehmer teilnehmer)
        {
            var response = await http.PostAsJsonAsync("api/teilnehmer/CountArbeitsunterlagen/", teilnehmer);

            if (response.IsSuccessStatusCode)
            {
                // The body must be a bare JSON number; for example, a body of `3` yields a count
                // of 3.
                var viewModel = await response.Content.ReadFromJsonAsync<int>();
                return (response, viewModel);
            }
            else
            {
                return (response, 0);
            }

        }

        /// <summary>
        /// Posts an existing document item and returns the item the server sends back for it, or
        /// null on a non-2xx status.
        /// </summary>
        public async Task<(HttpResponseMessage response, DokumenteViewModel? item)> GetOrganisationsunterlagenDetails(DokumenteViewModel dok)
        {
            var response = await http.PostAsJsonAsync("api/teilnehmer/GetOrganisationsunterlagenDetails/", dok);

            if (response.IsSuccessStatusCode)
            {
                var viewModel = await response.Content.ReadFromJsonAsync<DokumenteViewModel>();
                return (response, viewModel);
            }
            else
            {
                return (response, null);
            }

        }

        /// <summary>
        /// `kurskey` becomes the last path segment, so "K1" gives api/teilnehmer/ChangePasswort/K1,
        /// while the login model travels in the JSON body.
        /// </summary>
        public async Task<HttpResponseMessage> ChangePasswort(LoginViewModel loginModel, string kurskey)
        {
            var response = await http.PostAsJsonAsync($"api/teilnehmer/ChangePasswort/{kurskey}", loginModel);
            return response;

        }

        /// <summary>
        /// The endpoint path is PasswordRecover, not the method name, and the result is returned as
        /// the bare response.
        /// </summary>
        public async Task<HttpResponseMessage> RecoverPassword(PasswortVergessenViewModel pwModel)
        {
            var response = await http.PostAsJsonAsync("api/teilnehmer/PasswordRecover", pwModel);
            return response;
        }

        /// <summary>
        /// The only GET in this group; it sends no participant data because the country list is
        /// fetched from the common route.
        /// </summary>
        public async Task<(HttpResponseMessage response, List<LandViewModel>? items)> GetLaender()
        {
            var response = await http.GetAsync($"api/common/GetLaender");

            if (response.IsSuccessStatusCode)
            {
                var viewModel = await response.Content.ReadFromJsonAsync<List<LandViewModel>>();
                return (response, viewModel);
            }
            else
            {
                return (response, null);
            }
        }

        /// <summary>
        /// Uses the same `kurskey` path-segment pattern as ChangePasswort, with the mail item as
        /// the JSON body.
        /// </summary>
        public async Task<HttpResponseMessage> SendSupportMail(EmailItem emailItem, string kurskey)
        {
            var response = await http.PostAsJsonAsync($"api/teilnehmer/SendSupportMail/{kurskey}", emailItem);
            return response;

        }

        /// <summary>
        /// Loads the participant's statistics form, which is the same type
        /// HochschulstatistikAbschliessen later submits.
        /// </summary>
        public async Task<(HttpResponseMessage response, HochschulstatistikTeilnehmerViewModel? viewModel)> GetHochschulstatistik(BaseTeilnehmer tn)
        {
            var response = await http.PostAsJsonAsync($"api/teilnehmer/GetHochschulstatistik", tn);

            if (response.IsSuccessStatusCode)
            {
                HochschulstatistikTeilnehmerViewModel viewModel = await response.Content.ReadFromJsonAsync<HochschulstatistikTeilnehmerViewModel>();
                return (response, viewModel);
            }
            else
            {
                return (response, null);
            }

        }

        /// <summary>
        /// Completes the statistics form and reports whether the server accepted it.
        /// </summary>
        public async Task<(HttpResponseMessage response, bool saved)> HochschulstatistikAbschliessen(HochschulstatistikTeilnehmerViewModel hochschulstatistik)
        {
            var response = await http.PostAsJsonAsync($"api/teilnehmer/HochschulstatistikAbschliessen", hochschulstatistik);

            if (response.IsSuccessStatusCode)
            {
                // `saved` comes from the JSON boolean in the body, so a 2xx reply can still yield
                // false; a non-2xx reply also yields false, and only the response tells these
                // cases apart.
                bool saved = await response.Content.ReadFromJsonAsync<bool>();
                return (response, saved);
            }
            else
            {
                return (response, false);
            }
        }

        /// <summary>
        /// These lookup lists are fetched with POST and null content, so no request body is sent at
        /// all, unlike GetLaender, which uses GET.
        /// </summary>
        public async Task<(HttpResponseMessage response, List<HochschulstatistikListAbschlussViewModel>? items)> GetHochschulstatistikAngestrebterAbschluss()
        {
            var response = await http.PostAsync($"api/teilnehmer/GetHochschulstatistikAngestrebterAbschluss", null);
            if (response.IsSuccessStatusCode)
            {
                var viewModel = await response.Content.ReadFromJsonAsync<List<HochschulstatistikListAbschlussViewModel>>();
                return (response, viewModel);
            }
            else
            {
                return (response, null);
            }
        }

        /// <summary>
        /// Same null-body POST as the degree lookup, but the items deserialize into the base list
        /// type rather than the degree-specific one.
        /// </summary>
        public async Task<(HttpResponseMessage response, List<HochschulstatistikListBaseViewModel>? items)> GetHochschulstatistikAuslandsAufenthalt()
        {
            var response = await http.PostAsync($"api/teilnehmer/GetHochschulstatistikAuslandsAufenthalt", null);
            if (response.IsSuccessStatusCode)
            {
                var viewModel = await response.Content.ReadFromJsonAsync<List<HochschulstatistikListBaseViewModel>>();
                return (response, viewModel);
            }
            else
            {
                return (response, null);
            }
        }

        /// <summary>
        /// Same base-list lookup shape as GetHochschulstatistikAuslandsAufenthalt, against the
        /// degree-entitlement endpoint.
        /// </summary>
        public async Task<(HttpResponseMessage response, List<HochschulstatistikListBaseViewModel>? items)> GetHochschulstatistikAbschlussBerechtigungen()
        {
            var response = await http.PostAsync($"api/teilnehmer/GetHochschulstatistikAbschlussBerechtigungen", null);
            if (response.IsSuccessStatusCode)
            {
                var viewModel = await response.Content.ReadFromJsonAsync<List<HochschulstatistikListBaseViewModel>>();
                return (response, viewModel);
            }
            else
            {
                return (response, null);
            }
        }

        /// <summary>
        /// Another base-list lookup; null on a non-2xx status, and an empty list only if the server
        /// sends an empty array.
        /// </summary>
        public async Task<(HttpResponseMessage response, List<HochschulstatistikListBaseViewModel>? items)> GetHochschulstatistikMobilitaet()
        {
            var response = await http.PostAsync($"api/teilnehmer/GetHochschulstatistikMobilitaet", null);
            if (response.IsSuccessStatusCode)
            {
                var viewModel = await response.Content.ReadFromJsonAsync<List<HochschulstatistikListBaseViewModel>>();
                return (response, viewModel);
            }
            else
            {
                return (response, null);
            }
        }

        /// <summary>
        /// Same lookup pattern, against the leave-of-absence endpoint.
        /// </summary>
        public async Task<(HttpResponseMessage response, List<HochschulstatistikListBaseViewModel>? items)> GetHochschulstatistikBeurlaubung()
        {
            var response = await http.PostAsync($"api/teilnehmer/GetHochschulstatistikBeurlaubung", null);
            if (response.IsSuccessStatusCode)
            {
                var viewModel = await response.Content.ReadFromJsonAsync<List<HochschulstatistikListBaseViewModel>>();
                return (response, viewModel);
            }
            else
            {
                return (response, null);
            }
        }

        /// <summary>
        /// Same lookup pattern, against the enrolment endpoint.
        /// </summary>
        public async Task<(HttpResponseMessage response, List<HochschulstatistikListBaseViewModel>? items)> GetHochschulstatistikEinschreibung()
        {
            var response = await http.PostAsync($"api/teilnehmer/GetHochschulstatistikEinschreibung", null);
            if (response.IsSuccessStatusCode)
            {
                var viewModel = await response.Content.ReadFromJsonAsync<List<HochschulstatistikListBaseViewModel>>();
                return (response, viewModel);
            }
            else
            {
                return (response, null);
            }
        }

        /// <summary>
        /// The last lookup in this group; like the others, it sends no body and returns the parsed
        /// list only on a 2xx status.
        /// </summary>
        public async Task<(HttpResponseMessage response, List<HochschulstatistikListBaseViewModel>? items)> GetHochschulstatistikErgebnis()
        {
            var response = await http.PostAsync($"api/teilnehmer/GetHochschulstatistikErgebnis", null);
            if (response.IsSuccessStatusCode)
            {
                var viewModel = await response.Content.ReadFromJsonAsync<List<HochschulstatistikListBaseViewModel>>();
                return (response, viewModel);
            }
            else
            {
                return (response, null);
            }
        }
    }

}
