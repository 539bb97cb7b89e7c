/*
 * Holds a flat set of string constants grouped by name prefix, and most values repeat their
 * constant name exactly. Being const, each value is fixed at compile time and can serve as a
 * switch case label or attribute argument. It is also copied into every assembly that uses it, so
 * a changed value reaches those assemblies only after they are rebuilt. Values are plain strings,
 * so spelling, case and umlauts must match character for character wherever one is compared.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Texte
{
	/// <summary>
	/// Static and holding only constants, so it keeps no state and needs no setup or call order.
	/// </summary>
	public static class TextKeys
	{
		/// <summary>
		/// The value drops the Teilnehmer_ prefix of the name, so this name yields
		/// Nachricht_Auto_Text_Teilnehmer and a search for the constant's name finds nothing.
		/// </summary>
		public const string Teilnehmer_Nachricht_Auto_Text_Teilnehmer = "Nachricht_Auto_Text_Teilnehmer";

		/// <summary>
		/// Differs from the previous value only in the last segment, and likewise omits the
		/// Teilnehmer_ prefix.
		/// </summary>
		public const string Teilnehmer_Nachricht_Auto_Text_Ansprechpartner = "Nachricht_Auto_Text_Ansprechpartner";

		/// <summary>
		/// From here through TeilnehmerCampus_Hochschulstatistik_Text, 45 constants share the
		/// TeilnehmerCampus_ prefix and each value equals its name, so renaming one without its
		/// string puts the two out of step.
		/// </summary>
		public const string TeilnehmerCampus_Hinweis_Hochschulstatistik = "TeilnehmerCampus_Hinweis_Hochschulstatistik";

		public const string TeilnehmerCampus_Hinweis_Berufserfahrung = "TeilnehmerCampus_Hinweis_Berufserfahrung";

		public const string TeilnehmerCampus_Hinweis_Sondernachricht = "TeilnehmerCampus_Hinweis_Sondernachricht";

		public const string TeilnehmerCampus_Startseite_HinweisBetreuungszeitraum = "TeilnehmerCampus_Startseite_HinweisBetreuungszeitraum";

		public const string TeilnehmerCampus_Startseite_HinweisFinanzamt = "TeilnehmerCampus_Startseite_HinweisFinanzamt";

		public const string TeilnehmerCampus_Module_Text = "TeilnehmerCampus_Module_Text";

		public const string TeilnehmerCampus_Modul_Abmeldung_Text = "TeilnehmerCampus_Modul_Abmeldung_Text";

		/// <summary>
		/// The three Buchbare keys differ only in the word before Module, so dropping Vertiefungs
		/// or Ergaenzungs from the string yields the first key rather than an error.
		/// </summary>
		public const string TeilnehmerCampus_Termine_BuchbareModule_Text = "TeilnehmerCampus_Termine_BuchbareModule_Text";

		public const string TeilnehmerCampus_Termine_BuchbareVertiefungsModule_Text = "TeilnehmerCampus_Termine_BuchbareVertiefungsModule_Text";

		public const string TeilnehmerCampus_Termine_BuchbareErgaenzungsModule_Text = "TeilnehmerCampus_Termine_BuchbareErgaenzungsModule_Text";

		public const string TeilnehmerCampus_Termine_Text = "TeilnehmerCampus_Termine_Text";

		public const string TeilnehmerCampus_Leistungen_Text = "TeilnehmerCampus_Leistungen_Text";

		public const string TeilnehmerCampus_Pruefungsanmeldung_Text = "TeilnehmerCampus_Pruefungsanmeldung_Text";

		/// <summary>
		/// Text is a prefix of Text2, so a StartsWith test on the first key also matches this one;
		/// only whole-string comparison keeps them apart.
		/// </summary>
		public const string TeilnehmerCampus_Pruefungsanmeldung_Text2 = "TeilnehmerCampus_Pruefungsanmeldung_Text2";

		/// <summary>
		/// These MultiUpload values write umlauts as ae and ue, while several keys further down
		/// contain a literal ö, so each value must be copied exactly as written.
		/// </summary>
		public const string TeilnehmerCampus_Leistungen_MultiUpload_Eigenstaendigkeitserklaerung = "TeilnehmerCampus_Leistungen_MultiUpload_Eigenstaendigkeitserklaerung";

		public const string TeilnehmerCampus_Leistungen_MultiUpload_EigenstaendigkeitserklaerungAbschlussarbeit = "TeilnehmerCampus_Leistungen_MultiUpload_EigenstaendigkeitserklaerungAbschlussarbeit";

		public const string TeilnehmerCampus_Leistungen_MultiUpload_ValiderungDateien = "TeilnehmerCampus_Leistungen_MultiUpload_ValiderungDateien";

		public const string TeilnehmerCampus_Studienverlauf_Text = "TeilnehmerCampus_Studienverlauf_Text";

		/// <summary>
		/// Five AnAbmelden keys follow. Two contain ö, and a precomposed ö and a decomposed one
		/// compare unequal ordinally, so text sources must keep the same Unicode form.
		/// </summary>
		public const string TeilnehmerCampus_Veranstaltung_AnAbmelden_Abgesagt = "TeilnehmerCampus_Veranstaltung_AnAbmelden_Abgesagt";

		public const string TeilnehmerCampus_Veranstaltung_AnAbmelden_Angemeldet = "TeilnehmerCampus_Veranstaltung_AnAbmelden_Angemeldet";

		public const string TeilnehmerCampus_Veranstaltung_AnAbmelden_OnlineAbmeldungNichtMöglich = "TeilnehmerCampus_Veranstaltung_AnAbmelden_OnlineAbmeldungNichtMöglich";

		public const string TeilnehmerCampus_Veranstaltung_AnAbmelden_AbmeldungNichtMehrMöglich = "TeilnehmerCampus_Veranstaltung_AnAbmelden_AbmeldungNichtMehrMöglich";

		public const string TeilnehmerCampus_Veranstaltung_AnAbmelden_OnlineTutorium = "TeilnehmerCampus_Veranstaltung_AnAbmelden_OnlineTutorium";

		/// <summary>
		/// Twelve GebuchteVeranstaltungen keys run to NurUnterlagen. Three of them contain ö: this
		/// one, BegonnenAnmeldungMöglich and AnmeldungNochNichtMöglich.
		/// </summary>
		public const string TeilnehmerCampus_Veranstaltung_GebuchteVeranstaltungen_BegonnenAnmeldungNichtMehrMöglich = "TeilnehmerCampus_Veranstaltung_GebuchteVeranstaltungen_BegonnenAnmeldungNichtMehrMöglich";

		public const string TeilnehmerCampus_Veranstaltung_GebuchteVeranstaltungen_BegonnenAnmeldungMöglich = "TeilnehmerCampus_Veranstaltung_GebuchteVeranstaltungen_BegonnenAnmeldungMöglich";

		public const string TeilnehmerCampus_Veranstaltung_GebuchteVeranstaltungen_OnlineTutoriumBereitsTeilgenommen = "TeilnehmerCampus_Veranstaltung_GebuchteVeranstaltungen_OnlineTutoriumBereitsTeilgenommen";

		public const string TeilnehmerCampus_Veranstaltung_GebuchteVeranstaltungen_VeranstaltungBereitsTeilgenommen = "TeilnehmerCampus_Veranstaltung_GebuchteVeranstaltungen_VeranstaltungBereitsTeilgenommen";

		public const string TeilnehmerCampus_Veranstaltung_GebuchteVeranstaltungen_VeranstaltungAbgesagt = "TeilnehmerCampus_Veranstaltung_GebuchteVeranstaltungen_VeranstaltungAbgesagt";

		public const string TeilnehmerCampus_Veranstaltung_GebuchteVeranstaltungen_NichtTeilgenommen = "TeilnehmerCampus_Veranstaltung_GebuchteVeranstaltungen_NichtTeilgenommen";

		public const string TeilnehmerCampus_Veranstaltung_GebuchteVeranstaltungen_Ausgebucht = "TeilnehmerCampus_Veranstaltung_GebuchteVeranstaltungen_Ausgebucht";

		public const string TeilnehmerCampus_Veranstaltung_GebuchteVeranstaltungen_NichtAngemeldet = "TeilnehmerCampus_Veranstaltung_GebuchteVeranstaltungen_NichtAngemeldet";

		public const string TeilnehmerCampus_Veranstaltung_GebuchteVeranstaltungen_AnmeldungErstAb = "TeilnehmerCampus_Veranstaltung_GebuchteVeranstaltungen_AnmeldungErstAb";

		public const string TeilnehmerCampus_Veranstaltung_GebuchteVeranstaltungen_AnmeldungNochNichtMöglich = "TeilnehmerCampus_Veranstaltung_GebuchteVeranstaltungen_AnmeldungNochNichtMöglich";

		public const string TeilnehmerCampus_Veranstaltung_GebuchteVeranstaltungen_AnmeldungFristAbgelaufen = "TeilnehmerCampus_Veranstaltung_GebuchteVeranstaltungen_AnmeldungFristAbgelaufen";

		public const string TeilnehmerCampus_Veranstaltung_GebuchteVeranstaltungen_NurUnterlagen = "TeilnehmerCampus_Veranstaltung_GebuchteVeranstaltungen_NurUnterlagen";

		/// <summary>
		/// Support_Text and Hilfe_Text here are different strings from Support_Info further down;
		/// no value is shared.
		/// </summary>
		public const string TeilnehmerCampus_Support_Text = "TeilnehmerCampus_Support_Text";

		public const string TeilnehmerCampus_Hilfe_Text = "TeilnehmerCampus_Hilfe_Text";

		public const string TeilnehmerCampus_App_Impressum_Text = "TeilnehmerCampus_App_Impressum_Text";

		public const string TeilnehmerCampus_News_Text = "TeilnehmerCampus_News_Text";

		/// <summary>
		/// Versandadresse is a prefix of Versandadresse_Studienverlauf, so a StartsWith test on the
		/// shorter key matches both.
		/// </summary>
		public const string TeilnehmerCampus_Profil_Hinweis_Profilbild = "TeilnehmerCampus_Profil_Hinweis_Profilbild";

		public const string TeilnehmerCampus_Profil_Hinweis_Versandadresse = "TeilnehmerCampus_Profil_Hinweis_Versandadresse";

		public const string TeilnehmerCampus_Profil_Hinweis_Versandadresse_Studienverlauf = "TeilnehmerCampus_Profil_Hinweis_Versandadresse_Studienverlauf";

		public const string TeilnehmerCampus_Profil_Hinweis_PasswortAendern = "TeilnehmerCampus_Profil_Hinweis_PasswortAendern";

		public const string TeilnehmerCampus_Profil_Hinweis_Abschlussdokumente = "TeilnehmerCampus_Profil_Hinweis_Abschlussdokumente";

		public const string TeilnehmerCampus_Hochschulstatistik_Text = "TeilnehmerCampus_Hochschulstatistik_Text";

		/// <summary>
		/// The Analyse_ keys run to Analyse_Revision_Korrekturen, 24 in all: six OnlineCampus,
		/// eleven Verwaltung, six Interessenten and one Revision.
		/// </summary>
		public const string Analyse_OnlineCampus_Logins = "Analyse_OnlineCampus_Logins";

		public const string Analyse_OnlineCampus_CampusTeilnehmer = "Analyse_OnlineCampus_CampusTeilnehmer";

		public const string Analyse_OnlineCampus_OnOff = "Analyse_OnlineCampus_OnOff";

		public const string Analyse_OnlineCampus_EvaluationenTeilnehmer = "Analyse_OnlineCampus_EvaluationenTeilnehmer";

		public const string Analyse_OnlineCampus_EvaluationenDozenten = "Analyse_OnlineCampus_EvaluationenDozenten";

		public const string Analyse_OnlineCampus_Events = "Analyse_OnlineCampus_Events";

		public const string Analyse_Verwaltung_Anmeldungsuebersicht = "Analyse_Verwaltung_Anmeldungsuebersicht";

		public const string Analyse_Verwaltung_Anmeldungsanalyse = "Analyse_Verwaltung_Anmeldungsanalyse";

		public const string Analyse_Verwaltung_Anmeldungsverlauf = "Analyse_Verwaltung_Anmeldungsverlauf";

		public const string Analyse_Verwaltung_Anmeldungsmanagement = "Analyse_Verwaltung_Anmeldungsmanagement";

		/// <summary>
		/// A StartsWith test on this value also matches Analyse_Verwaltung_Umsatzanalyse.
		/// </summary>
		public const string Analyse_Verwaltung_Umsatz = "Analyse_Verwaltung_Umsatz";

		public const string Analyse_Verwaltung_Umsatzanalyse = "Analyse_Verwaltung_Umsatzanalyse";

		public const string Analyse_Verwaltung_Umsatzziele = "Analyse_Verwaltung_Umsatz";

		public const string Analyse_Verwaltung_ModuleNichtBestanden = "Analyse_Verwaltung_ModuleNichtBestanden";

		public const string Analyse_Verwaltung_Klausurstatistik = "Analyse_Verwaltung_Klausurstatistik";

		public const string Analyse_Verwaltung_Notenuebersicht = "Analyse_Verwaltung_Notenuebersicht";

		public const string Analyse_Verwaltung_Erfolgskontrolle = "Analyse_Verwaltung_Erfolgskontrolle";

		public const string Analyse_Interessenten_Allgemein = "Analyse_Interessenten_Allgemein";

		public const string Analyse_Interessenten_Kennzahlen = "Analyse_Interessenten_Kennzahlen";

		public const string Analyse_Interessenten_Werbearten = "Analyse_Interessenten_Werbearten";

		public const string Analyse_Interessenten_Affiliate = "Analyse_Interessenten_Affiliate";

		public const string Analyse_Interessenten_Import = "Analyse_Interessenten_Import";

		public const string Analyse_Interessenten_Mapping = "Analyse_Interessenten_Mapping";

		public const string Analyse_Revision_Korrekturen = "Analyse_Revision_Korrekturen";

		/// <summary>
		/// The keys from here to BildungspartnerCampus_Matchingtool_Info share no leading prefix.
		/// All 19 but Bewerberdatenbank_VorstellungMail end in _Info, so a suffix test finds 18 of
		/// them.
		/// </summary>
		public const string DozentenTermine_Info = "DozentenTermine_Info";

		public const string Ansprechpartner_Info = "Ansprechpartner_Info";

		public const string Ausbildungsnachweise_Info = "Ausbildungsnachweise_Info";

		public const string Bewerberdatenbank_Info = "Bewerberdatenbank_Info";

		public const string Bewerberdatenbank_VorstellungMail = "Bewerberdatenbank_VorstellungMail";

		public const string Dokumente_Info = "Dokumente_Info";

		public const string Einstellungen_Info = "Einstellungen_Info";

		public const string ModuleBildungspartner_Info = "ModuleBildungspartner_Info";

		public const string PasswortVergessen_Info = "PasswortVergessen_Info";

		public const string Praxisberichte_Info = "Praxisberichte_Info";

		public const string Support_Info = "Support_Info";

		/// <summary>
		/// This value keeps the Teilnehmer_ prefix, unlike the two Nachricht keys at the top, so a
		/// name's prefix does not reliably predict its value.
		/// </summary>
		public const string Teilnehmer_Info = "Teilnehmer_Info";

		public const string Teilnehmerleistungen_Info = "Teilnehmerleistungen_Info";

		public const string TeilnehmerModule_Info = "TeilnehmerModule_Info";

		/// <summary>
		/// A StartsWith test on Bildungspartner without an underscore matches this key and the two
		/// BildungspartnerCampus keys; with the underscore it matches only this one.
		/// </summary>
		public const string Bildungspartner_TeilnehmerAnmeldung_AGB_Info = "Bildungspartner_TeilnehmerAnmeldung_AGB_Info";

		public const string TeilnehmerTermine_Info = "TeilnehmerTermine_Info";

		public const string Zusatzaccounts_Info = "Zusatzaccounts_Info";

		public const string BildungspartnerCampus_TeilnehmerAnmeldung_Info = "BildungspartnerCampus_TeilnehmerAnmeldung_Info";

		public const string BildungspartnerCampus_Matchingtool_Info = "BildungspartnerCampus_Matchingtool_Info";

		public const string Mailer_Hilfetext = "Mailer_Hilfetext";

		/// <summary>
		/// The 27 Verwaltung_Studiengang_Infotext_ keys run to FreundeRabatt, each equal to its
		/// name. A prefix search on that stem returns exactly this block.
		/// </summary>
		public const string Verwaltung_Studiengang_Infotext_Lerngruppe = "Verwaltung_Studiengang_Infotext_Lerngruppe";

		public const string Verwaltung_Studiengang_Infotext_Pruefung = "Verwaltung_Studiengang_Infotext_Pruefung";

		public const string Verwaltung_Studiengang_Infotext_Offline = "Verwaltung_Studiengang_Infotext_Offline";

		public const string Verwaltung_Studiengang_Infotext_Online = "Verwaltung_Studiengang_Infotext_Online";

		public const string Verwaltung_Studiengang_Infotext_ExterneVerwaltung = "Verwaltung_Studiengang_Infotext_ExterneVerwaltung";

		public const string Verwaltung_Studiengang_Infotext_Fernstudium = "Verwaltung_Studiengang_Infotext_Fernstudium";

		public const string Verwaltung_Studiengang_Infotext_VeranstaltungsAbsage = "Verwaltung_Studiengang_Infotext_VeranstaltungsAbsage";

		public const string Verwaltung_Studiengang_Infotext_ExternBuchbareVeranstaltungen = "Verwaltung_Studiengang_Infotext_ExternBuchbareVeranstaltungen";

		public const string Verwaltung_Studiengang_Infotext_Anmeldungsmanagement = "Verwaltung_Studiengang_Infotext_Anmeldungsmanagement";

		public const string Verwaltung_Studiengang_Infotext_KontingentStudiengang = "Verwaltung_Studiengang_Infotext_KontingentStudiengang";

		public const string Verwaltung_Studiengang_Infotext_OnlineAnmeldung = "Verwaltung_Studiengang_Infotext_OnlineAnmeldung";

		public const string Verwaltung_Studiengang_Infotext_DirektAnmeldung = "Verwaltung_Studiengang_Infotext_DirektAnmeldung";

		public const string Verwaltung_Studiengang_Infotext_FuerStudent = "Verwaltung_Studiengang_Infotext_FuerStudent";

		public const string Verwaltung_Studiengang_Infotext_IHK = "Verwaltung_Studiengang_Infotext_IHK";

		public const string Verwaltung_Studiengang_Infotext_Ausbildung = "Verwaltung_Studiengang_Infotext_Ausbildung";

		public const string Verwaltung_Studiengang_Infotext_Community = "Verwaltung_Studiengang_Infotext_Community";

		public const string Verwaltung_Studiengang_Infotext_Hochschulstatistik = "Verwaltung_Studiengang_Infotext_Hochschulstatistik";

		public const string Verwaltung_Studiengang_Infotext_Automail = "Verwaltung_Studiengang_Infotext_Automail";

		public const string Verwaltung_Studiengang_Infotext_Modulevaluation = "Verwaltung_Studiengang_Infotext_Modulevaluation";

		public const string Verwaltung_Studiengang_Infotext_Alumni = "Verwaltung_Studiengang_Infotext_Alumni";

		public const string Verwaltung_Studiengang_Infotext_AutoAbsolvent = "Verwaltung_Studiengang_Infotext_AutoAbsolvent";

		public const string Verwaltung_Studiengang_Infotext_BefristetBuchbar = "Verwaltung_Studiengang_Infotext_BefristetBuchbar";

		public const string Verwaltung_Studiengang_Infotext_ModulareDarstellung = "Verwaltung_Studiengang_Infotext_ModulareDarstellung";

		public const string Verwaltung_Studiengang_Infotext_BuchungUneingeschraenkt = "Verwaltung_Studiengang_Infotext_BuchungUneingeschraenkt";

		public const string Verwaltung_Studiengang_Infotext_PreiseOeffentlich = "Verwaltung_Studiengang_Infotext_PreiseOeffentlich";

		public const string Verwaltung_Studiengang_Infotext_KundenRabatt = "Verwaltung_Studiengang_Infotext_KundenRabatt";

		/// <summary>
		/// FreundeRabatt here and FreundRabatt in Anmeldung_Step2FreundRabattCheckbox are spelled
		/// differently, so a search for one form misses the other.
		/// </summary>
		public const string Verwaltung_Studiengang_Infotext_FreundeRabatt = "Verwaltung_Studiengang_Infotext_FreundeRabatt";

		/// <summary>
		/// These four keys share Verwaltung_ with the block above, so a StartsWith test on
		/// Verwaltung_ alone matches 31 keys.
		/// </summary>
		public const string Verwaltung_Buchungsassistent_Infotext_Teilnehmersuche = "Verwaltung_Buchungsassistent_Infotext_Teilnehmersuche";

		public const string Verwaltung_Buchungsassistent_Infotext_Veranstaltungsuche = "Verwaltung_Buchungsassistent_Infotext_Veranstaltungsuche";

		public const string Verwaltung_Buchungsassistent_Infotext_Lernzielzuweisung = "Verwaltung_Buchungsassistent_Infotext_Lernzielzuweisung";

		public const string Verwaltung_Buchungsassistent_Infotext_Workshopzuweisung = "Verwaltung_Buchungsassistent_Infotext_Workshopzuweisung";

		/// <summary>
		/// Aktionen_Aktion is a prefix of Aktionen_Aktionen, so only whole-string comparison tells
		/// them apart.
		/// </summary>
		public const string Aktionen_Aktion = "Aktionen_Aktion";

		public const string Aktionen_Aktionen = "Aktionen_Aktionen";

		public const string Aktionen_Optionen = "Aktionen_Optionen";

		public const string Aktionen_Anmeldungen = "Aktionen_Anmeldungen";

		public const string Aktionen_StandardtextErinnerungsMailing = "Aktionen_StandardtextErinnerungsMailing";
		/// <summary>
		/// Forty Anmeldung_ keys run to the end, each equal to its name. They are not in step
		/// order, so find a step's keys by name rather than by position.
		/// </summary>
		public const string Anmeldung_LoginCheckboxText = "Anmeldung_LoginCheckboxText";
		public const string Anmeldung_Step2Headline = "Anmeldung_Step2Headline";
		public const string Anmeldung_KurswahlText = "Anmeldung_KurswahlText";
		public const string Anmeldung_Step2OnlineVarianteHeadline = "Anmeldung_Step2OnlineVarianteHeadline";
		public const string Anmeldung_Step2SozRabattText = "Anmeldung_Step2SozRabattText";
		public const string Anmeldung_Step2SozRabattCheckbox = "Anmeldung_Step2SozRabattCheckbox";
		public const string Anmeldung_Step2FreundRabattCheckbox = "Anmeldung_Step2FreundRabattCheckbox";
		public const string Anmeldung_Step2SozRabattHeadline = "Anmeldung_Step2SozRabattHeadline";
		public const string Anmeldung_Step3Text = "Anmeldung_Step3Text";
		public const string Anmeldung_Step3Lastschrift = "Anmeldung_Step3Lastschrift";
		public const string Anmeldung_Step3UeberweisungText = "Anmeldung_Step3UeberweisungText";
		public const string Anmeldung_Step3AGBHeadline = "Anmeldung_Step3AGBHeadline";
		public const string Anmeldung_Step3AGB = "Anmeldung_Step3AGB";
		public const string Anmeldung_Step3CheckboxAGB = "Anmeldung_Step3CheckboxAGB";
		public const string Anmeldung_Step3CheckboxWiderruf = "Anmeldung_Step3CheckboxWiderruf";
		public const string Anmeldung_Step4Headline = "Anmeldung_Step4Headline";
		public const string Anmeldung_Step4Text = "Anmeldung_Step4Text";
		public const string Anmeldung_NewsletteranmeldungText = "Anmeldung_NewsletteranmeldungText";
		public const string Anmeldung_NewsletteranmeldungCheckBoxText = "Anmeldung_NewsletteranmeldungCheckBoxText";
		public const string Anmeldung_Step3Datenschutz = "Anmeldung_Step3Datenschutz";
		public const string Anmeldung_Step3CheckboxDatenschutz = "Anmeldung_Step3CheckboxDatenschutz";
		public const string Anmeldung_Step4Zulassungswege = "Anmeldung_Step4Zulassungswege";
		public const string Anmeldung_Step3LerngruppeHeadline = "Anmeldung_Step3LerngruppeHeadline";
		public const string Anmeldung_Step5Text = "Anmeldung_Step5Text";
		/// <summary>
		/// Headline is written with a lowercase h here but uppercase in
		/// Step1WiderrufsfolgenHeadline, and ordinal comparison is case-sensitive.
		/// </summary>
		public const string Anmeldung_Step1Widerrufbelehrungheadline = "Anmeldung_Step1Widerrufbelehrungheadline";
		public const string Anmeldung_Step1Widerrufbelehrung = "Anmeldung_Step1Widerrufbelehrung";
		public const string Anmeldung_Step1WiderrufsfolgenHeadline = "Anmeldung_Step1WiderrufsfolgenHeadline";
		public const string Anmeldung_Step1Widerrufsfolgen = "Anmeldung_Step1Widerrufsfolgen";
		public const string Anmeldung_Step1Headline1 = "Anmeldung_Step1Headline1";
		/// <summary>
		/// Step1Text is a prefix of Step1Text2 and Step1Text3.
		/// </summary>
		public const string Anmeldung_Step1Text = "Anmeldung_Step1Text";
		public const string Anmeldung_Step1Text2 = "Anmeldung_Step1Text2";
		public const string Anmeldung_Step1Text3 = "Anmeldung_Step1Text3";
		public const string Anmeldung_Step6Text = "Anmeldung_Step6Text";
		/// <summary>
		/// Step6Text is a prefix of this value.
		/// </summary>
		public const string Anmeldung_Step6TextFirma = "Anmeldung_Step6TextFirma";
		/// <summary>
		/// Each bare StepN key is a prefix of all Anmeldung_StepN keys with the same number. For
		/// example, StartsWith on Anmeldung_Step1 matches nine keys: this one plus eight Step1
		/// variants.
		/// </summary>
		public const string Anmeldung_Step1 = "Anmeldung_Step1";
		public const string Anmeldung_Step2 = "Anmeldung_Step2";
		public const string Anmeldung_Step3 = "Anmeldung_Step3";
		public const string Anmeldung_Step4 = "Anmeldung_Step4";
		/// <summary>
		/// CheckBox has a capital B here and in the Newsletter key, but Checkbox elsewhere, as in
		/// Step3CheckboxLerngruppe, so casing must be copied exactly.
		/// </summary>
		public const string Anmeldung_Step2OnlineVarianteCheckBoxText = "Anmeldung_Step2OnlineVarianteCheckBoxText";
		public const string Anmeldung_Step3CheckboxLerngruppe = "Anmeldung_Step3CheckboxLerngruppe";
	}
}
