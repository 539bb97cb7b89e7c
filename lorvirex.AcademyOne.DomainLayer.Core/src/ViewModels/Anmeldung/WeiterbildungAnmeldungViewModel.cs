/*
 * Holds a registration form covering the participant, a separate contact block of VP-prefixed
 * fields, payment details and consents. Most fields carry RequiredIf, whose first argument names
 * by string one of the bool flags at the end of the class or VPNichtTeilnehmer, so renaming a flag
 * means updating those strings too. Core personal and address flags default to true and the rest
 * to false. The VP company, address and email fields all name VPNichtTeilnehmer rather than their
 * own VP-specific flags.
 */
using lorvirex.AcademyOne.DomainLayer.Core.DataAttributes;
using System.ComponentModel.DataAnnotations;

namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Anmeldung;

public class WeiterbildungAnmeldungViewModel
{
    [Display(Name = "Straße")]
    [RequiredIf("StrasseRequired", true, ErrorMessage = "Bitte geben Sie Ihre Straße an")]
    public string Strasse { get; set; }

    /// <summary>
    /// EmailAddress lets a null value pass, so a missing address is left to the RequiredIf check; a
    /// filled value must still be well formed.
    /// </summary>
    [Display(Name = "E-Mail")]
    [RequiredIf("EmailRequired", true, ErrorMessage = "Bitte geben Sie eine E-Mailadresse an")]
    [EmailAddress(ErrorMessage = "Es muss sich um eine gültige E-Mailadresse handeln")]
    public string Email { get; set; }

    /// <summary>
    /// Its RequiredIf names VPNichtTeilnehmer, not VPEmailRequired; the format check works as for
    /// Email.
    /// </summary>
    [Display(Name = "E-Mail")]
    [RequiredIf("VPNichtTeilnehmer", true,  ErrorMessage = "Bitte geben Sie eine E-Mailadresse an")]
    [EmailAddress(ErrorMessage = "Es muss sich um eine gültige E-Mailadresse handeln")]
    public string VPEmail { get; set; }

    /// <summary>
    /// Range over bool with both bounds "true" accepts only true, so an unticked checkbox (false)
    /// fails; the two consents below follow the same rule.
    /// </summary>
    [Range(typeof(bool), "true", "true", ErrorMessage = "Die Datenschutzbestimmung muss akzeptiert werden.")]
    public bool Datenschutz { get; set; }
    [Range(typeof(bool), "true", "true", ErrorMessage = "Bitte akzeptieren Sie die Allgemeinen Geschäftsbedinungen.")]
    public bool AllgGeschaeftsbed { get; set; }
    [Range(typeof(bool), "true", "true", ErrorMessage = "Bitte akzeptieren Sie die Widerrufsbedingungen.")]
    public bool Widerruf { get; set; }
    public string Benutzername { get; set; }
    public string Kennwort { get; set; }
    public string Aktionscode { get; set; }
    public int? PartnerRabattID { get; set; }
    public int? STUDID { get; set; }

    [RequiredIf("KontoinhaberRequired", true, ErrorMessage = "Bitte geben Sie den Namen des Kontoinhabers an")]
    public string Kontoinhaber { get; set; }
    [RequiredIf("IBANRequired", true, ErrorMessage = "Bitte geben Sie Ihre IBAN an")]
    public string IBAN { get; set; }

    /// <summary>
    /// Range treats null as valid, so a null IBANValid passes Range while false fails it with the
    /// invalid-IBAN message; the null case is tied to IBANRequired, the same flag that governs
    /// IBAN.
    /// </summary>
    [RequiredIf("IBANRequired", true, ErrorMessage = "Die angegebene IBAN ist ungültig.")]
    [Range(typeof(bool), "true", "true", ErrorMessage = "Die angegebene IBAN ist ungültig.")]
    public bool? IBANValid { get; set; }

    public string Token { get; set; }
    public double? ZuZahlendeKursgebuehren { get; set; }
    public string Kurs { get; set; }

    /// <summary>
    /// Required without a flag, so a null date always fails, unlike the flag-driven fields.
    /// </summary>
    [Required(ErrorMessage = "Bitte wählen Sie einen Starttermin aus.")]
    public DateTime? Starttermin { get; set; }

    public KursStartTerminViewModel? KursBeginn { get; set; }
    public bool EhemTeilnehmer { get; set; }
    public int? Rolle { get; set; }
    
    /// <summary>
    /// Nullable, so an unset salutation is null and distinguishable from the value 0.
    /// </summary>
    [RequiredIf("AnredeRequired", true, ErrorMessage = "Bitte geben Sie eine Anrede an")]
    public int? Anrede { get; set; }
    public string Titel { get; set; }
    [RequiredIf("VornameRequired", true, ErrorMessage = "Bitte geben Sie Ihren Vornamen an")]
    public string Vorname { get; set; }
    [RequiredIf("NachnameRequired", true, ErrorMessage = "Bitte geben Sie Ihren Nachnamen an")]
    public string Nachname { get; set; }
    [RequiredIf("GeburtstagRequired", true, ErrorMessage = "Bitte geben Sie Ihren Geburtstag an")]
    public DateTime? Geburtstag { get; set; }

    [RequiredIf("HausnummerRequired", true, ErrorMessage = "Bitte geben Sie Ihre Hausnummer an")]
    public string Hausnummer { get; set; }
    [RequiredIf("PLZRequired", true, ErrorMessage = "Bitte geben Sie Ihre Postleitzahl an")]
    public string Postleitzahl { get; set; }
    [RequiredIf("OrtRequired", true, ErrorMessage = "Bitte geben Sie einen Ort an")]
    public string Ort { get; set; }
    /// <summary>
    /// LandRequired defaults to false, so this field is optional until a caller sets that flag.
    /// </summary>
    [RequiredIf("LandRequired", true, ErrorMessage = "Bitte geben Sie ein Land an")]
    public string LaenderName { get; set; }
    [RequiredIf("TelefonRequired", true, ErrorMessage = "Bitte geben Sie Ihre Telefonnummer an")]
    public string Telefon { get; set; }
    public string Anmerkung { get; set; }

    public bool VPNichtTeilnehmer { get; set; }
    /// <summary>
    /// Joins street and house number with a space; a null part becomes empty, so Strasse "Hauptstr"
    /// with no Hausnummer gives "Hauptstr " with a trailing space.
    /// </summary>
    public string VollstaendigeAdresse
    {
        get { return this.Strasse + " " + this.Hausnummer; }
    }

    public string VP { get; set; }

    [RequiredIf("VPNichtTeilnehmer", true, ErrorMessage = "Bitte geben Sie Ihren Firmennamen an")]
    public string VPFirma { get; set; } 
    public int? VPAnrede { get; set; }
    public string VPTitel {  get; set; }
    public string VPVorname { get; set; }
    public string VPNachname { get; set; }
    [RequiredIf("VPNichtTeilnehmer", true, ErrorMessage = "Bitte geben Sie Ihre Straße an")]
    public string VPStrasse { get; set; }
    [RequiredIf("VPNichtTeilnehmer", true, ErrorMessage = "Bitte geben Sie Ihre Hausnummer an")]
    public string VPHausnummer { get; set; }
    [RequiredIf("VPNichtTeilnehmer", true, ErrorMessage = "Bitte geben Sie Ihre Postleitzahl an")]
    public string VPPostleitzahl { get; set; }
    [RequiredIf("VPNichtTeilnehmer", true, ErrorMessage = "Bitte geben Sie einen Ort an")]
    public string VPOrt { get; set; }
    [RequiredIf("VPNichtTeilnehmer", true, ErrorMessage = "Bitte geben Sie ein Land an")]
    public string VPLaendername { get; set; }
    public string VPTelefon { get; set; }

    /// <summary>
    /// AufmerksamGrundRequired defaults to false, so this choice stays optional until that flag is
    /// set.
    /// </summary>
    [RequiredIf("AufmerksamGrundRequired", true, ErrorMessage = "Bitte wählen Sie die passendste Option aus")]
    public string AufmerksamGrund { get; set; }

    [RequiredIf("ZahlungsartRequired", true, ErrorMessage = "Bitte wählen Sie Zahlungsart aus")]
    public int? Zahlungsart { get; set; }

    //Felder setzen wann Validierung aktiv wird.
    public bool GeburtstagRequired { get; set; } = true;
    public bool AnredeRequired { get; set; } = true;
    public bool EmailRequired  { get; set; } = true;
    public bool NachnameRequired  { get; set; } = true;
    public bool VornameRequired  { get; set; } = true;
    public bool OrtRequired { get; set; } = true;
    public bool PLZRequired { get; set; } = true;
    public bool StrasseRequired { get; set; } = true;
    public bool TelefonRequired  { get; set; } = true;
    public bool TermineRequired  { get; set; } = true;
    public bool HausnummerRequired  { get; set; } = true;
    public bool ZahlungsartRequired { get; set; } = true;
    /// <summary>
    /// These and all VP flags below default to false, while the twelve flags above default to true.
    /// </summary>
    public bool LandRequired { get; set; }
    public bool FirmaRequired { get; set; }
    public bool AufmerksamGrundRequired { get; set; }
    public bool VPPostleitzahlRequired { get; set; }

    //Felder für VP setzen wann Validierung aktiv wird.
    public bool VPFirmaRequired {  get; set; }
    public bool VPVornameRequired { get; set; }
    public bool VPNachnameRequired { get; set; }
    public bool VPStrasseRequired { get; set; }
    public bool VPHausnummerRequired { get; set; }
    public bool VPPLZRequired { get; set; }
    public bool VPOrtRequired { get; set; }
    public bool VPLandRequired { get; set; }
    public bool VPEmailRequired { get; set; }
    public bool VPTelefonRequired { get; set; }
    public bool VPAnredeRequired { get; set; }
    /// <summary>
    /// IBANRequired is named by both IBAN and IBANValid, so switching it on brings both under their
    /// RequiredIf checks.
    /// </summary>
    public bool IBANRequired { get; set; }
    public bool KontoinhaberRequired { get; set; }
    /// <summary>
    /// Plain flags with no validation attributes; nothing in this class ties them to Zahlungsart.
    /// </summary>
    public bool Lastschrift { get; set; }
    public bool Ueberweisung { get; set; }
    public bool PayPal { get; set; }
}
