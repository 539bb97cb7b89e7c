/*
 * Declares the asynchronous HTTP client contract that the domain layer uses to read and write
 * Teilnehmer, module, booking, exam, document, payment, message, Hochschulstatistik and Akten data
 * through a web API. Apart from the BaseAddress property, every member returns a Task whose result
 * is either a bare HttpResponseMessage or a tuple that starts with one. The rest of the tuple is a
 * payload, so callers can judge success from the response status and not from the payload alone.
 * Most per-person calls take a BaseTeilnehmer, while others name their target only by ids or key
 * strings. The interface itself keeps no state.
 */
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Anmeldecenter;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Azure;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Hochschulstatistik;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Immatrikulation;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Nachrichten;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.NSurvey;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Studienmaterial;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Studienverlauf;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Teilnehmer;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Veranstaltung;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Webtest;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Zahlungen;
using lorvirex.AcademyOne.Models.Core.Enums;
using lorvirex.AcademyOne.Models.Core.Settings;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace lorvirex.AcademyOne.DomainLayer.Core.HttpClients.A1WebApi;

/// <summary>
/// Pairing every result with the raw HttpResponseMessage hands status codes, headers and content to
/// the caller, so an implementation can return a null payload and still let the caller tell a
/// failed request from an empty answer. Callers should check the response before trusting the
/// payload, most of all where the payload is a non-nullable bool or int.
/// </summary>
public interface ITeilnehmerHttpClient
{
    /// <summary>
    /// The value is nullable, so code that builds absolute URLs from it must handle a null address
    /// and not just an empty string.
    /// </summary>
    string? BaseAddress { get; }
    /// <summary>
    /// This member uses named tuple elements (response, azureOpenAIResponse). Tuple names are not
    /// part of the type in C#, so callers may deconstruct it by position like any other member
    /// here.
    /// </summary>
    Task<(HttpResponseMessage response, AzureOpenAIResponse? azureOpenAIResponse)> GetOpenAIResponse(AzureOpenAIRequest azureOpenAIRequest);
    Task<(HttpResponseMessage, TeilnehmerAttestViewModel?)> AddAttest(TeilnehmerAttestViewModel teilnehmerAttest);
    Task<(HttpResponseMessage, TeilnehmerUploadViewModel?)> AddMultiUpload(TeilnehmerUploadViewModel upload);
    /// <summary>
    /// This has the same name as the next line and differs only in parameter type, so the compiler
    /// picks the overload from the argument's static type. A bare null literal would be ambiguous
    /// between the two and fail to compile; it needs a cast.
    /// </summary>
    Task<(HttpResponseMessage, bool)> AddTeilnehmerBuchbaresModulAsync(TemplateStudiengangModulViewModel modul);
    Task<(HttpResponseMessage, bool)> AddTeilnehmerBuchbaresModulAsync(TeilnehmerModulbuchenViewModel modulbuchenViewModel);
    /// <summary>
    /// Unlike the other Add…Anmeldung members, this returns a three-element tuple: a nullable bool
    /// and the TeilnehmerLeistung, so the caller can get an updated Leistung in the same round
    /// trip. workshopId is the only nullable id among the parameters.
    /// </summary>
    Task<(HttpResponseMessage, bool?, TeilnehmerLeistung?)> AddTeilnehmerKlausurAnmeldung(BaseTeilnehmer baseTeilnehmer, int seminarEinheitId, int? workshopId, int modulLZDetailID);
    Task<(HttpResponseMessage, bool?)> AddTeilnehmerPruefungsAnmeldung(BaseTeilnehmer baseTeilnehmer, int seminareinheitId);
    /// <summary>
    /// The two bool flags are required and have no defaults, so every call site must state both
    /// onlyDokumente and addPruefungsGebuehr explicitly.
    /// </summary>
    Task<(HttpResponseMessage, bool?)> AddTeilnehmerVeranstaltungsAnmeldung(BaseTeilnehmer baseTeilnehmer, int seminareinheitId, bool onlyDokumente, bool addPruefungsGebuehr);
    Task<HttpResponseMessage> ArbeitEinreichen(TeilnehmerUploadViewModel upload);
    /// <summary>
    /// Returns only the response, so any outcome beyond the status code has to be read from the
    /// HttpResponseMessage content.
    /// </summary>
    Task<HttpResponseMessage> ArbeitEinreichenMultiUpload(BaseTeilnehmer baseTeilnehmer, int modulLzDetailId);
    Task<HttpResponseMessage> BetreuungszeitVerlaengern(TeilnehmerBetreuungszeitBuchenViewModel viewModel);
    Task<HttpResponseMessage> ChangePasswort(LoginViewModel loginModel, string kurskey);
    Task<(HttpResponseMessage, TeilnehmerWebtestViewModel?)> CreateWebtest(TeilnehmerWebtestViewModel teilnehmerWebtest);
    /// <summary>
    /// voterId is nullable here, while GetWebtest requires an int voterId. A caller may therefore
    /// create an MC Pruefung without an existing voter.
    /// </summary>
    Task<(HttpResponseMessage, TeilnehmerWebtestViewModel?)> CreateMCPruefung(Guid modulKlausurPruefungId, int? voterId);
    /// <summary>
    /// The bool is not nullable, so a failed request still yields some bool value. Read the
    /// response status before treating false as the real answer.
    /// </summary>
    Task<(HttpResponseMessage, bool)> CheckIsMCPruefung(Guid modulKlausurPruefungId);
    /// <summary>
    /// The nullable int payload is separate from the returned response, so a null here does not by
    /// itself show whether the HTTP call succeeded.
    /// </summary>
    Task<(HttpResponseMessage, int?)> SaveMCPruefung(TeilnehmerWebtestViewModel teilnehmerWebtest);
    Task<HttpResponseMessage> DeleteMultiUpload(BaseTeilnehmer baseTeilnehmer, int uploadId);
    Task<(HttpResponseMessage, bool?)> DeleteTeilnehmerVeranstaltungAnmeldung(BaseTeilnehmer baseTeilnehmer, int seminareinheitId);
    /// <summary>
    /// Takes no arguments; whatever identifies the caller or tenant has to come from the
    /// implementation's own configuration or request setup.
    /// </summary>
    Task<(HttpResponseMessage, A1SettingsCollection?)> GetA1SettingsAsync();
    /// <summary>
    /// Named elements Response and Data are used here and in several later members, and they differ
    /// only in naming from the unnamed tuples. Renaming them does not change the type or break
    /// positional deconstruction.
    /// </summary>
    Task<(HttpResponseMessage Response, StudienMaterialViewModel? Data)> GetAbschlussdokument(BaseTeilnehmer baseTeilnehmer, int StudentKursAbschlussDokumenteId);
    Task<(HttpResponseMessage Response, List<AbschlussdokumenteViewModel>? Data)> GetAbschlussdokumente(BaseTeilnehmer baseTeilnehmer);
    Task<(HttpResponseMessage, decimal?)> GetAktuelleModulDurchschnittsNoteAsync(BaseTeilnehmer baseTeilnehmer);
    Task<(HttpResponseMessage Result, List<AnsprechpartnerViewModel>? Data)> GetAnsprechpartnerAsync(BaseTeilnehmer baseTeilnehmer);
    Task<(HttpResponseMessage response, List<DokumenteViewModel>? items)> GetArbeitsunterlagen(BaseTeilnehmer teilnehmer);
    /// <summary>
    /// This Count… member mirrors GetArbeitsunterlagen with the same parameter, but returns a plain
    /// int. A zero count cannot be told apart from a failed call without the response.
    /// </summary>
    Task<(HttpResponseMessage response, int count)> CountArbeitsunterlagen(BaseTeilnehmer teilnehmer);
    Task<(HttpResponseMessage, string?)> GetAttestDokument(BaseTeilnehmer teilnehmer, int TeilnehmerDokumenteUploadId);
    Task<(HttpResponseMessage, DokumenteViewModel?)> GetAttestDokumentViewModel(BaseTeilnehmer teilnehmer, int TeilnehmerDokumenteUploadId);
    Task<(HttpResponseMessage response, TeilnehmerBetreuungszeitBuchenViewModel? viewModel)> GetBetreuungszeitBuchenViewModel(BaseTeilnehmer teilnehmer);
    /// <summary>
    /// The optional parameters default to null. C# copies default values into each call site at
    /// compile time, so changing these defaults only takes effect in callers once they are
    /// recompiled.
    /// </summary>
    Task<(HttpResponseMessage, List<SeminarViewModel>?)> GetBuchbareVeranstaltungen(BaseTeilnehmer baseTeilnehmer, Guid? teilnehmerModulId = null, List<SeminarFormen>? seminarformen = null);
    /// <summary>
    /// Takes exactly the same filter parameters and defaults as GetBuchbareVeranstaltungen. Keep
    /// the two signatures in step so that a count and its list are asked for with matching filters.
    /// </summary>
    Task<(HttpResponseMessage, int)> CountBuchbareVeranstaltungen(BaseTeilnehmer baseTeilnehmer, Guid? teilnehmerModulId = null, List<SeminarFormen>? seminarformen = null);
    Task<(HttpResponseMessage Result, List<CommunityListViewModel>? Data)> GetCommunityTeilnehmerListeAsync(BaseTeilnehmer baseTeilnehmer, string bereich, int? maxEntfernung);
    /// <summary>
    /// noCache defaults to false. Its effect depends on the implementation, since the interface
    /// only passes the flag through.
    /// </summary>
    Task<(HttpResponseMessage, CampusTeilnehmerViewModel?)> GetCurrentTeilnehmerAsync(bool noCache = false);
    Task<(HttpResponseMessage, StudiumLhModulViewModel?)> GetDokumentDetailsAsync(string druckVorstufe, bool includePdf = false);
    /// <summary>
    /// Takes an array of ids in one call, so callers can batch lookups instead of issuing one
    /// request per id.
    /// </summary>
    Task<(HttpResponseMessage, List<DozentenViewModel>?)> GetDozentenDetails(int[] dozentIds);
    Task<(HttpResponseMessage Response, List<ForumUserViewModel>? Data)> GetForumEmpfaenger(BaseTeilnehmer baseTeilnehmer);
    /// <summary>
    /// Adds an optional datumVon filter to the same filter set used for buchbare Veranstaltungen.
    /// The Count counterpart on the next line repeats all four parameters with identical defaults.
    /// </summary>
    Task<(HttpResponseMessage, List<TeilnehmerEvent>?)> GetGebuchteVeranstaltungen(BaseTeilnehmer baseTeilnehmer, Guid? teilnehmerModulId = null, List<SeminarFormen>? seminarformen = null, DateTime? datumVon = null);
    Task<(HttpResponseMessage, int)> CountGebuchteVeranstaltungen(BaseTeilnehmer baseTeilnehmer, Guid? teilnehmerModulId = null, List<SeminarFormen>? seminarformen = null, DateTime? datumVon = null);
    Task<(HttpResponseMessage response, HochschulstatistikTeilnehmerViewModel? viewModel)> GetHochschulstatistik(BaseTeilnehmer tn);
    Task<(HttpResponseMessage response, List<HochschulstatistikListBaseViewModel>? items)> GetHochschulstatistikAbschlussBerechtigungen();
    Task<(HttpResponseMessage response, List<HochschulstatistikListAbschlussViewModel>? items)> GetHochschulstatistikAngestrebterAbschluss();
    Task<(HttpResponseMessage response, List<HochschulstatistikListBaseViewModel>? items)> GetHochschulstatistikAuslandsAufenthalt();
    Task<(HttpResponseMessage response, List<HochschulstatistikListBaseViewModel>? items)> GetHochschulstatistikBeurlaubung();
    Task<(HttpResponseMessage response, List<HochschulstatistikListBaseViewModel>? items)> GetHochschulstatistikEinschreibung();
    Task<(HttpResponseMessage, List<HochschulstatistikListBaseViewModel>?)> GetHochschulstatistikEmatrikulationGrund();
    Task<(HttpResponseMessage response, List<HochschulstatistikListBaseViewModel>? items)> GetHochschulstatistikErgebnis();
    Task<(HttpResponseMessage, List<HochschulstatistikListZugangsberechtigungViewModel>?)> GetHochschulstatistikHochschulberechtigung();
    Task<(HttpResponseMessage, List<HochschulstatistikListHochschuleViewModel>?)> GetHochschulstatistikHochschulen();
    Task<(HttpResponseMessage, List<HochschulstatistikListBaseViewModel>?)> GetHochschulstatistikHoererStatus();
    Task<(HttpResponseMessage, List<HochschulstatistikListLandViewModel>?)> GetHochschulstatistikLaender();
    Task<(HttpResponseMessage response, List<HochschulstatistikListBaseViewModel>? items)> GetHochschulstatistikMobilitaet();
    Task<(HttpResponseMessage, List<HochschulstatistikListBaseViewModel>?)> GetHochschulstatistikNoten();
    Task<(HttpResponseMessage, List<HochschulstatistikListPruefungsamtViewModel>?)> GetHochschulstatistikPruefungsamt();
    Task<(HttpResponseMessage, List<HochschulstatistikListBaseViewModel>?)> GetHochschulstatistikSemester();
    Task<(HttpResponseMessage, List<HochschulstatistikListBaseViewModel>?)> GetHochschulstatistikSemesterStatus();
    Task<(HttpResponseMessage, List<HochschulstatistikListStadtViewModel>?)> GetHochschulstatistikStaedte();
    Task<(HttpResponseMessage, List<HochschulstatistikListStudienfachViewModel>?)> GetHochschulstatistikStudienfaecher();
    Task<(HttpResponseMessage, List<HochschulstatistikListBaseViewModel>?)> GetHochschulstatistikUnterbrechungsarten();
    /// <summary>
    /// The input is a list of TeilnehmerEvent (the payload type of GetGebuchteVeranstaltungen), and
    /// the result is raw bytes. A caller can therefore chain the two calls to produce an export
    /// file.
    /// </summary>
    Task<(HttpResponseMessage Response, byte[]? Data)> GetIcalExport(List<TeilnehmerEvent> teilnehmerEvents);
    Task<(HttpResponseMessage Result, TeilnehmerSeminarEinheitViewModel? Data)> CheckKlausurBuchungExist(TeilnehmerLeistung leistung);
    Task<(HttpResponseMessage Response, byte[]? Data)> GetImmatrikulationbescheinigungBytes(ImmatrikulationInfoViewModel model);
    Task<(HttpResponseMessage response, List<LandViewModel>? items)> GetLaender();
    /// <summary>
    /// This and the …Bytes member below take the same arguments, including isEnglisch defaulting to
    /// false, and differ only in payload type: string versus byte[].
    /// </summary>
    Task<(HttpResponseMessage Response, string? Data)> GetLeistungsuebersicht(BaseTeilnehmer baseTeilnehmer, bool isEnglisch = false);
    Task<(HttpResponseMessage Response, byte[]? Data)> GetLeistungsuebersichtBytes(BaseTeilnehmer baseTeilnehmer, bool isEnglisch = false);
    Task<(HttpResponseMessage, ModulDokumenteViewModel?)> GetMaterialDetailsAsync(ModulDokumenteViewModel modulDokument);
    Task<(HttpResponseMessage, List<TeilnehmerUploadViewModel>?)> GetMultiUploads(BaseTeilnehmer baseTeilnehmer, int modulLzDetailId);
    Task<(HttpResponseMessage, List<TeilnehmerUploadViewModel>?)> GetVersuchMultiUploads(BaseTeilnehmer baseTeilnehmer, int versuchId);
    Task<(HttpResponseMessage Response, List<ForumPersonalMessageViewModel>? Data)> GetNachrichten(BaseTeilnehmer baseTeilnehmer);
    Task<(HttpResponseMessage, NotificationViewModel?)> GetNotifications(BaseTeilnehmer baseTeilnehmer);
    Task<(HttpResponseMessage response, List<DokumenteViewModel>? items)> GetOrganisationsunterlagen(BaseTeilnehmer teilnehmer);
    Task<(HttpResponseMessage response, DokumenteViewModel? item)> GetOrganisationsunterlagenDetails(DokumenteViewModel dok);
    /// <summary>
    /// The postal code is passed as a string, so leading zeros survive.
    /// </summary>
    Task<(HttpResponseMessage, string?)> GetOrtByPlz(string PLZ);
    /// <summary>
    /// seminarForm is a required SeminarFormen enum value, unlike the list filters elsewhere.
    /// seminarTemplateId is an optional narrowing filter that defaults to null.
    /// </summary>
    Task<(HttpResponseMessage, List<TeilnehmerSeminarEinheitViewModel>? VM)> GetPruefungsSeminare(SeminarFormen seminarForm, int? seminarTemplateId = null);
    Task<(HttpResponseMessage, List<TeilnehmerPushItem>?)> GetPushSettingsAsync();
    Task<(HttpResponseMessage, SeminarSkripteViewModel?)> GetSkriptDetail(SeminarSkripteViewModel skript);
    Task<(HttpResponseMessage, ModulbuchungSettingsViewModel?)> GetStudiengangsettingsForBuchbareModuleAsync(BaseTeilnehmer teilnehmer);
    Task<(HttpResponseMessage, StudienheftEvaluationViewModel?)> GetStudienheftEvaluation(BaseTeilnehmer tn, string druckvorstufe);
    Task<(HttpResponseMessage, StudienMaterialViewModel?)> GetStudienmaterialAsync(int idStudienmaterial);
    Task<(HttpResponseMessage response, StudienverlaufViewModel? viewModel)> GetStudienverlauf(BaseTeilnehmer teilnehmer);
    Task<(HttpResponseMessage Response, byte[]? Data)> GetStudierendenAusweisBytes(StudienverlaufInfoViewModel model);
    Task<(HttpResponseMessage Response, List<KontaktAdresseViewModel>? Data)> GetTeilnehmerAdressen(BaseTeilnehmer baseTeilnehmer);
    Task<(HttpResponseMessage Response, KontaktAdresseViewModel? Data)> GetTeilnehmerHauptAdresse(BaseTeilnehmer baseTeilnehmer);
    Task<(HttpResponseMessage, List<TeilnehmerAttestViewModel>?)> GetTeilnehmerAtteste(BaseTeilnehmer baseTeilnehmer);
    Task<(HttpResponseMessage, List<TemplateStudiengangModulViewModel>?)> GetTeilnehmerBuchbareModuleAsync(BaseTeilnehmer baseTeilnehmer);
    Task<(HttpResponseMessage, List<TeilnehmerLeistung>?)> GetTeilnehmerLeistungenAsync(BaseTeilnehmer baseTeilnehmer, Guid? teilnehmerModulId = null);
    /// <summary>
    /// loadDetails is a nullable bool defaulting to true, so an implementation can receive three
    /// distinct values: true, false, or an explicit null.
    /// </summary>
    Task<(HttpResponseMessage, TeilnehmerModulDetailsViewModel?)> GetTeilnehmerModulDetailsAsync(Guid teilnehmermodulId, bool? loadDetails = true);
    Task<(HttpResponseMessage, List<StudiumLhModulViewModel>?)> GetTeilnehmerModulLehreinheitenAsync(BaseTeilnehmer baseTeilnehmer, Guid teilnehmermodulId);
    Task<(HttpResponseMessage, List<TeilnehmerModulBaseViewModel>?)> GetTeilnehmerModuleAsync(BaseTeilnehmer baseTeilnehmer);
    Task<(HttpResponseMessage, TeilnehmerModulEvaluationViewModel?)> GetTeilnehmerModulEvaluation(BaseTeilnehmer teilnehmer, Guid modulId);
    Task<(HttpResponseMessage, List<TeilnehmerLeistung>?)> GetTeilnehmerModulLeistungenAsync(BaseTeilnehmer baseTeilnehmer);
    Task<(HttpResponseMessage Response, TeilnehmerProfilViewModel? Data)> GetTeilnehmerProfil(BaseTeilnehmer baseTeilnehmer);
    Task<(HttpResponseMessage, TeilnehmerSeminarEinheitViewModel?)> GetTeilnehmerSeminarEinheit(BaseTeilnehmer baseTeilnehmer, int seminareinheitId);
    Task<(HttpResponseMessage, CampusStartseiteInfosViewModel?)> GetTeilnehmerStartseiteInfosAsync(BaseTeilnehmer baseTeilnehmer);
    Task<(HttpResponseMessage, List<TeilnehmerStudienmaterialViewModel>?)> GetTeilnehmerStudienmaterialAsync(BaseTeilnehmer teilnehmer);
    /// <summary>
    /// Mirrors GetTeilnehmerStudienmaterialAsync with a non-nullable int count. As with the other
    /// Count… members, check the response before trusting a zero.
    /// </summary>
    Task<(HttpResponseMessage, int)> CountTeilnehmerStudienmaterialAsync(BaseTeilnehmer teilnehmer);
    /// <summary>
    /// Takes a whole list and returns a list, so details for several materials can be fetched in
    /// one request.
    /// </summary>
    Task<(HttpResponseMessage, List<TeilnehmerStudienmaterialViewModel>?)> GetTeilnehmerStudienmaterialDetailsAsync(List<TeilnehmerStudienmaterialViewModel> materialien);
    Task<(HttpResponseMessage, StudienMaterialViewModel?)> GetTeilnehmerStudiumDokumentDetailsAsync(StudienMaterialViewModel teilnehmerStudienmaterial);
    Task<(HttpResponseMessage, TeilnehmerStudienmaterialViewModel?)> GetTeilnehmerStudiumLHDetailsAsync(TeilnehmerStudienmaterialViewModel material);
    Task<(HttpResponseMessage, TeilnehmerWebtestViewModel?)> GetWebtest(int voterId);
    Task<(HttpResponseMessage Response, List<ZahlungViewModel>? Data)> GetZahlungen(BaseTeilnehmer baseTeilnehmer);
    Task<(HttpResponseMessage Response, ZahlungsInformationenViewModel? Data)> GetZahlungsInformationen(BaseTeilnehmer baseTeilnehmer);
    Task<(HttpResponseMessage response, ZahlungViewModel? zahlung)> PayedByPaypal(ZahlungViewModel zahlung);
    Task<(HttpResponseMessage Response, List<ZoomRecordingFile>? Data)> GetZoomRecordingsAsync(ZoomRecordingRequestViewModel zoomRequest);
    Task<(HttpResponseMessage response, bool saved)> HochschulstatistikAbschliessen(HochschulstatistikTeilnehmerViewModel hochschulstatistik);
    /// <summary>
    /// These five InsertOCTracking overloads differ in parameter types. Two of them take an extra
    /// key string, and the ModulDokumenteViewModel, OCTrackingViewModel and
    /// TeilnehmerStudienmaterialViewModel versions take only the model. A null first argument is
    /// ambiguous unless cast.
    /// </summary>
    Task<HttpResponseMessage> InsertOCTracking(DokumenteViewModel dokument, string kurskey);
    Task<HttpResponseMessage> InsertOCTracking(ModulDokumenteViewModel modulDok);
    Task<HttpResponseMessage> InsertOCTracking(OCTrackingViewModel model);
    Task<HttpResponseMessage> InsertOCTracking(StudiumLhModulViewModel teilnehmerStudienmaterial, string kursKey);
    Task<HttpResponseMessage> InsertOCTracking(TeilnehmerStudienmaterialViewModel teilnehmerStudienmaterial);
    Task<HttpResponseMessage> InsertOnlineCampusActivity(string kurskey);
    /// <summary>
    /// The bool result is non-nullable, so success has to be confirmed from the response as well.
    /// </summary>
    Task<(HttpResponseMessage, bool)> InsertOrUpdatePushSettingsAsync(TeilnehmerPushItem teilnehmerPushItem);
    Task<(HttpResponseMessage response, TeilnehmerProfilViewModel? profil)> JoinAlumniCampus(TeilnehmerProfilViewModel profil);
    Task<(HttpResponseMessage, CampusTeilnehmerViewModel?)> LoginTeilnehmerAsync(LoginViewModel loginRequest);
    Task<HttpResponseMessage> RecoverPassword(PasswortVergessenViewModel pwModel);
    /// <summary>
    /// Removal takes a TeilnehmerModulBaseViewModel plus a kurskey, not the
    /// TemplateStudiengangModulViewModel or TeilnehmerModulbuchenViewModel accepted by the Add
    /// overloads. The caller needs the booked module object, not the template.
    /// </summary>
    Task<(HttpResponseMessage, bool)> RemoveTeilnehmerBuchbaresModulAsync(TeilnehmerModulBaseViewModel modul, string kurskey);
    /// <summary>
    /// Mirrors AddTeilnehmerKlausurAnmeldung's three-element result, but has no workshopId
    /// parameter.
    /// </summary>
    Task<(HttpResponseMessage, bool?, TeilnehmerLeistung?)> RemoveTeilnehmerKlausurAnmeldung(BaseTeilnehmer baseTeilnehmer, int seminareinheitId, int modulLZDetailID);
    Task<(HttpResponseMessage Response, KontaktAdresseViewModel? Data)> SaveAdresse(KontaktAdresseViewModel kontaktadresse);
    Task<(HttpResponseMessage, bool)> SaveModulEvaluation(TeilnehmerModulEvaluationViewModel modulEvaluation);
    /// <summary>
    /// Takes the same BaseTeilnehmer and teilnehmerModulId pair that AddModulAbschlussPruefung
    /// needs, plus a seminarEinheitId for the booking. A caller can therefore check the
    /// Voraussetzungen before booking.
    /// </summary>
    Task<(HttpResponseMessage Response, TeilnehmerValidierungsResultViewModel? Result)> CheckModulAbschlusspruefungVoraussetzungen(BaseTeilnehmer baseTeilnehmer, Guid teilnehmerModulId);
    Task<HttpResponseMessage> AddModulAbschlussPruefung(BaseTeilnehmer baseTeilnehmer, Guid teilnehmerModulId, int seminarEinheitId);
    /// <summary>
    /// The evaluation items are sent as a list for a single seminarEinheitId, so all answers for
    /// one unit go in one call.
    /// </summary>
    Task<HttpResponseMessage> SaveSeminarEinheitEvaluation(string kurskey, int seminarEinheitId, List<EvaluationViewModel> evaluationItems);
    Task<HttpResponseMessage> SaveStudienheftEvaluation(StudienheftEvaluationViewModel studienheftEvaluation, string kurskey);
    Task<(HttpResponseMessage response, bool saved)> SaveStudienverlauf(List<StudienplanViewModel> studienplanItems);
    Task<(HttpResponseMessage response, TeilnehmerProfilViewModel? profil)> SaveTeilnehmerProfil(TeilnehmerProfilViewModel profil);
    Task<(HttpResponseMessage, TeilnehmerWebtestViewModel?)> SaveWebtest(TeilnehmerWebtestViewModel teilnehmerWebtest);
    Task<(HttpResponseMessage Result, int? Data)> SendForumMessage(ForumMessageViewModel message);
    Task<HttpResponseMessage> SendSupportMail(EmailItem emailItem, string kurskey);
    /// <summary>
    /// messageId defaults to null. Whether null marks one message or all messages is decided by the
    /// implementation.
    /// </summary>
    Task<(HttpResponseMessage Response, bool Data)> SetForumMessageGelesen(BaseTeilnehmer baseTeilnehmer, int? messageId = null);
    Task<(HttpResponseMessage, bool)> SetModulDokumentPosition(ModulDokumenteViewModel modulDokument);
    Task<(HttpResponseMessage, bool)> SetStudiumDokumentPosition(TeilnehmerStudienmaterialViewModel studiumDokument);
    Task<(HttpResponseMessage, TeilnehmerValidierungsResultViewModel?)> ValidateTeilnehmerLeistungenAsync(BaseTeilnehmer baseTeilnehmer);
    Task<(HttpResponseMessage, List<ModulDokumenteViewModel>?)> GetTeilnehmerModulDokumente(BaseTeilnehmer baseTeilnehmer, Guid modulId, int? dokumentTyp = null);
    Task<(HttpResponseMessage, List<ModulDozentDokumenteViewModel>?)> GetModulDozentDokumente(Guid modulId);
    Task<(HttpResponseMessage, ModulDozentDokumenteViewModel?)> GetModulDozentDokumentDetails(ModulDozentDokumenteViewModel dokument);
    /// <summary>
    /// The Warteliste members return only the response. ConfirmReservierung and DeclineReservierung
    /// take a TeilnehmerWartelisteViewModel, while adding and removing take a BaseTeilnehmer and a
    /// seminarEinheitId.
    /// </summary>
    Task<HttpResponseMessage> AddToWarteliste(BaseTeilnehmer baseTeilnehmer, int seminarEinheitId);
    Task<HttpResponseMessage> RemoveFromWarteliste(BaseTeilnehmer baseTeilnehmer, int seminarEinheitId);
    Task<HttpResponseMessage> ConfirmReservierung(TeilnehmerWartelisteViewModel teilnehmerWartelisteViewModel);
    Task<HttpResponseMessage> DeclineReservierung(TeilnehmerWartelisteViewModel teilnehmerWartelisteViewModel);

    /// <summary>
    /// From here on, several quiz members take studid and kurskey as separate arguments, or inside
    /// TeilnehmerQuizFragenViewModel, and not as a BaseTeilnehmer.
    /// </summary>
    Task<(HttpResponseMessage response, List<FragenViewModel>? Antworten)> GetUebungsQuizDaten(TeilnehmerQuizFragenViewModel studidandkurskey);
    /// <summary>
    /// Both studgangPruefungId (nullable) and isModulpruefung are required positional arguments
    /// with no defaults.
    /// </summary>
    Task<(HttpResponseMessage response, List<TeilnehmerUebungsQuizErgebnisseViewModel>? Ergebnisse)> GetQuizHistory(int studid, string kurskey, int? studgangPruefungId, bool isModulpruefung);
    Task<(HttpResponseMessage response, bool result)> UpdateUebungsHistory(TeilnehmerQuizFragenViewModel teilnehmerQuizFrage);
    Task<(HttpResponseMessage response, bool result)> UpdateQuizHistory(TeilnehmerQuizFragenViewModel teilnehmerQuizFrage);
    /// <summary>
    /// libraryId is nullable and has no default, so callers must pass null explicitly when they
    /// have none. ResetQuizErgebnisse below instead requires a non-nullable pruefungsId.
    /// </summary>
    Task<(HttpResponseMessage response, bool result)> ResetUebungsfragen(int studid, string kurskey, int? libraryId);
    Task<(HttpResponseMessage response, bool result)> ResetQuizErgebnisse(int studid, string kurskey, int pruefungsId);

    /// <summary>
    /// Both the input id and the int result are nullable, so callers must handle a missing result
    /// as well as a failed response.
    /// </summary>
    Task<(HttpResponseMessage response, int? result)> GetBewertungsschema(int? pruefungsId);
    
    /// <summary>
    /// anzahlTermine is a plain int with no range enforced by the contract. Any limit on it belongs
    /// to the implementation or the API.
    /// </summary>
    Task<(HttpResponseMessage response, List<CampusStartseiteInfosNextTermineViewModel>? Ergebnisse)> GetNextTermine(BaseTeilnehmer teilnehmer, int anzahlTermine);

    /// <summary>
    /// This and SetZulassungswege form a read/write pair over ZulassungswegItem. The setter sends
    /// one item and returns only the response.
    /// </summary>
    Task<(HttpResponseMessage response, List<ZulassungswegItem>? Ergebnisse)> GetZulassungswege();

    Task<HttpResponseMessage> SetZulassungswege(ZulassungswegItem zulassungswegItem);

    /// <summary>
    /// The Akten members take no BaseTeilnehmer; GetStudentAktenInformationen takes no arguments at
    /// all, and the later ones identify records only by aktenId or uploadId.
    /// </summary>
    Task<(HttpResponseMessage response, List<AktenInfo>? Teilnehmerakten)> GetStudentAktenInformationen();

    Task<(HttpResponseMessage response, Akte? Teilnehmerakte)> GetStudentAkte(int aktenId);

    Task<(HttpResponseMessage response, List<BildungspartnerOffenerVertragViewModel>? Ergebnisse)> GetStudentAKtenVertraege(int aktenId);

    /// <summary>
    /// The document comes back as a string, not as the byte[] used by the other file members.
    /// </summary>
    Task<(HttpResponseMessage response, string? vertragsdokument)> GetVertragsDokumentAsync(int StudentVoraussetzungenUploadId);

    /// <summary>
    /// This returns the same upload as a string, while GetAktenUploadDokument below wraps it in a
    /// DokumenteViewModel. Callers choose by the payload shape they need.
    /// </summary>
    Task<(HttpResponseMessage response, string? base64String)> GetAktenUpload(int uploadId);

    Task<(HttpResponseMessage response, DokumenteViewModel? dokument)> GetAktenUploadDokument(int uploadId);

    /// <summary>
    /// Takes the same kind of id as GetVertragsDokumentAsync, but returns an AktenVoraussetzung
    /// with upload information, not the document content.
    /// </summary>
    Task<(HttpResponseMessage response, AktenVoraussetzung? vertragsInfo)> GetStudentVoraussetungUploadInfos(int studentVoraussetzungenUploadId);
}
