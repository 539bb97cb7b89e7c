/*
 * Contract for a typed HTTP client serving a Bildungspartner: profile and login, contacts and
 * their Azubi and Wahlmodul links, contracts, quotas and training requests, participants' modules,
 * dates, results and documents, applicant search and sign-up. Most calls return a tuple pairing
 * the raw HttpResponseMessage with a typed result, so a caller can check the status before using
 * the value; the rest return only the response, and their outcome is read from its status. Several
 * list reads have a Count companion, which lets a caller show a total without loading the items.
 * No parameter identifies the Bildungspartner on most calls.
 */
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Bildungspartner;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Bildungspartner.Kontingente;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Studienmaterial;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Teilnehmer;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Veranstaltung;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Zahlungen;
using lorvirex.AcademyOne.Models.Core.Settings;

using DokumenteViewModel = lorvirex.AcademyOne.DomainLayer.Core.ViewModels.DokumenteViewModel;

namespace lorvirex.AcademyOne.DomainLayer.Core.HttpClients.A1WebApi;

public interface IBildungspartnerHttpClient
{
    /// <summary>
    /// Read-only here; callers can read the base Uri the client works against but cannot change it
    /// through this interface.
    /// </summary>
    Uri BaseAddress { get; }

    /// <summary>
    /// Pairs the response with an Added flag, so the call's status and whether a contract was added
    /// are two separate values for the caller to check.
    /// </summary>
    Task<(HttpResponseMessage Response, bool Added)> AddBildungspartnerVertrag(BildungspartnerOffenerVertragViewModel model);

    Task<HttpResponseMessage> AssignBildungspartnerKontaktKontingent(BildungspartnerKontingentViewModel model);

    /// <summary>
    /// Takes the same LoginViewModel type as LoginAsync, so one model shape carries both sign-in
    /// and password-change data.
    /// </summary>
    Task<HttpResponseMessage> ChangePasswortAsync(LoginViewModel model);

    /// <summary>
    /// Settings is nullable, so callers must handle a null collection even when a response is
    /// returned.
    /// </summary>
    Task<(HttpResponseMessage Response, A1SettingsCollection? Settings)> GetA1SettingsAsync();

    /// <summary>
    /// The element is named Offenerverträge although the method reads abgeschlossene Verträge; C#
    /// rejects an implementation whose tuple element names differ, so any rename must change this
    /// interface and every implementation together.
    /// </summary>
    Task<(HttpResponseMessage Response, List<BildungspartnerOffenerVertragViewModel> Offenerverträge)>
        GetBildungspartnerAbgeschlosseneVertraegeAsync();

    Task<(HttpResponseMessage Response, List<BildungspartnerAnsprechpartnerViewModel> Ansprechpartner)> GetBildungspartnerAnsprechpartnerAsync();
    
    Task<(HttpResponseMessage Response, BildungspartnerDetailsViewModel Details)> GetBildungspartnerDetailsAsync();

    Task<(HttpResponseMessage Response, List<BildungspartnerDokumentViewModel> Dokumente)> GetBildungspartnerDokumenteAsync();

    Task<(HttpResponseMessage Response, List<BildungspartnerKontaktViewModel> Kontakt)> GetBildungspartnerKontakteAsync();

    Task<(HttpResponseMessage Response, ModulViewModel Modul)> GetBildungspartnerModulAsync(Guid modulId);

    Task<(HttpResponseMessage Response, List<ModulViewModel> Module)> GetBildungspartnerModuleAsync();

    /// <summary>
    /// Pairs with the Count method below; both take the same optional studid, which defaults to
    /// null.
    /// </summary>
    Task<(HttpResponseMessage Response, List<AusbildungsNachweisViewModel> Ausbildungsnachweise)> GetBildungspartnerOffeneAusbildungsnachweiseAsync(
        int? studid = null);

    Task<(HttpResponseMessage Response, int Ausbildungsnachweise)> CountBildungspartnerOffeneAusbildungsnachweiseAsync(int? studid = null);

    Task<(HttpResponseMessage Response, List<AusbildungsNachweisViewModel> Praxisberichte)> GetBildungspartnerOffenePraxisberichteAsync(
        int? studid = null);

    Task<(HttpResponseMessage Response, int praxisberichte)> CountBildungspartnerOffenePraxisberichteAsync(int? studid = null);

    Task<(HttpResponseMessage Response, List<TeilnehmerStudienmaterialViewModel> Materialien)> GetBildungspartnerTeilnehmerStudienmaterial(
        VonBisViewModel vonBis);

    /// <summary>
    /// Fetches details for a single document, while GetTeilnehmerStudienmaterialDetailsAsync below
    /// takes and returns a whole list in one call.
    /// </summary>
    Task<(HttpResponseMessage Response, TeilnehmerStudienmaterialViewModel StudiumMaterial)> GetBildungspartnerTeilnehmerStudiumDokumentDetails(
        TeilnehmerStudienmaterialViewModel teilnehmerStudiumDokument);

    Task<(HttpResponseMessage Response, List<TeilnehmerStudienmaterialViewModel> StudiumMaterial)> GetTeilnehmerStudienmaterialDetailsAsync(
        List<TeilnehmerStudienmaterialViewModel> teilnehmerStudiumDokumente);

    Task<(HttpResponseMessage Response, TeilnehmerStudienmaterialViewModel StudiumMaterial)> GetTeilnehmerStudiumLHDetailsAsync(
        TeilnehmerStudienmaterialViewModel teilnehmerStudiumDokument);

    /// <summary>
    /// Takes the same VonBisViewModel as GetBildungspartnerTeilnehmerStudienmaterial, so a list and
    /// its total can be requested for one period.
    /// </summary>
    Task<(HttpResponseMessage Response, int Materialien)> CountBildungspartnerTeilnehmerStudienmaterial(VonBisViewModel vonBis);

    Task<(HttpResponseMessage Response, List<BildungspartnerOffenerVertragViewModel> Offenerverträge)>
        GetBildungspartnerOffeneVertraegeAsync();

    Task<(HttpResponseMessage Response, BildungspartnerDokumentViewModel Dokument)> GetBildungspartnerPoolDokumentAsync(
        int documentPoolId);

    Task<(HttpResponseMessage Response, List<BildungpartnerTeilnehmerViewModel> Teilnehmers)> GetBildungspartnerTeilnehmerAsync();

    Task<(HttpResponseMessage Response, List<BildungspartnerZahlungViewModel> Kontingente)> GetBildungspartnerZahlungenAsync(
        VonBisViewModel vonBis);

    /// <summary>
    /// Diese Methode ladet die Leistungen im angegeben zeitraum.
    /// </summary>
    /// <param name="datumVon">Lade Leistung </param>
    Task<(HttpResponseMessage Response, List<TeilnehmerLeistung> Leistungen)> GetBildungspartnerTeilnehmerLeistungenAsync(DateTime datumVon,
        DateTime datumBis, int? studid = null);

    /// <summary>
    /// Unlike GetBildungspartnerTeilnehmerLeistungenAsync, this count takes no date range, only the
    /// optional studid.
    /// </summary>
    Task<(HttpResponseMessage Response, int Total)> CountBildungspartnerTeilnehmerLeistungenAsync(
        int? studid = null);

    Task<(HttpResponseMessage Response, TeilnehmerModulDetailsViewModel TeilnehmerModul)> GetBildungspartnerTeilnehmerModulAsync(
        Guid teilnehmerModulId);

    /// <summary>
    /// Takes a required Studid and kursKey, while the list read below filters by VonBisViewModel
    /// and an optional studid, so the two do not share filters.
    /// </summary>
    Task<(HttpResponseMessage Response, int Total)> CountBildungspartnerTeilnehmerModulAsync(int Studid, string kursKey);

    Task<(HttpResponseMessage Response, List<TeilnehmerModulDetailsViewModel> TeilnehmerModule)> GetBildungspartnerTeilnehmerModuleAsync(
        VonBisViewModel vonBis, int? studid = null);

    Task<(HttpResponseMessage Response, List<DokumenteViewModel> Organisationsunterlagen)>
        GetBildungspartnerTeilnehmerOrganisationsunterlagen(int? studid = null);

    Task<(HttpResponseMessage Response, int Organisationsunterlagen)>
        CountBildungspartnerTeilnehmerOrganisationsunterlagen(int? studid = null);

    /// <summary>
    /// Takes the same four parameters as the Count method below; studid and teilnehmerModulId are
    /// optional and default to null.
    /// </summary>
    Task<(HttpResponseMessage Response, List<TeilnehmerEvent> Termine)> GetBildungspartnerTeilnehmerTermineAsync(DateTime datumVon,
        DateTime datumBis, int? studid = null, Guid? teilnehmerModulId = null);

    Task<(HttpResponseMessage Response, int Termine)> CountBildungspartnerTeilnehmerTermineAsync(DateTime datumVon,
        DateTime datumBis, int? studid = null, Guid? teilnehmerModulId = null);

    Task<(HttpResponseMessage Response, List<KontingentTrainingAnfrageViewModel> Anfragen)> GetBildungspartnerTrainingsAnfragen();

    /// <summary>
    /// The second tuple element has no name, so callers reach the nullable BildungspartnerViewModel
    /// as Item2; GetLoginAsync and LoginAsync return the same shape.
    /// </summary>
    Task<(HttpResponseMessage Response, BildungspartnerViewModel?)> GetCurrentBildungspartner();

    Task<(HttpResponseMessage Response, StudiumLhModulViewModel LhDetails)> GetDokumentDetailsAsync(string druckvorstufe);

    Task<(HttpResponseMessage Response, StudiumLhModulViewModel Dokument)> GetBildungspartnerDokumentDetailsAsync(
        StudiumLhModulViewModel studiumLhModulView);

    Task<(HttpResponseMessage Response, List<BildungspartnerKontingentViewModel> Kontingente)> GetKontingente();

    Task<(HttpResponseMessage Response, List<KontingentTeilnehmerViewModel> Teilnehmer)> GetKontingentTeilnehmer();
    
    Task<(HttpResponseMessage Response, List<KontingentTrainingViewModel> Kontingente)> GetKontingentTrainings();

    Task<(HttpResponseMessage Response, BildungspartnerViewModel?)> GetLoginAsync();

    Task<(HttpResponseMessage Response, StudienMaterialViewModel Studienmaterial)> GetMaterialDokumentDetails(
        StudienMaterialViewModel dok);

    /// <summary>
    /// The postcode is passed as a string, not a number, so leading zeros are kept.
    /// </summary>
    Task<(HttpResponseMessage Response, string Ort)> GetOrtByPlz(string PLZ);

    Task<(HttpResponseMessage Response, SeminarEinheitViewModel? SeminarEinheit)> GetSeminareinheitAsync(int semEinheitId);

    Task<(HttpResponseMessage Response, SeminarSkripteViewModel Skript)> GetSkriptDetail(SeminarSkripteViewModel skript);

    Task<(HttpResponseMessage Response, ZahlungsInformationenViewModel? Informationen)> GetZahlungsInformationen();

    /// <summary>
    /// Takes the same upload id as GetBildungspartnerVertragsDokumentAsync below; this one yields
    /// the document as a plain string, the other as a typed view model.
    /// </summary>
    Task<(HttpResponseMessage Response, string Document)>
        GetVertragsDokumentAsync(int StudentVoraussetzungenUploadId);

    Task<(HttpResponseMessage Response, BildungspartnerOffenerVertragDokumentViewModel Document)> GetBildungspartnerVertragsDokumentAsync(int StudentVoraussetzungenUploadId);
    
    Task<(HttpResponseMessage Response, List<BildungspartnerVertragTypViewModel> Vertragstypen)> GetVertragTypenFromStudentAkte(int studentAktenId);
    
    /// <summary>
    /// This call and the two Kontingent training calls below return only the response, so booking,
    /// release and rejection are judged from its status code alone.
    /// </summary>
    Task<HttpResponseMessage> KontingentTerminEinbuchen(KontingentBuchungViewModel model);

    Task<HttpResponseMessage> KontingenTrainingFreigeben(KontingentTrainingAnfrageViewModel model);

    Task<HttpResponseMessage> KontingenTrainingAblehnen(KontingentTrainingAnfrageViewModel model);

    /// <summary>
    /// Returns the same tuple shape as GetLoginAsync and GetCurrentBildungspartner; the
    /// BildungspartnerViewModel is nullable, so callers must handle null.
    /// </summary>
    Task<(HttpResponseMessage Response, BildungspartnerViewModel?)> LoginAsync(LoginViewModel loginViewModel);
    
    Task<HttpResponseMessage> SaveBildungspartnerProfilAsync(BildungspartnerDetailsViewModel model);
    
    /// <summary>
    /// The result view model is nullable, so callers check it for null as well as the status.
    /// </summary>
    Task<(HttpResponseMessage Response, TeilnehmerAnmeldungResultViewModel? TnAnmeldungResult)> WriteTNAnmeldung(TeilnehmerAnmeldungViewModel teilnehmerAnmeldung);

    Task<(HttpResponseMessage Response, List<BildungspartnerAnmeldungStudiengang>? Studiengaenge)> GetStudiengaengeForAnmeldung(List<string> studgangkeys);

    /// <summary>
    /// Add and Update return the contact as a nullable view model, while Delete below returns only
    /// a Success flag.
    /// </summary>
    Task<(HttpResponseMessage Response, BildungspartnerKontaktViewModel? Kontakt)> AddBildungspartnerKontakt(BildungspartnerKontaktViewModel kontakt);

    Task<(HttpResponseMessage Response, bool Success)> DeleteBildungspartnerKontakt(BildungspartnerKontaktViewModel kontakt);

    Task<(HttpResponseMessage Response, BildungspartnerKontaktViewModel? Kontakt)> UpdateBildungspartnerKontakt(BildungspartnerKontaktViewModel kontakt);

    /// <summary>
    /// Adding and deleting an Azubi link both take the full view model and return only the
    /// response.
    /// </summary>
    Task<HttpResponseMessage> AddBildungspartnerKontaktAzubi(BildungspartnerKontaktAzubiViewModel kontaktAzubi);

    Task<HttpResponseMessage> DeleteBildungspartnerKontaktAzubi(BildungspartnerKontaktAzubiViewModel kontaktAzubi);

    Task<(HttpResponseMessage Response, List<BildungspartnerKontaktAzubiViewModel>? KontaktAzubis)> GetBildungspartnerKontaktAzubis();

    /// <summary>
    /// Takes the module and the contact id separately; GetBildungspartnerKontaktModule below reads
    /// a contact's modules back by that same id.
    /// </summary>
    Task<HttpResponseMessage> AddWahlmodulToKontakt(ModulViewModel modul, int kontaktId);

    Task<(HttpResponseMessage Response, List<ModulViewModel>? Module)> GetBildungspartnerKontaktModule(int kontaktId);

    Task<(HttpResponseMessage Response, List<LandViewModel>? Laender)> GetNationalitaeten();

    Task<(HttpResponseMessage Response, List<BildungspartnerBewerberSucheViewModel>? Suche)> GetBewerberSuche();

    /// <summary>
    /// Adding takes a whole search view model, while deleting below takes only an int id.
    /// </summary>
    Task<HttpResponseMessage> AddBewerberSuche(BildungspartnerBewerberSucheViewModel bewerberSuche);
    
    Task<HttpResponseMessage> DeleteBewerberSuche(int id);
    
    /// <summary>
    /// Takes a bool that is sent with the call; GetStudiengaengeForMatchingtool below reads the
    /// study programmes for the matching tool.
    /// </summary>
    Task<HttpResponseMessage> SetMatchingtool(bool Value);

    /// <summary>
    /// Its element is named Studiengänge with ä, while GetStudiengaengeForAnmeldung uses
    /// Studiengaenge, so callers must use each method's own spelling when reading the element by
    /// name.
    /// </summary>
    Task<(HttpResponseMessage Response, List<BildungspartnerAnmeldungStudiengang>? Studiengänge)> GetStudiengaengeForMatchingtool();
}
