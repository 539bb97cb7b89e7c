/*
 * Holds the application's configuration as typed public auto-properties whose initializers supply
 * the defaults, and moves those values to and from the A1Settings table of A1VerwaltungContext by
 * reflection. The property name is the only link between a property and its row. LoadSettings
 * reads every stored row, parses SettingValue according to the stored SettingDataType text and
 * assigns it to the property of that name. Rows with no matching property or an unhandled type
 * name are skipped, and properties without a row keep their defaults. SaveSettings goes the other
 * way: it writes one row per public property, updating rows found by name and inserting the rest,
 * then saves once. Calling SaveSettings on an instance that was never loaded writes the
 * initializer defaults over whatever the table held.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.ComponentModel;
using Microsoft.EntityFrameworkCore;
using lorvirex.AcademyOne.Models.Core.Verwaltung;

namespace lorvirex.AcademyOne.Models.Core.Settings
{
    /// <summary>
    /// One object carries every setting. A fresh instance holds only the defaults from the
    /// initializers below, so LoadSettings must run before the values reflect the database. Each
    /// public property added here gets its own row on the next SaveSettings. After a rename, the
    /// old row is ignored by LoadSettings and the new name starts from its default.
    /// </summary>
    [Serializable]
    public class A1SettingsCollection
    {
        /// <summary>
        /// Flags in this first block have no initializer, so they start as false, the default for
        /// bool, until LoadSettings finds a row of the same name.
        /// </summary>
        [Description("Bestimmt, ob Varianten für die Automails verwendet werden können")]
        public bool UseAutomailVarianten { get; set; }
        [Description("Bestimmt, ob das Anmeldungsmanagement zur Immatrikulation an der Hochschule verwendet werden soll")]
        public bool UseAnmeldungsmanagement { get; set; }
        [Description("Bestimmt, ob bei Teilnehmeranlage eine Prüfungsgebühr geschrieben werden soll")]
        public bool UseAnmeldungPruefungsgebuehr { get; set; }
        [Description("Bestimmt, ob die Rechnungen per Post verschickt werden")]
        public bool RechnungPerPost { get; set; }
        [Description("Bestimmt, ob bei Teilnehmeranlage die Prüfungsgebühr, wenn vorhanden, direkt mit angelegt werden soll")]
        public bool WritePruefungsgebuehrOnAnmeldung { get; set; }
        [Description("Bestimmt, ob das neue Anrede-Format verwendet werden soll (Komma)")]
        public bool UseNeueDIN5008DMSAnrede { get; set; }
        [Description("Bestimmt, ob die Module Versionen erhalten können")]
        public bool UseModulVersionierung { get; set; }
        [Description("Bestimmt, ob die Gewichtung der Studiengangmodule verwendet wird")]
        public bool UseStudiengangModulGewichtung { get; set; }
        [Description("Bestimmt, ob der RabattCode beim Rabattpartner verwendet wird")]
        public bool UseRabattCode { get; set; }
        [Description("Bestimmt, ob die Kontingente für Bildungspartner verwendet werden")]
        public bool UseBildungspartnerKontingente { get; set; }
        [Description("Bestimmt, ob im Versandassistenen ein Zeitraum verwendet wird")]
        public bool UseRechnungsnummerOnly { get; set; }
        [Description("Bestimmt, ob eine Klausur aus StudiumLz abgesagt werden kann")]
        public bool UseLzKlausurAbsage { get; set; }
        [Description("Bestimmt, ob die Evaluierung pro Veranstaltung gesetzt werden kann")]
        public bool UseValidierungProVeranstaltung { get; set; }
        [Description("Bestimmt, ob im Versandassistenen ein Zeitraum verwendet wird")]
        public bool UseVersandAssistentZeitraum { get; set; }
        [Description("Bestimmt, ob die Warteliste für Veranstaltungen verwendet wird")]
        public bool UseWarteliste { get; set; }
        [Description("Bestimmt, ob Praxisberichte verwendet wird")]
        public bool UsePraxisberichte { get; set; }
        [Description("Bestimmt, ob Veranstaltungen extern gebucht werden können")]
        public bool UseRestplaetze { get; set; }
        [Description("Bestimmt ob die Fristen angezeigt werden sollen, wenn die Frist gleich dem Studiengangsende ist")]
        public bool ShowFristAlways { get; set; }
        public bool UseStudiengangForum { get; set; }
        public bool UseStudiengangBereichForum { get; set; }
        [Description("Bestimmt, ob anstatt des Kursbeginns der Vertragsbeginn als Referenzgröße bei den Modulstartdaten bei Teilnehmeranlage gelten soll")]
        public bool UseVertragsbeginnInsteadOfKursbeginn { get; set; }
        [Description("Bestimmt, ob anstatt .zip .pdf als Dateiendung einer Druckvorstufe verwendet wird")]
        public bool UsePdfForLehrheft { get; set; }
        [Description("Bestimmt, ob die Fakultät im Studiengang verwendet werden soll")]
        public bool UseFakultaeten { get; set; }
        [Description("Bestimmt, ob der Online-Editor für das Bearbeiten von Lernzielen statt dem Upload verwendet werden soll")]
        public bool UseOnlineEditor { get; set; }
        [Description("Bestimmt, ob der Variantenwechsel von Studiengängen verwendet wird")]
        public bool UseVariantenWechsel { get; set; }
        [Description("Bestimmt, ob die Modulleistungen buchbar sind")]
        public bool UseBuchbareModulleistungen { get; set; }
        [Description("Bestimmt, ob die LernblitzApi verwendet werden soll. Bei Verwendung der Api ist es möglich Lernelemente und Seiten aus der Lernblitz Plattform für Lernkontrolle und Dokumente zu verwenden.")]
        public bool UseLernblitzApi { get; set; }
        [Description("Bestimmt, ob die Eigenschaft NurUnterlagen verwendet wird und Seminarunterlagen ohne Anmeldung möglich sind.")]
        public bool UseAnmeldungNurUnterlagen { get; set; }
        [Description("Bestimmt, ob die Modulbuchungen von den Terminübersicht getrennt werden sollen")]
        public bool UseGetrennteModulBuchung { get; set; }
        [Description("Bestimmt, ob die kostenpflichtige Veranstaltungen im OC unterstützt werden")]
        public bool UseKostenpflichtigeVeranstaltungen { get; set; }
        [Description("Bestimmt, ob die Betreuer zu Veranstaltungen eingeladen werden können")]
        public bool UseSeminarBetreuer { get; set; }
        [Description("Bestimmt, ob die Eigenschaft Gasthörer verwendet wird und als Roll im Onlöine-Campus berücksichtigt wird.")]
        public bool UseGasthoerer { get; set; }
        /// <summary>
        /// From here the flags spell out "= false", which gives the same starting value as the
        /// implicit default of the flags above.
        /// </summary>
        public bool UseZulassungsvoraussetzung { get; set; } = false;
        public bool UseStudentKursValidierung { get; set; } = false;
        public bool UseKlausurmanagement { get; set; } = false;
        public bool UseDozentEinladungMitVorbehalt { get; set; } = false;
        public bool UseDozentEinladungWorkshopZuweisung { get; set; } = false;
        public bool CalculateVeranstaltungsrestkapaziteatInPercent { get; set; } = false;
        public bool SendPushnotifications { get; set; } = false;
        public bool UseAlumni { get; set; } = false;
        public bool UseAlumniLogin { get; set; } = false;
        public bool UseOCAktionen { get; set; } = false;
        public bool UseExterneBewertungen { get; set; } = false;
        public bool UseInteresstentenCampus { get; set; } = false;
        public bool UseModulKlausurAbmeldungsEmail { get; set; } = false;
        public bool UseSingleLogin { get; set; } = false;
        public bool UseBereicheFuerVersandetiketten { get; set; } = false;
        public bool UseModulEvaluation { get; set; } = false;
        [Description("Bestimmt, ob die Ergebnis Tabelle im Datenmanager angezeigt werden soll")]
        public bool UseErgebnisTabelle { get; set; } = false;
        [Description("Bestimmt, ob das telprotokoll zum Aufruf von Lync-Clienten eingesetzt werden soll")]
        public bool UseTelProtokoll { get; set; } = true;
        [Description("Bestimmt, ob die Angabe des Datums \"Erteilung des Rechts zur Ausstellung der Schulgeldbescheinigung\" sichtbar sein darf")]
        public bool UseSchulgeldbescheinigung { get; set; } = false;
        [Description("Bestimmt, ob für die Ansteuerung der Druckvorstufe der Druckvorstufenpfad berücksichtigt werden soll.")]
        public bool UseDruckVorstufePfad { get; set; } = false;
        [Description("Bestimmt die Sichtbarkeit einiger Controls z.B. im TemplateStudiengangbereich. Default ist false")]
        public bool UseOnlyPraesenzUnterricht { get; set; } = false;
        [Description("Bestimmt ob zusätzlich zum Video auch eine Tonspur angezeigt werden soll. Default ist false")]
        public bool UseOnlineVorlesungenTonspur { get; set; } = false;
        [Description("Gibt an, welcher Wert bei 'CommunityFunktionen' bei einem neuen TN standardgemäß eingetragen wird. Default ist false")]
        public bool DefaultvaluePublishAdresse { get; set; } = false;
        [Description("Gibt an, welcher Wert bei 'CommunityFunktionen' bei einem neuen TN standardgemäß eingetragen wird. Default ist false")]
        public bool DefaultValuePublishEmail { get; set; } = false;
        [Description("Gibt an, welcher Wert bei 'CommunityFunktionen' bei einem neuen TN standardgemäß eingetragen wird. Default ist false")]
        public bool DefaultValuePublishTelefon { get; set; } = false;
        [Description("Gibt an, welcher Wert bei 'CommunityFunktionen' bei einem neuen TN standardgemäß eingetragen wird. Default ist false")]
        public bool DefaultOnlineFunktionenValue { get; set; } = false;
        [Description("Gibt an, welcher Wert bei 'CommunityFunktionen' bei einem neuen TN standardgemäß eingetragen wird. Default ist false")]
        public bool DefaultCommunityFunktionenValue { get; set; } = false;
        [Description("Gibt an, welcher Wert bei 'MeisterBafög' bei einem neuen TN standardgemäß eingetragen wird. Default ist false")]
        public bool DefaultMeisterBafoegValue { get; set; } = false;
        [Description("Gibt an, ob der Tab Bescheinigungen mit den neuen DMS-Dokumenten im OC angezeigt werden soll")]
        public bool ShowBescheinigungenOC { get; set; } = false;
        [Description("Gibt an, ob bei den Seminarzeiten die Abwesenheitszeiten ( Ferienzeiten ) berücksichtigt werden sollen. Default ist false")]
        public bool UseAbwesenheitsZeitenInSeminare { get; set; } = false;
        [Description("Gibt an, ob das aktuelle Unternehmen nur Fernunterricht nutzt. Dies beeinflusst z.B. die Anzeige von Versanddaten in der Teilnehmerakte. Default ist false")]
        public bool UseOnlyFernunterricht { get; set; } = false;
        [Description("Gibt an, ob bei die OC Settings für Teilnehmer in Tools für Sacharbeiter nur lesend vergübar sind. Default ist False")]
        public bool OcSettingsReadOnly { get; set; } = false;
        [Description("Gibt an, ob bei der Anlage automatisch 'Rechnung' gecheckt wird wenn Überweisung gewählt wird. Default ist false")]
        public bool AutoSelectRechnungWhenUeberweisung { get; set; } = false;
        [Description("Gibt an, ob der Zahlungsverlauf im Online-Campus nur bis zum Folgemonat angezeigt werden soll. Standard ist false")]
        public bool ShowOnlyZahlungsverlaufBisZumFolgemonat { get; set; } = false;
        [Description("Gibt an, ob hochschulspezifische Einstellungen (z. B. Probestudium) beim TN angezeigt werden sollen")]
        public bool UseHochschulProperties { get; set; } = false;
        [Description("Gibt an, ob Veranstaltungen im Online-Campus abgesagt werden können.")]
        public bool UseVeranstaltungsAbsage { get; set; } = false;
        public bool SendMailsOnSeminarBestaetigt { get; set; } = false;
        public bool AnwesenheitInWorkshopsDefault { get; set; } = false;
        public bool ShowExpandableTeilnehmerAnwesenheit { get; set; } = false;
        /// <summary>
        /// This flag and the ones after it up to UseArbeitsForum start as true when no stored row
        /// overrides them.
        /// </summary>
        public bool UseModulBuchung { get; set; } = true;
        [Description("Bestimmt, ob der TN selbständig seinen BZ im OC verlängern kann")]
        public bool UseOnlineBetreuungszeitverlaengern { get; set; } = true;
        public bool ShowBuchungssystemBeforeBetreuungszeitraum { get; set; } = true;
        public bool UseArbeitsForum { get; set; } = true;
        public bool UseProxy { get; set; } = false;
        public bool UseCMSReferenten { get; set; } = false;
        public bool UseNSurvey { get; set; } = false;
        public bool UseBewerber { get; set; } = false;
        public bool UseKorrekturen { get; set; } = false;
        public bool UseOCMultipleUploadLzModul { get; set; } = false;
        public bool UseToken { get; set; } = false;
        /// <summary>
        /// Also starts as true, unlike the false flags around it.
        /// </summary>
        public bool UseModules { get; set; } = true;
        public bool UseFaelligkeiten { get; set; } = false;
        public bool UseReverseOnlineToken { get; set; } = false;
        public bool NewTeilnehmerOnline { get; set; } = false;
        [Description("Gibt an, ob beim Buchen von Aufbaumodulen im Online-Campus Buchungszeiträume berücksichtigt werden sollen.")]
        public bool UseBuchungszeitraeume { get; set; } = false;
        [Description("Gibt an, die modularen Prüfungsleistungen vom Typ Prüfungsleistugen als modulare Abschlussprüfung verwendet werden sollen")]
        public bool UseModulAbschlusspruefung { get; set; } = false; 
        public bool UseDozentSeminarSkriptUploadDirektFreigabe { get; set; } = false;
        public bool UseDozentenValidierung { get; set; } = false;
        [Description("Bestimmt, ob Paypal im OC verwendet wird")]
        public bool UsePaypal { get; set; } = false;
        [Description("Bestimmt, ob Procotrio im OC verwendet wird")]
        public bool UseProctorio { get; set; } = false;
        [Description("Bestimmt, ob wiederkehrende Module verwendet werden sollen")]
        public bool UseZyklischeModule { get; set; } = false;
        [Description("Bestimmt, ob Studienhefte bewertet werden können.")]
        public bool UseStudienheftEvaluierung { get; set; } = false;
        [Description("Bestimmt, ob Modulverantwortliche im OC Dokumente in einem Modul hochladen können.")]
        public bool UseModulDozentDokumente { get; set; } = false;
        [Description("Bestimmt, ob die Standortauswahl für die Online-Anmeldung verwendet wird.")]
        public bool UseOnlineAnmeldungStandortauswahl { get; set; } = false;
        [Description("Bestimmt, ob die Direktanmeldung für die Online-Anmeldung verwendet werden soll.")]
        public bool UseDirektAnmeldung { get; set; } = false;

        #region Anzahlen & Zahlen & Stati & Datum

        // wie viele Tage vor Modulstart can man zur KlausurAnmeldung zum aktuellen Modul
        // --> TeilnehmerSettings.cs
        public int AnzahlTageKlausuranmeldungVorModulstart { get; set; } = 0;
        // e.g. 11 Tage
        public int KarenzTageSeminarteilnahme { get; set; } = 0;
        // e.g. Eintragung kann bis 12 Monate nach Frist etc. erfolgen 
        public int AnzahlMonateFristLernzielKontrollVorBetreuungsEnde { get; set; } = 0;
        /// <summary>
        /// The int settings in this region start at 0. They are stored with the type name
        /// System.Int32, so a row holding "2" loads as 2 through int.Parse.
        /// </summary>
        [Description("Bestimmt wieviele Wochen vor Vertragsbeginn Zugang zum OC besteht. Default ist 0")]
        public int AnzahlWochenVorVetragsbeginnCampusZugang { get; set; } = 0;
        /// <summary>
        /// Both ids start at 0 and only take another value from a stored row.
        /// </summary>
        public int CmsPlattformId { get; set; } = 0;
        public int OntimeCustomerId { get; set; } = 0;
        /// <summary>
        /// The only decimal setting. It is written as decimal.ToString text and read back through
        /// decimal.Parse, so 0m is stored as "0". The text must match the number format of the
        /// current culture.
        /// </summary>
        [Description("Gibt an, wie hoch die Bearbeitungsgebühr bei anfallenden Rücklastschriften ist. Bei 0 wird kein zusätzlicher Posten hinzugefügt. Default ist 0.00")]
        public decimal BearbeitungsGebuehrBeiRL { get; set; } = 0m;
        [Description("Gibt an, wieviel Tage minimal vorher man sich zu einem Webinar anmelden kann. Default ist 0 Tage")]
        public int MinFristTageAnmeldungWebinar { get; set; } = 0;
        [Description("Gibt an, wieviel Tage minimal vorher man sich zu einem Webinar abmelden kann. Default ist 0 Tage")]
        public int MinFristTageAbmeldungWebinar { get; set; } = 0;
        /// <summary>
        /// Reads and writes MinFristAbmeldungPruefung, so both names always show one value, which
        /// is 14 when nothing has been loaded. SaveSettings writes a separate row for each name.
        /// LoadSettings applies both rows, so whichever of the two comes later in the query result
        /// sets the shared value.
        /// </summary>
        [Description("Gibt an, wieviel Tage vorher man sich von einer Pruefung abmelden kann. Default ist 5")]
        public int MinnFristAbmeldungPruefung { get { return MinFristAbmeldungPruefung; } set { MinFristAbmeldungPruefung = value; } }
        public int AnzahlStundenDOINichtBestaetigt { get; set; } = 0; // e.g 24 ( Stunden )
        public int AnzahlMonateDOIBestaetigt { get; set; } = 0;   // e.g 12 ( Monate )
        [Description("Gibt die Plattform/Kunden für den Changelog an: 1 = Plattform Alpha | 2 = Plattform Beta | 3 = Plattform Gamma")]
        public int ChangelogPlattformId { get; set; } = 0;

        #endregion

        /// <summary>
        /// Copies stored values onto this instance. Each row is matched to a property by exact
        /// name, and its text is parsed into the CLR type that the row itself names. Properties
        /// with no row keep their current values. Parsing stops at the first row whose text does
        /// not parse: the exception leaves the rows already applied in place and the rest
        /// untouched. Nothing is written back to the database.
        /// </summary>
        public void LoadSettings( A1VerwaltungContext contextVerwaltung )
        {
            // All rows are fetched once as a list. They are only read, so AsNoTracking keeps the
            // context from tracking them.
            var settings = contextVerwaltung.A1Settings.AsNoTracking().ToList();
            // Public properties of the runtime type, including the MinnFristAbmeldungPruefung
            // alias. The same array serves as the name lookup for every row.
            PropertyInfo[] classProperties = this.GetType().GetProperties();

            // The query has no ordering, so rows come back in whatever order the database returns
            // them. When two rows carry the same name, the later one overwrites the earlier.
            foreach ( A1Setting setting in settings )
            {
                // Names are compared exactly and case-sensitively. Property names within this
                // class are distinct, so at most one property matches. A row whose name matches
                // nothing, for example one left over after a rename, gives null and is skipped.
                PropertyInfo property = classProperties.SingleOrDefault( z => z.Name == setting.SettingName );
                if ( property != null )
                {
                    // The stored type name, not the property's own type, selects the parser. A
                    // name with no case here falls through, and the property keeps its value. Rows
                    // written by SaveSettings hold the property's FullName, so for them the two
                    // agree.
                    switch ( setting.SettingDataType )
                    {
                        // bool.Parse accepts "True" or "False" in any letter case, which is the
                        // form bool.ToString writes in SaveSettings. Any other text throws
                        // FormatException and ends the whole load at this row.
                        case "System.Boolean":
                            bool valueBool = bool.Parse( setting.SettingValue );
                            property.SetValue( this, valueBool );
                            break;

                        // int.Parse reads the text in the current culture. For example, "24" gives
                        // 24. Text such as "1.5" throws FormatException, and a number outside the
                        // Int32 range throws OverflowException.
                        case "System.Int32":
                            int valueInt = int.Parse( setting.SettingValue );
                            property.SetValue( this, valueInt );
                            break;

                        // Strings are assigned as stored, with no parsing. An empty SettingValue
                        // becomes an empty string, and "8080" for ProxyPort stays text.
                        case "System.String":
                            string valueString = setting.SettingValue;
                            property.SetValue( this, valueString );
                            break;

                        // double.Parse uses the current culture and allows group separators. Under
                        // a culture whose decimal separator is a comma, "6,5" reads as 6.5, while
                        // "6.5" reads as 65. Values saved and loaded under the same culture
                        // round-trip.
                        case "System.Double":
                            double valueDouble = double.Parse( setting.SettingValue );
                            property.SetValue( this, valueDouble );
                            break;

                        // decimal.Parse follows the same culture rules as the double case. A
                        // stored "0" gives 0m.
                        case "System.Decimal":
                            decimal valueDecimal = decimal.Parse( setting.SettingValue );
                            property.SetValue( this, valueDecimal );
                            break;

                        // byte.Parse accepts only 0 to 255. For example, "256" throws
                        // OverflowException.
                        case "System.Byte":
                            byte valueByte = byte.Parse( setting.SettingValue );
                            property.SetValue( this, valueByte );
                            break;

                        // char.Parse needs exactly one character. Both "" and "ab" throw
                        // FormatException.
                        case "System.Char":
                            char valueChar = char.Parse( setting.SettingValue );
                            property.SetValue( this, valueChar );
                            break;

                        // DateTime.Parse reads the text in the current culture. The text comes
                        // from DateTime.ToString in SaveSettings, so both methods must run under
                        // the same culture for the value to come back unchanged.
                        case "System.DateTime":
                            DateTime valueDateTime = DateTime.Parse( setting.SettingValue );
                            property.SetValue( this, valueDateTime );
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Writes every public property of this instance to A1Settings and commits once. An
        /// existing row with the same name is updated in place. A missing one is created with a
        /// fresh IDSetting and queued for insert. Type name and value text are rewritten on every
        /// call, even when unchanged, so the table's SettingDataType follows the property's current
        /// type after each save.
        /// </summary>
        public void SaveSettings( A1VerwaltungContext contextVerwaltung )
        {

            // Unlike LoadSettings, this query is tracked. Changes made below to rows found here
            // are detected by SaveChanges without any explicit update call. The list also serves
            // as the lookup for existing names.
            var dbSettings = contextVerwaltung.A1Settings.ToList();
            // Every public property becomes a row, the MinnFristAbmeldungPruefung alias included.
            // Settings therefore cannot be excluded from saving without removing them as public
            // properties.
            List<PropertyInfo> classPropertys = this.GetType().GetProperties().ToList();

            foreach ( var classProperty in classPropertys )
            {
                // Takes the first row with this name, so if the table already holds duplicates,
                // only that first one is updated. Otherwise a new entity is built with an id from
                // IDGenerator.GenerateNextShallowID, and the remaining fields are filled in below.
                var dbSetting = dbSettings.FirstOrDefault(k => k.SettingName == classProperty.Name) ?? new A1Setting()
                {
                    IDSetting = IDGenerator.GenerateNextShallowID()
                };

                // FullName yields texts such as "System.Boolean", "System.Int32", "System.Double",
                // "System.Decimal", "System.String" and "System.DateTime". These are the labels
                // LoadSettings switches on.
                dbSetting.SettingDataType = classProperty.PropertyType.FullName;
                dbSetting.SettingName = classProperty.Name;
                // ToString formats in the current culture. For example, true gives "True", 6.0 as
                // a double gives "6", and 300 gives "300". LoadSettings parses these back into the
                // same values.
                dbSetting.SettingValue = classProperty.GetValue(this, null).ToString();

                // the following statement is mandatory, as some properties are duplicated in the class and not unique in the db
                if (!dbSettings.Any(z => z.SettingName == dbSetting.SettingName))
                {
                    // Rows found in the tracked list already satisfy the check above and are
                    // updated in place. Only newly built rows get here. Adding them to the local
                    // list makes the next lookup by that name find them.
                    dbSettings.Add(dbSetting);
                    // Marks the new row as Added, so SaveChanges inserts it along with the updates
                    // to tracked rows.
                    contextVerwaltung.A1Settings.Add(dbSetting);
                }
            }
            // One call writes all inserts and updates together. For relational providers, EF Core
            // runs this in a transaction by default, so a failure leaves none of this call's
            // changes in the table.
            contextVerwaltung.SaveChanges();
        }


        #region Default-Werte sind true ( boolen )


        /// <summary>
        /// Every flag in this region starts as true, so a database lacking one of these rows keeps
        /// the feature or control enabled.
        /// </summary>
        [Description("Gibt an, ob das ZFU Property in den Einstellungen bei Templatestudiengang sichtbar ist. Default ist true")]
        public bool ShowRuhezeiten { get; set; } = true;
        [Description("Gibt an, ob das ZFU Property in den Einstellungen bei Templatestudiengang sichtbar ist. Default ist true")]
        public bool ShowZFUProperty { get; set; } = true;
        [Description("Gibt an, der Reiter Beginn bei Templatestudiengang sichtbar ist. Default ist true")]
        public bool ShowKursStarts { get; set; } = true;
        [Description("Gibt an, ob in der Firma auch Prüfungskriterien und deren Validierung zum Einsatz kommen. Default ist true")]
        public bool UsePruefungsKriterien { get; set; } = true;
        [Description("Gibt an, ob das Feld 'zusatz' auch in einer Adresse vorkommt. Default ist true")]
        public bool UseZusatzInAdresse { get; set; } = true;
        [Description("Gibt an, ob der Reiter Themenbereiche in der Lehreinheitenbeschreibung angezeigt werden soll. Default ist true")]
        public bool ShowThemenbereicheInLehreinheitenEditor { get; set; } = true;
        [Description("Gibt an, ob der Reiter Korrektoren in der Lehreinheitenbeschreibung angezeigt werden soll. Default ist true")]
        public bool ShowKorrektorenInLehreinheitenEditor { get; set; } = true;
        [Description("Gibt an, ob im Menü der Punkt 'Themen der Kursrichtlinie' angezeigt wird. Default ist true")]
        public bool ShowThemenderKursrichtlinie { get; set; } = true;
        [Description("Gibt an, ob in der Teilnehmermaske auch ein Feld für Telefon ( Abends ) angezeigt wird. Default ist true")]
        public bool ShowTelefonAbendsInTeilnehmer { get; set; } = true;
        [Description("Gibt an, ob im Hauptfenster der Knopf für die Datenbankpflege eingeblendet wird. Default ist true")]
        public bool ShowDatenbankPflege { get; set; } = true;
        [Description("Gibt an, ob im Hauptfenster der Knopf für die Notenübersicht eingeblendet wird. Default ist true")]
        public bool ShowNotenUebersicht { get; set; } = true;
        [Description("Gibt an, ob im Hauptfenster der Knopf für die Bewerber eingeblendet wird. Default ist true")]
        public bool ShowBewerber { get; set; } = true;
        [Description("Gibt an, ob im Hauptfenster der Knopf für die Bildungspartner eingeblendet wird. Default ist true")]
        public bool ShowBildungspartner { get; set; } = true;
        [Description("Gibt an, ob im Hauptfenster der Knopf für die Erfolgskontrolle eingeblendet wird. Default ist true")]
        public bool ShowErfolgskontrolle { get; set; } = true;
        [Description("Gibt an, ob im Hauptfenster der Knopf für die Reorganisation eingeblendet wird. Default ist true")]
        public bool ShowReorganisation { get; set; } = true;
        [Description("Gibt an, ob im Hauptfenster der Knopf für die Prüfungstermine eingeblendet wird. Default ist true")]
        public bool ShowPruefungstermine { get; set; } = true;
        [Description("Gibt an, ob im Hauptfenster der Knopf für die Anmeldebestätigung eingeblendet wird. Default ist true")]
        public bool ShowAnmeldebestaetigungInMainForm { get; set; } = true;
        [Description("Gibt an, ob im Hauptfenster der Kurswechsel eingeblendet wird. Default ist true")]
        public bool ShowKurswechsel { get; set; } = true;
        [Description("Gibt an, ob im Datenmanager die Seminarauswahl rechts eingeblendet wird. Default ist true")]
        public bool ShowSeminarAuswahlInDatenmanager { get; set; } = true;
        [Description("Gibt an, ob bei in Tools der Statuslisteassistent verfügbar ist. Default ist true")]
        public bool UseStatusliste { get; set; } = true;
        [Description("Gibt an, ob bei in Tools der Geburtstagsanschreibenassistent verfügbar ist. Default ist true")]
        public bool UseGeburtstagsanschreiben { get; set; } = true;
        [Description("Gibt an, ob bei in Tools der StatistikVBG Assistent verfügbar ist. Default ist true")]
        public bool UseStatistikVBG { get; set; } = true;
        [Description("Gibt an, ob bei in Tools der Archivierungsassistent verfügbar ist. Default ist true")]
        public bool UseArchivierung { get; set; } = true;
        [Description("Gibt an, ob bei in Tools der Versandliste Assistent verfügbar ist. Default ist true")]
        public bool UseVersandliste { get; set; } = true;
        [Description("Gibt an, ob bei in Tools der Abschlussdokumente Assistent verfügbar ist. Default ist true")]
        public bool UseAbschlussDokumente { get; set; } = true;
        [Description("Gibt an, ob bei in Tools der AbgabefristAssistent verfügbar ist. Default ist true")]
        public bool UseAbgabeFrist { get; set; } = true;
        [Description("Gibt an, ob bei in Tools der FristenManager verfügbar ist. Default ist true")]
        public bool UseFristenManager { get; set; } = true;
        [Description("Gibt an, ob der Betreuungszeitraum bei Teilnehmern angezeigt wird. Default ist true")]
        public bool ShowBetreuungszeitraum { get; set; } = true;
        [Description("Gibt an, ob bei Validierung einer Anmeldung geprüft werden soll ob das Mindestalter von 16Jahren erfüllt wird. Default ist true")]
        public bool CheckMindestalterBeiAnmeldung { get; set; } = true;
        [Description("Gibt an, ob die Checkbox 'Wünscht Communityfunktion' angezeigt werden soll. Standard ist true")]
        public bool ShowCommunityFunktionCheckBox { get; set; } = true;
        [Description("Gibt an, ob der Status Passiv für Teilnehmer genutzt wird. Standard ist true")]
        public bool UsePassivStatus { get; set; } = true;
        [Description("Gibt an, ob der Status Abs. Ohne für Teilnehmer genutzt wird. Standard ist true")]
        public bool UseAbsOhneStatus { get; set; } = true;
        [Description("Gibt an, ob die TNisVBG Box beim Teilnehmer angezeigt wird. Standard ist true")]
        public bool ShowTNisVBGCheckBox { get; set; } = true;
        [Description("Gibt an, ob die TNisStudent Box beim Teilnehmer angezeigt wird. Standard ist true")]
        public bool ShowTNisStudentCheckBox { get; set; } = true;
        [Description("Gibt an, ob die Onlinecampus Einstellungen eines Teilnehmers angezeigt werden. Standard ist true")]
        public bool ShowOnlineCampusSettings { get; set; } = true;
        [Description("Gibt an, ob die Qualifikationentabelle eines Teilnehmers angezeigt werden. Standard ist true")]
        public bool ShowTeilnehmerQualifikationenGrid { get; set; } = true;
        [Description("Gibt an, ob die Qualifikationen eines Teilnehmers angezeigt werden. Standard ist true")]
        public bool ShowTeilnehmerQualifikationen { get; set; } = true;
        [Description("Gibt an, ob die Funktion Bescheinigung anfordern im Online-Campus erst nach dem ersten Studienmonat verfügbar ist. Standard ist true")]
        public bool TeilnahmeBescheinigungNachErstemMonat { get; set; } = true;
        public bool ShowAusgebuchteVeranstaltungenImOnlineCampus { get; set; } = true;
        public bool UseKursDokumente { get; set; } = true;
        public bool UseCommunityFunktionen { get; set; } = true;

        #endregion

        #region Default-Werte sind nicht boolen

        /// <summary>
        /// The settings in this region start at non-zero or non-empty values. They cover int,
        /// double, string and DateTime properties, each of which has a matching case in
        /// LoadSettings.
        /// </summary>
        [Description("Gibt die Anzahl an Tagen für Download von Studienmaterial vor dem regulären Versanddatum an")]
        public int AnzahlTageDownloadVorVersandDatum { get; set; } = 2;
        [Description("Gibt die Anzahl der Stunden bis zur automatischen Stornierung auf der Warteliste an")]
        public int AnzahlStundenFristWarteliste { get; set; } = 24;
        [Description("Gibt die Standardkosten des Betreuungszeitraums an")]
        public int BetreuungszeitraumStandardKosten { get; set; } = 300;
        [Description("Gibt die Standarddauer des Betreuungszeitraums in Monaten an")]
        public int BetreuungszeitraumStandardDauerMonate { get; set; } = 6;
        public int AnzahlMonateVorBetreuungszeitraumHinweis { get; set; } = 2;
        public int AnzahlMonateNachOTEndeBuchbar { get; set; } = 3; // e.g. 2 Monate 
        [Description("Gibt das Durchschnittsgewicht einer Lehreinheit an")]
        public int DurchschnittsGewichtLehreinheit { get; set; } = 300;
        [Description("Gibt an wie viele Tage vergehen müssen bis abgebucht werden darf")]
        public int SepaFristTage { get; set; } = 3; // wie viele Tage müssen vergehen, eher das gezogen werden darf

        public int AnzahlTagePruefungsfristBenachrichtigung { get; set; } = 7;
        public int AnzahlMonateBildungspartnerBenachrichtigungAzubiAktivitaeten { get; set; } = 1;
        public int AnzahlMonateFristLernzielKontrollnachVertragsEnde { get; set; } = 12;
        // wie viele Tage darf der Teilnehmer auf die Erhebung eines MahnNachgebühr kulanzhalber warten
        public int AnzahlTageEintragungsKulanz { get; set; } = 5;
        /// <summary>
        /// This begin hour and the end hour below are loaded from separate rows. Nothing in this
        /// class keeps the begin value below the end value.
        /// </summary>
        [Description("Bestimmt zu welcher Uhrzeit die Zeittabelle im Seminardetail anfängt. Default ist 7")]
        public int SeminarWorkshopTimetableBeginn { get; set; } = 7;
        [Description("Bestimmt zu welcher Uhrzeit die Zeittabelle im Seminardetail endet. Default ist 18")]
        public int SeminarWorkshopTimetableEnd { get; set; } = 18;
        public int AnzahlMonateAbsOhne { get; set; } = 3 * 4 + 1; // e.g. 13 Monate
        public int AnzahlMonatePruefungsAnmeldungNachVertragsende { get; set; } = 9;
        public int AnzahlWochenPassiv { get; set; } = 3; // e.g. 3 Wochen
        public int AnzahlMonatePapierkorb { get; set; } = 6; // Zeitraum in dem der TN im Staus "Papierkorb" bleibt, bis der "Abs. ohne"-Status vergeben wird
        public int AnzahlWochenWiderrufe { get; set; } = 3;

        // ZahlungsZiel in Tagen für Mahnwesen, also wie viele TAge dürfen vergehen bis der TN üners Zahlungsziel ist.
        public int TageVerzugZE { get; set; } = 30;
        public int TageVerzugM1 { get; set; } = 14;
        public int TageVerzugLM { get; set; } = 14;
        public int TageVerzugRA { get; set; } = 14;
        public int TageZahlungsFristMahnwesen { get; set; } = 14; // diese Anzahl an Tage gibt den zeitlichen unterschied zwischen RL und Mahnung vor. Per default: 14 Tage

        public int TokenSurveyId { get; set; } = 3;
        public int FristEinsendearbeitWochen { get; set; } = 6;
        public int FristFallstudieWochen { get; set; } = 6;
        /// <summary>
        /// These fees are double rather than decimal, so they take the System.Double branch on
        /// load. They are written through double.ToString, so 75 is stored as "75" and 6.0 as "6".
        /// </summary>
        public double GebuehrWiederholungslizenz { get; set; } = 75;
        public double MahnGebuehrM { get; set; } = 6.0;
        public double MahnGebuehrLM { get; set; } = 6.0;
        public double GebuehrRuecklastschrift { get; set; } = 3.0;
        [Description("Gibt an, wieviel Tage minimal vorher man sich zu einem Online-Seminar anmelden kann. Default ist 0 Tage")]
        public int MinFristTageAnmeldungOnlineSeminar { get; set; } = 8;
        [Description("Gibt an, wieviel Tage minimal vorher man sich zu einem Online-Seminar abmelden kann. Default ist 0 Tage")]
        public int MinFristTageAbmeldungOnlineSeminar { get; set; } = 8;
        /// <summary>
        /// Each minimum and maximum period here is a separate int with its own row. The class does
        /// not check any ordering between a Min value and its Max value.
        /// </summary>
        [Description("Gibt an, wieviel Tage minimal vorher man sich zu einer Veranstaltung anmelden kann. Default ist 8 Tage")]
        public int MinFristTageAnmeldungSeminar { get; set; } = 8;
        [Description("Gibt an, wieviel Tage minimal vorher man sich zu einer Veranstaltung abmelden kann. Default ist 8 Tage")]
        public int MinFristTageAbmeldungSeminar { get; set; } = 8;
        [Description("Gibt an, wieviel Monate minimal vorher man sich zu einer Veranstaltung anmelden kann. Default ist 3 Monate")]
        public int MaxFristMonateAnmeldungSeminar { get; set; } = 3;
        [Description("Gibt an, wieviel Monate minimal vorher man sich zu einer buchbaren Veranstaltung anmelden kann, wenn der Studiengang die Eigenschaft Seminar-Befristung hat. Default ist 12 Monate")]
        public int MaxFristMonateAnmeldungBefristetesSeminar { get; set; } = 12;
        [Description("Gibt an, wieviel Tage minimal vorher man sich zu einer Klausur anmelden kann. Default ist 5")]
        public int MinFristAnmeldungKlausur { get; set; } = 21;
        [Description("Gibt an, wieviel Wochen vorher man sich zu einer Klausur anmelden kann. Default ist 24")]
        public int MaxFristAnmeldungKlausur { get; set; } = 24;
        public int MinFristTageAbmeldungKlausur { get; set; } = 5;
        [Description("Gibt an, wieviel Tage vorher man sich von einer Pruefung abmelden kann. Default ist 14")]
        public int MinFristAbmeldungPruefung { get; set; } = 14;
        [Description("Gibt an, wieviel Tage minimal vorher man sich zu einer Pruefung anmelden kann. Default ist 21")]
        public int MinFristAnmeldungPruefung { get; set; } = 21;
        [Description("Gibt an, wieviel Wochen vorher man sich zu einer Pruefung anmelden kann. Default ist 24")]
        public int MaxFristAnmeldungPruefung { get; set; } = 24;
        public int AnzahlOnlineCampus { get; set; } = 1;
        /// <summary>
        /// The three doubles start at 15.0, 20.0 and 25.0. Each is persisted independently as "15",
        /// "20" and "25".
        /// </summary>
        public double KundenRabatt1 { get; set; } = 15.0;
        public double KundenRabatt2 { get; set; } = 20.0;
        public double KundenRabatt3 { get; set; } = 25.0;
        public int AnzahlTageVorWebinarErinnerung { get; set; } = 1;
        public int AnzahlTageVorSeminarErinnerung { get; set; } = 3;
        public int AnzahlTageVorPruefungErinnerung { get; set; } = 3;
        public int AnzahlMonateUmfrageService { get; set; } = 6;
        public int AnzahlMonateUmfrageStudienbriefUndMediathek { get; set; } = 3;
        public int AnzahlMonateUmfrageErfahrung { get; set; } = 6;
        public int AnzahlMailsUmfrageStudienbriefUndMediathek { get; set; } = 100;
        public int AnzahlMailsUmfrageService { get; set; } = 100;
        public int AnzahlMailsUmfrageErfahrung { get; set; } = 100;
        public int AnzahlTageVorSeminarEinladung { get; set; } = 14; // 14 Tage sind Standard
        public int AnzahlTageVorWebinarEinladung { get; set; } = 10;
        public int ModulevaluationFrageTypNumberLimit { get; set; } = 10000; // This should be more than the questions in different evaluations
        /// <summary>
        /// The string settings below mostly start as empty text. That empty text is saved as an
        /// empty SettingValue and restored as an empty string by LoadSettings.
        /// </summary>
        [Description("Gibt die Seite der Widerrufsbedingungen im OC an")]
        public string WiderrufUrl { get; set; } = "";
        [Description("Gibt die Seite der AGB im OC an")]
        public string AGBUrl { get; set; } = "";
        [Description("Gibt die Seite des OnlineEditors im OC an")]
        public string OnlineEditorBaseUrl { get; set; } = "";
        [Description("Gibt die Seite des OnlineEditors für Pruefster im OC an")]
        public string OnlineEditorPruefsterUrl { get; set; } = "";
        [Description("Gibt die Seite des OnlineEditors für die Revision an")]
        public string OnlineEditorRevisionUrl { get; set; } = "";
        [Description("Gibt die Seite des Html-Editors an")]
        public string HtmlEditorBaseUrl { get; set; } = "";
        [Description("Gibt die Versandadresse der DOI Mail an")]
        public string DOIMailAdresse { get; set; } = "";
        [Description("Gibt die Basis Url für Double OptIns an.")]
        public string BaseUrlDoubleOptIn { get; set; } = "";
        [Description("Gibt die Basis Url für Double OptIns mit Newsletter an.")]
        public string BaseUrlDoubleOptInNl { get; set; } = "";
        [Description("Pfad zum EMailTemplate, welches einen abweichenden Footer hat")]
        public string EmailTemplateGemischterFooter { get; set; } = "";
        [Description("Gibt BaseUrl der Web Api zurück")]
        public string A1WebApiBaseUrl { get; set; } = "";
        [Description("Gibt den PushCustomerKey zurück")]
        public string PushCustomerKey { get; set; } = "";
        [Description("Gibt den LernblitzCustomerKey zurück")]
        public string LernblitzCustomerKey { get; set; } = "";
        [Description("Gibt die LernblitzbaseUrl zurück")]
        public string LernblitzBaseUrl { get; set; } = "";
        [Description("Gibt die Kundennummer des DHL Intrashipkontos zurück")]
        public string DhlIntrashipKundennummer { get; set; } = "";
        [Description("Gibt die Kundennummer des DHL Intrashipkontos zurück")]
        public string DhlIntrashipKundennummer2 { get; set; } = "";
        public string InteressetenStudIds { get; set; } = "";
        [Description("Gibt die URL des Online-Campus an")]
        public string OnlineCampusUrl { get; set; } = "";
        /// <summary>
        /// In this regular literal, each doubled backslash is one backslash, so the default value
        /// is the path \\Server\UserImages.
        /// </summary>
        [Description("Gibt den Pfad zu den Teilnehmer Bildern an")]
        public string PfadTeilnehmerBilder { get; set; } = "\\\\Server\\UserImages";
        [Description("Gibt an, welchen Status ( ID ) der Teilnehmer nach der Anlage annimmt")]
        public string TeilnehmerStatusAfterCreation { get; set; } = "n";
        public string ProxyHost { get; set; } = "";
        /// <summary>
        /// The port is held as text, so LoadSettings takes the System.String branch and applies no
        /// numeric check.
        /// </summary>
        public string ProxyPort { get; set; } = "8080";
        public string DozentenPicURL { get; set; } = "";
        public string AusbilderBezeichnung { get; set; } = "Ausbilder";
        public string PfadLeitfaden { get; set; } = "Leitfaden\\";
        public string PfadPrüfungsordnung { get; set; } = "Pruefungsordnung\\";
        public string CRMDynamicsFirmenName { get; set; } = "";
        public string DefaultEtikettenName { get; set; } = "AveryL4737";
        public string SepaPraeFix { get; set; } = "SEPA";
        public string LetzterPruefungsterminKopieMailAdresse { get; set; } = "pruefungskopie@mail.example";
        public string NoReplyMailAdresse { get; set; } = "";
        /// <summary>
        /// The only DateTime setting. DateTime.ToString in SaveSettings writes whole seconds only,
        /// so any milliseconds set here are lost after a save and load.
        /// </summary>
        public DateTime CRMDynamicsSynchronisationUhrzeit { get; set; } = new DateTime(1970, 1, 1, 1, 0, 0);

        #endregion

    }
}
