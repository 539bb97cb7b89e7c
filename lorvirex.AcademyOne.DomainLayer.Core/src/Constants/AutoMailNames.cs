/*
 * Holds string constants grouped by name for Teilnehmer campus events, Bildungspartner campus
 * events, external module bookings and one Studentenakte case. Each is a const, so its value is
 * compiled into every assembly that uses it, and a changed value reaches those callers only after
 * they are rebuilt.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.Constants;

public static class AutoMailNames
{
    /// <summary>
    /// Unlike its neighbours, this value carries an extra AutoMail segment after the TNCampus
    /// prefix, so a lookup by text must use the value exactly as written.
    /// </summary>
    public const string TeilnehmerCampusBetreuungszeitraumVerlaengert = "TNCampusAutoMailBetreuungszeitraumVerlaengert";

    public const string TeilnehmerCampusModulAnmeldung = "TNCampusModulAnmeldung";

    public const string TeilnehmerCampusModulKlausurAbmeldung = "TNCampusModulKlausurAbmeldung";

    /// <summary>
    /// The value does not follow the member name or the TNCampus prefix, so code that matches keys
    /// by text must use AnmeldungPruefung, not anything built from the member name.
    /// </summary>
    public const string TeilnehmerCampusModulKlausurAnmeldung = "AnmeldungPruefung";

    public const string TeilnehmerCampusPasswortGeaendert = "TNCampusPasswort";

    public const string TeilnehmerCampusPruefungsanmeldung = "TNCampusPruefungsanmeldung";

    public const string TeilnehmerCampusSeminarAbmeldung = "TNCampusSeminarAbmeldung";

    public const string TeilnehmerCampusSeminarAnmeldung = "TNCampusSeminarAnmeldung";

    public const string TeilnehmerCampusSeminarAnmeldungNurUnterlagen = "TNCampusSeminarAnmeldungNurUnterlagen";

    public const string TeilnehmerCampusWebinarAnmeldung = "TNCampusWebinarAnmeldung";

    public const string TeilnehmerCampusOnlineSeminarAnmeldung = "TNCampusOnlineSeminarAnmeldung";

    /// <summary>
    /// This value and the Online variant below have no TNCampus prefix, so filtering keys by that
    /// prefix would not find them.
    /// </summary>
    public const string TeilnehmerCampusModulAbschlussPruefungAnmeldung = "ModulAbschlussPruefung";

    public const string TeilnehmerCampusModulAbschlussPruefungAnmeldungOnline = "ModulAbschlussPruefungOnline";

    public const string BildungspartnerCampusVertragEingereicht = "BildungspartnerCampusVertragEingereicht";

    public const string BildungspartnerCampusTeilnehmeranlageDublette =
        "BildungspartnerCampusTeilnehmeranlageDublette";

    public const string BildungspartnerCampusAusbildungsvertragUnterschrieben =
        "BildungspartnerCampusAusbildungsvertragUnterschrieben";

    public const string BildungspartnerCampusTeilnehmeranlageMailTeilnehmer =
        "BildungspartnerCampusTeilnehmeranlageMailTeilnehmer";

    /// <summary>
    /// This value and the BP variant below contain the character ä, so stored or compared keys must
    /// keep that exact character; a spelling with ae would not match.
    /// </summary>
    public const string ExterneModulBuchungsbestaetigung = "AnmeldebestätigungExternModulBuchung";

    public const string ExterneModulBuchungsbestaetigungBP = "AnmeldebestätigungExternModulBuchungBP";

    public const string StudentAkteVertragsruecktrittGrund = "StudentAkteVertragsruecktritt";
}
