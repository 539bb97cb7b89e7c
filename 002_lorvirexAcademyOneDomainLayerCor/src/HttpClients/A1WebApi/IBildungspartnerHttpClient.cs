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

/// <summary>
/// Methods without a partner id act on the currently logged-in education partner.
/// </summary>
public interface IBildungspartnerHttpClient
{
    /// <summary>
    /// Exposed so callers can build absolute links to resources of the same service.
    /// </summary>
    Uri BaseAddress { get; }

    Task<(HttpResponseMessage, bool)> AddBildungspartnerVertrag(BildungspartnerOffenerVertragViewModel model);

    Task<HttpResponseMessage> AssignBildungspartnerKontaktKontingent(BildungspartnerKontingentViewModel model);

    Task<HttpResponseMessage> ChangePasswortAsync(LoginViewModel model);

    /// <summary>
    /// The settings are nullable; check for null before reading them.
    /// </summary>
    Task<(HttpResponseMessage, A1SettingsCollection?)> GetA1SettingsAsync();

    Task<(HttpResponseMessage, List<BildungspartnerOffenerVertragViewModel>)>
        GetBildungspartnerAbgeschlosseneVertraegeAsync();

    Task<(HttpResponseMessage, List<BildungspartnerAnsprechpartnerViewModel>)> GetBildungspartnerAnsprechpartnerAsync();
    
    Task<(HttpResponseMessage, BildungspartnerDetailsViewModel)> GetBildungspartnerDetailsAsync();

    Task<(HttpResponseMessage, List<BildungspartnerDokumentViewModel>)> GetBildungspartnerDokumenteAsync();

    Task<(HttpResponseMessage, List<BildungspartnerKontaktViewModel>)> GetBildungspartnerKontakteAsync();

    Task<(HttpResponseMessage, ModulViewModel)> GetBildungspartnerModulAsync(Guid modulId);

    Task<(HttpResponseMessage, List<ModulViewModel>)> GetBildungspartnerModuleAsync();

    /// <summary>
    /// A null studid leaves the trainee filter open; a value narrows the result to that trainee.
    /// </summary>
    Task<(HttpResponseMessage, List<AusbildungsNachweisViewModel>)> GetBildungspartnerOffeneAusbildungsnachweiseAsync(
        int? studid = null);

    /// <summary>
    /// Takes the same optional filter as the list call, so a count and its list agree when given
    /// the same studid.
    /// </summary>
    Task<(HttpResponseMessage, int)> CountBildungspartnerOffeneAusbildungsnachweiseAsync(int? studid = null);

    Task<(HttpResponseMessage, List<AusbildungsNachweisViewModel>)> GetBildungspartnerOffenePraxisberichteAsync(
        int? studid = null);

    Task<(HttpResponseMessage, int)> CountBildungspartnerOffenePraxisberichteAsync(int? studid = null);

    /// <summary>
    /// The period comes in as one VonBisViewModel, unlike the Leistungen and Termine calls that
    /// take two dates.
    /// </summary>
    Task<(HttpResponseMessage, List<TeilnehmerStudienmaterialViewModel>)> GetBildungspartnerTeilnehmerStudienmaterial(
        VonBisViewModel vonBis);

    Task<(HttpResponseMessage, TeilnehmerStudienmaterialViewModel)> GetBildungspartnerTeilnehmerStudiumDokumentDetails(
        TeilnehmerStudienmaterialViewModel teilnehmerStudiumDokument);

    /// <summary>
    /// Sends a whole list and gets a list back, saving a request per document.
    /// </summary>
    Task<(HttpResponseMessage, List<TeilnehmerStudienmaterialViewModel>)> GetTeilnehmerStudienmaterialDetailsAsync(
        List<TeilnehmerStudienmaterialViewModel> teilnehmerStudiumDokumente);

    Task<(HttpResponseMessage, TeilnehmerStudienmaterialViewModel)> GetTeilnehmerStudiumLHDetailsAsync(
        TeilnehmerStudienmaterialViewModel teilnehmerStudiumDokument);

    /// <summary>
    /// Counts with the same period as the list call above.
    /// </summary>
    Task<(HttpResponseMessage, int)> CountBildungspartnerTeilnehmerStudienmaterial(VonBisViewModel vonBis);

    Task<(HttpResponseMessage, List<BildungspartnerOffenerVertragViewModel>)>
        GetBildungspartnerOffeneVertraegeAsync();

    Task<(HttpResponseMessage, BildungspartnerDokumentViewModel)> GetBildungspartnerPoolDokumentAsync(
        int documentPoolId);

    Task<(HttpResponseMessage, List<BildungpartnerTeilnehmerViewModel>)> GetBildungspartnerTeilnehmerAsync();

    Task<(HttpResponseMessage, List<BildungspartnerZahlungViewModel>)> GetBildungspartnerZahlungenAsync(
        VonBisViewModel vonBis);

    /// <summary>
    /// Diese Methode ladet die Leistungen im angegeben zeitraum.
    /// </summary>
    /// <param name="datumVon">Lade Leistung </param>
    Task<(HttpResponseMessage, List<TeilnehmerLeistung>)> GetBildungspartnerTeilnehmerLeistungenAsync(DateTime datumVon,
        DateTime datumBis, int? studid = null);

    Task<(HttpResponseMessage, int)> CountBildungspartnerTeilnehmerLeistungenAsync(
        int? studid = null);

    Task<(HttpResponseMessage, TeilnehmerModulDetailsViewModel)> GetBildungspartnerTeilnehmerModulAsync(
        Guid teilnehmerModulId);

    Task<(HttpResponseMessage, int)> CountBildungspartnerTeilnehmerModulAsync(int Studid, string kursKey);

    Task<(HttpResponseMessage, List<TeilnehmerModulDetailsViewModel>)> GetBildungspartnerTeilnehmerModuleAsync(
        VonBisViewModel vonBis, int? studid = null);

    Task<(HttpResponseMessage, List<DokumenteViewModel>)>
        GetBildungspartnerTeilnehmerOrganisationsunterlagen(int? studid = null);

    Task<(HttpResponseMessage, int)>
        CountBildungspartnerTeilnehmerOrganisationsunterlagen(int? studid = null);

    /// <summary>
    /// Both optional filters may be combined; leaving both null returns all events of the partner
    /// in the range.
    /// </summary>
    Task<(HttpResponseMessage, List<TeilnehmerEvent>)> GetBildungspartnerTeilnehmerTermineAsync(DateTime datumVon,
        DateTime datumBis, int? studid = null, Guid? teilnehmerModulId = null);

    /// <summary>
    /// Must receive the same arguments as the list call for the count to match it.
    /// </summary>
    Task<(HttpResponseMessage, int)> CountBildungspartnerTeilnehmerTermineAsync(DateTime datumVon,
        DateTime datumBis, int? studid = null, Guid? teilnehmerModulId = null);

    Task<(HttpResponseMessage, List<KontingentTrainingAnfrageViewModel>)> GetBildungspartnerTrainingsAnfragen();

    /// <summary>
    /// Nullable result; callers should expect null even when the request succeeds.
    /// </summary>
    Task<(HttpResponseMessage, BildungspartnerViewModel?)> GetCurrentBildungspartner();

    Task<(HttpResponseMessage, StudiumLhModulViewModel)> GetDokumentDetailsAsync(string druckvorstufe);

    Task<(HttpResponseMessage, StudiumLhModulViewModel)> GetBildungspartnerDokumentDetailsAsync(
        StudiumLhModulViewModel studiumLhModulView);

    Task<(HttpResponseMessage, List<BildungspartnerKontingentViewModel>)> GetKontingente();

    Task<(HttpResponseMessage, List<KontingentTeilnehmerViewModel>)> GetKontingentTeilnehmer();
    
    Task<(HttpResponseMessage, List<KontingentTrainingViewModel>)> GetKontingentTrainings();

    /// <summary>
    /// Returns the partner of the existing session, whereas LoginAsync signs in with credentials.
    /// </summary>
    Task<(HttpResponseMessage, BildungspartnerViewModel?)> GetLoginAsync();

    Task<(HttpResponseMessage, StudienMaterialViewModel)> GetMaterialDokumentDetails(
        StudienMaterialViewModel dok);

    /// <summary>
    /// Looks up the place name for a postal code entered in a form.
    /// </summary>
    Task<(HttpResponseMessage, string)> GetOrtByPlz(string PLZ);

    Task<(HttpResponseMessage, SeminarEinheitViewModel?)> GetSeminareinheitAsync(int semEinheitId);

    Task<(HttpResponseMessage, SeminarSkripteViewModel)> GetSkriptDetail(SeminarSkripteViewModel skript);

    Task<(HttpResponseMessage, ZahlungsInformationenViewModel?)> GetZahlungsInformationen();

    /// <summary>
    /// Returns the document as a string, whereas the call below returns a view model for the same
    /// upload id.
    /// </summary>
    Task<(HttpResponseMessage, string)>
        GetVertragsDokumentAsync(int StudentVoraussetzungenUploadId);

    Task<(HttpResponseMessage, BildungspartnerOffenerVertragDokumentViewModel)> GetBildungspartnerVertragsDokumentAsync(int StudentVoraussetzungenUploadId);
    
    Task<(HttpResponseMessage, List<BildungspartnerVertragTypViewModel>)> GetVertragTypenFromStudentAkte(int studentAktenId);
    
    Task<HttpResponseMessage> KontingentTerminEinbuchen(KontingentBuchungViewModel model);

    /// <summary>
    /// Approves a training request; the call below rejects one, both with the same model type.
    /// </summary>
    Task<HttpResponseMessage> KontingenTrainingFreigeben(KontingentTrainingAnfrageViewModel model);

    Task<HttpResponseMessage> KontingenTrainingAblehnen(KontingentTrainingAnfrageViewModel model);

    Task<(HttpResponseMessage, BildungspartnerViewModel?)> LoginAsync(LoginViewModel loginViewModel);
    
    Task<HttpResponseMessage> SaveBildungspartnerProfilAsync(BildungspartnerDetailsViewModel model);
    
    /// <summary>
    /// The result is nullable; read it only after checking the response status.
    /// </summary>
    Task<(HttpResponseMessage, TeilnehmerAnmeldungResultViewModel?)> WriteTNAnmeldung(TeilnehmerAnmeldungViewModel teilnehmerAnmeldung);

    /// <summary>
    /// Loads only the programmes whose keys are given in the list.
    /// </summary>
    Task<(HttpResponseMessage, List<BildungspartnerAnmeldungStudiengang>?)> GetStudiengaengeForAnmeldung(List<string> studgangkeys);

    Task<(HttpResponseMessage, BildungspartnerKontaktViewModel?)> AddBildungspartnerKontakt(BildungspartnerKontaktViewModel kontakt);

    /// <summary>
    /// The bool carries the outcome of the delete in addition to the response.
    /// </summary>
    Task<(HttpResponseMessage, bool)> DeleteBildungspartnerKontakt(BildungspartnerKontaktViewModel kontakt);

    Task<(HttpResponseMessage, BildungspartnerKontaktViewModel?)> UpdateBildungspartnerKontakt(BildungspartnerKontaktViewModel kontakt);

    Task<HttpResponseMessage> AddBildungspartnerKontaktAzubi(BildungspartnerKontaktAzubiViewModel kontaktAzubi);

    Task<HttpResponseMessage> DeleteBildungspartnerKontaktAzubi(BildungspartnerKontaktAzubiViewModel kontaktAzubi);

    Task<(HttpResponseMessage, List<BildungspartnerKontaktAzubiViewModel>?)> GetBildungspartnerKontaktAzubis();

    /// <summary>
    /// Links an elective module to the contact identified by kontaktId.
    /// </summary>
    Task<HttpResponseMessage> AddWahlmodulToKontakt(ModulViewModel modul, int kontaktId);

    Task<(HttpResponseMessage, List<ModulViewModel>?)> GetBildungspartnerKontaktModule(int kontaktId);

    Task<(HttpResponseMessage, List<LandViewModel>?)> GetNationalitaeten();

    Task<(HttpResponseMessage, List<BildungspartnerBewerberSucheViewModel>?)> GetBewerberSuche();

    Task<HttpResponseMessage> AddBewerberSuche(BildungspartnerBewerberSucheViewModel bewerberSuche);
    
    Task<HttpResponseMessage> DeleteBewerberSuche(int id);
    
    /// <summary>
    /// Switches the matching tool on or off with the given flag.
    /// </summary>
    Task<HttpResponseMessage> SetMatchingtool(bool Value);

    Task<(HttpResponseMessage, List<BildungspartnerAnmeldungStudiengang>?)> GetStudiengaengeForMatchingtool();
}
