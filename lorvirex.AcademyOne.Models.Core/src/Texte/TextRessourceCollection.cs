/*
 * Keeps a table of named portal texts in step with a default list built into the code, then serves
 * those texts by name from memory. Construction does this in a fixed order. CheckKeys reads every
 * stored row, aligns comments and types with the defaults, and queues new rows for missing keys,
 * plus "#2" copies when two online campuses are set. It saves those rows. Then GetTextRessourcens
 * loads the filtered list, sorted by name, into a field. GetTextRessource and the TextRessourcen
 * property read that field without going back to the database, except when the property finds the
 * list empty. Serialization carries only that list.
 */
namespace lorvirex.AcademyOne.Models.Core.Texte
{
    using lorvirex.AcademyOne.Models.Core.Repositories;
    using lorvirex.AcademyOne.Models.Core.Verwaltung;
    using Microsoft.EntityFrameworkCore;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Runtime.Serialization;

    /// <summary>
    /// Holds the portal's configurable texts, loaded once at construction. Before loading, the
    /// table is brought in line with the built-in default list. Only the loaded list is serialized.
    /// </summary>
    [Serializable]
    public class TextRessourceCollection : ISerializable
    {
        /// <summary>
        /// Used for every query and for the inserts in CheckKeys. It stays null on an instance
        /// built by the deserialization constructor.
        /// </summary>
        private readonly A1VerwaltungContext verwaltungContext;
        /// <summary>
        /// Read only in CheckKeys, for Settings.AnzahlOnlineCampus. That value decides whether "#2"
        /// rows are created.
        /// </summary>
        private readonly VerwaltungRepository verwaltungRepository;
        /// <summary>
        /// The in-memory texts that lookups use. It is set once by a constructor and replaced only
        /// when the TextRessourcen getter reloads after finding it empty.
        /// </summary>
        private List<TextRessourcen> textRessourcen;

        /// <summary>
        /// Both the context and the repository must be usable when this runs, because CheckKeys
        /// reads the table and the settings at once. Every construction ends in a SaveChanges call,
        /// so creating an instance can insert rows. It does so whenever default keys are missing,
        /// and with two campuses also whenever a campus-1 row has no "#2" copy. A caller that only
        /// wants to read texts still pays for the full table scan in CheckKeys plus the filtered
        /// load.
        /// </summary>
        public TextRessourceCollection(A1VerwaltungContext contextVerwaltung, VerwaltungRepository repository, Expression<Func<TextRessourcen, bool>> wherePredicate, List<Expression<Func<TextRessourcen, object>>> includes)
        {
            // Both fields are assigned before CheckKeys is called. That method reaches the
            // database and the settings only through them, so reversing the order would use null
            // fields.
            this.verwaltungContext = contextVerwaltung;
            // Only the Settings object is read from the repository, and only inside CheckKeys.
            this.verwaltungRepository = repository;
            // This must run before the load below. Rows that CheckKeys adds and saves are then
            // part of the list this instance returns.
            CheckKeys();
            // A null predicate loads only rows with non-empty Text. A null includes list loads no
            // related data.
            textRessourcen = GetTextRessourcens(wherePredicate, includes);
        }

        /// <summary>
        /// Loads with the default filter, so rows whose Text is empty are left out.
        /// </summary>
        public TextRessourceCollection(A1VerwaltungContext context, VerwaltungRepository repository) : this(context, repository, null, null)
        {
        }

        /// <summary>
        /// Deserialization restores only the list. The context and repository stay null, so nothing
        /// here can query the database again.
        /// </summary>
        public TextRessourceCollection(SerializationInfo info, StreamingContext context)
        {
            // The key must match the one written in GetObjectData. The as-cast gives null instead
            // of throwing when the stored value is not a List of TextRessourcen.
            textRessourcen = info.GetValue("TextRessourcen", typeof(List<TextRessourcen>)) as List<TextRessourcen>;
        }

        /// <summary>
        /// Builds one query from the filter and the includes, runs it once, and returns a new list.
        /// It is called from the main constructor and from the TextRessourcen getter, and that call
        /// always passes null for both arguments.
        /// </summary>
        private List<TextRessourcen> GetTextRessourcens(Expression<Func<TextRessourcen, bool>> wherePredicate, List<Expression<Func<TextRessourcen, object>>> includes)
        {
            // With no predicate, rows with an empty Text are excluded. GetTextRessource then
            // returns null for such keys, just as for keys that do not exist.
            Expression<Func<TextRessourcen, bool>> query = wherePredicate ?? (k => !(k.Text == System.String.Empty));
            // The predicate is an expression, so it becomes part of the database query rather than
            // filtering in memory. Nothing is sent to the database at this point.
            var txRessourcenQuery = verwaltungContext.TextRessourcens.Where(query);
            // A null includes list skips eager loading entirely. An empty list runs the ForEach
            // with no effect, so the two behave the same.
            if (includes != null)
            {
                // Each include is chained onto the query before it runs, so all of them apply to
                // the single query below.
                includes.ForEach(t=>
                {
                    // The variable is reassigned each time, so the result of each Include builds
                    // on the previous one. Example: two includes give a query that filters, then
                    // includes the first navigation, then the second, all sent as one statement at
                    // ToList below.
                    txRessourcenQuery = txRessourcenQuery.Include(t);
                });
            }
            // Sorting by Name gives callers a stable order. The query runs here and the result is
            // a detached snapshot.
            return txRessourcenQuery.OrderBy(t => t.Name).ToList();
        }

        /// <summary>
        /// Writes only the loaded list, under the same key the deserialization constructor reads.
        /// The context and repository are not written, so a restored instance can answer lookups
        /// from the list but has no database behind it.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The declared type is passed along with the value, so the stored entry matches the
            // type the deserialization constructor asks for.
            info.AddValue("TextRessourcen", textRessourcen, typeof(List<TextRessourcen>));
        }

        /// <summary>
        /// The getter can run a database query, so reading this property is not always a plain
        /// field access.
        /// </summary>
        [DataMember]
        public List<TextRessourcen> TextRessourcen
        {
            // Only the empty case triggers a reload. A non-empty list is returned as is, even if
            // it was loaded with a narrow custom filter.
            get
            {
                // An empty list triggers one reload with the default filter. This also happens
                // when a custom predicate matched no rows, which widens the result to all
                // non-empty texts.
                if (!textRessourcen.Any())
                {
                    // The reload uses the default filter and no includes. Related data that a
                    // custom includes list had loaded is therefore absent from the reloaded rows.
                    // If the table holds no row with non-empty Text, the reload returns empty
                    // again and the next read queries once more.
                    textRessourcen = GetTextRessourcens(null, null);
                }
                // The field itself is returned, not a copy. A caller that adds or removes items
                // changes what GetTextRessource finds afterwards.
                return textRessourcen;
            }
        }

        /// <summary>
        /// Syncs the table with the default list. Existing rows get their comment and type aligned
        /// to the defaults, and missing keys are inserted with the default texts. When there are
        /// two online campuses, a copy suffixed "#2" is also kept for each key. Existing Text
        /// values are never overwritten.
        /// </summary>
        public void CheckKeys()
        {
            // Names in this list must be unique, because later lookups use Single and
            // SingleOrDefault on Name. The type values used here are 1, 2 and 3. A new entry is
            // inserted with the Text given here, which may be empty.
            List<TextRessourcen> textRessourcenTemplateList = new List<TextRessourcen>
            {
                new TextRessourcen {Kommentar = "Text bei Login mit Status AbsOhne", Name = "AbsOhne", RessourceTyp =1, Text = "AbsOhne"},
                new TextRessourcen {Kommentar = "Text bei Login mit Status Absolvent", Name = "Absolvent", RessourceTyp =1, Text = "Absolvent"},
                new TextRessourcen {Kommentar = "Einleitungstext Aktionen.aspx", Name = "Aktionen", RessourceTyp =1, Text = "Aktionen"},
                new TextRessourcen {Kommentar = "Browser Titel", Name = "AnwendungsTitel", RessourceTyp =1, Text ="AnwendungsTitel"},
                new TextRessourcen {Kommentar = "Beschreibungstext des Arbeitsforums", Name = "Arbeitsforum_Beschreibung", RessourceTyp =1, Text = "Arbeitsforum_Beschreibung"},
                new TextRessourcen {Kommentar = "Titel des Arbeitsforums", Name = "Arbeitsforum_Titel", RessourceTyp =1, Text = "Arbeitsforum_Titel"},
                new TextRessourcen {Kommentar = "Einleitungstext Ausbildungsnachweise", Name = "AusbildungsnachweiseBildungspartner", RessourceTyp =1, Text = "Einleitungstext Ausbildungsnachweise Bildunmgspartner"},
                new TextRessourcen {Kommentar = "Einleitungstext Praxisberichte", Name = "PraxisberichteBildungspartner", RessourceTyp =1, Text = "Einleitungstext Praxisbericht Bildungspartner"},
                new TextRessourcen {Kommentar = "Einleitungstext für Dokumente im Bereich Bildungspartner", Name = "DokumenteBildungspartner", RessourceTyp =1, Text = "Einleitungstext Dokumente Bildungspartner"},
                new TextRessourcen {Kommentar = "Einleitungstext Arbeitsmaterialien", Name = "Arbeitsmaterialien", RessourceTyp =1, Text = "Arbeitsmaterialien"},
                new TextRessourcen {Kommentar = "BereichsIds der anzuzeigenden Kursbereiche aus A1Interessent", Name = "ArrayBereiche", RessourceTyp =1, Text = "ArrayBereiche"},
                new TextRessourcen {Kommentar = "Hinweistext Ausbildungsnachweise", Name ="Ausbildungsnachweise", RessourceTyp =1, Text = "Ausbildungsnachweise"},
                new TextRessourcen {Kommentar = "Hinweistext bei Buchung der Betreuungszeit", Name ="BetreuungszeitHinweisVP", RessourceTyp =1, Text = "Da Sie nicht Vertragspartner für Ihren Studiengang sind, können Sie online keine Betreuungszeit verlängern.Bitte wenden Sie sich für die Buchung an einen Studienberater."},
                new TextRessourcen {Kommentar = "Default.aspx", Name ="Beratungshotline", RessourceTyp =1, Text = "Beratungshotline"},
                new TextRessourcen {Kommentar = "Einleitungstext Bescheinigungen", Name = "Bescheinigung", RessourceTyp =1, Text = "Bescheinigung"},
                new TextRessourcen {Kommentar = "Absendeadresse Bescheinigung", Name = "Bescheinigung_MailFrom", RessourceTyp =1, Text = "Bescheinigung_MailFrom"},
                new TextRessourcen {Kommentar = "Empfängeradresse Bescheinigung", Name = "Bescheinigung_MailTo", RessourceTyp =1, Text = "Bescheinigung_MailTo"},
                new TextRessourcen {Kommentar = "", Name = "Copyright", RessourceTyp =1, Text = "Copyright"},
                new TextRessourcen {Kommentar = "CC-Adresse für Fehler im Bereich Dokumente/Arbeitsmaterialien", Name = "Dokumente_MailCC", RessourceTyp =1, Text = "Dokumente_MailCC"},
                new TextRessourcen {Kommentar = "TO-Adresse für Fehler im Bereich Dokumente/Arbeitsmaterialien", Name = "Dokumente_MailTo", RessourceTyp =1, Text = "Dokumente_MailTo"},
                new TextRessourcen {Kommentar = "FROM-Adresse für Fehler im Bereich Dokumente/Arbeitsmaterialien", Name = "DokumenteError_MailFrom", RessourceTyp =1, Text = "DokumenteError_MailFrom"},
                new TextRessourcen {Kommentar = "text bei fehlernder Ressource im Bereich Dokumente/Arbeitsmaterialien", Name = "DokumenteErrorText", RessourceTyp =1, Text = "DokumenteErrorText"},
                new TextRessourcen {Kommentar = "text bei fehlernder Ressource im Bereich Webtests", Name = "WebtestsErrorText", RessourceTyp =1, Text = "WebtestsErrorText"},
                new TextRessourcen {Kommentar = "", Name = "DozentenImagesURL", RessourceTyp =1, Text = "DozentenImagesURL"},
                new TextRessourcen {Kommentar = "Gibt an, ob der in A1Verwaltung angegebene Pfad zur Druckvorstufe verwendet werden soll. (true/false)", Name = "DruckvorstufepfadVerwenden", RessourceTyp =1, Text = ""},
                new TextRessourcen {Kommentar = "Einleitungstext", Name = "Einsendearbeiten", RessourceTyp =1, Text = ""},
                new TextRessourcen {Kommentar = "Hausarbeiten", Name = "Hausarbeiten", RessourceTyp =1, Text = ""},
                new TextRessourcen {Kommentar = "Text für Prüfungsleistungen vom Typ Abschlussarbeiten, Lehrproben und Unterrichtsentwürfen", Name = "Abschlussarbeiten", RessourceTyp =1, Text = ""},
                new TextRessourcen {Kommentar = "Text für Prüfungsleistungen vom Typ Präsentationen", Name = "Praesentationen", RessourceTyp =1, Text = ""},
                new TextRessourcen {Kommentar = "Einleitungstext", Name = "Fallstudien", RessourceTyp =1, Text = "Fallstudien"},
                new TextRessourcen {Kommentar = "Einleitungstext", Name = "Projektarbeiten", RessourceTyp =1, Text = ""},
                new TextRessourcen {Kommentar = "Text des moderierten Forums", Name = "Forum_ModeratorText", RessourceTyp =1, Text = "Forum_ModeratorText"},
                new TextRessourcen {Kommentar = "Titel des moderierten Forums", Name = "Forum_ModeratorTitel", RessourceTyp =1, Text = "Forum_ModeratorTitel"},
                new TextRessourcen {Kommentar = "Text bei Login mit Status gekündigt", Name = "Gekündigt", RessourceTyp =1, Text = "Gekündigt"},
                new TextRessourcen {Kommentar = "Text bei Login mit Status gesperrt", Name = "Gesperrt", RessourceTyp =1, Text = "Gesperrt"},
                new TextRessourcen {Kommentar = "Text für den Hinweis auf die Finanzamtsbescheinigung (Anzeige Nov-Jan)", Name = "HinweisFinanzamt", RessourceTyp =1, Text = ""},
                new TextRessourcen {Kommentar = "Einleitungstext", Name = "Kursteilnehmer", RessourceTyp =1, Text = ""},
                new TextRessourcen {Kommentar = "PoLeitfaden.ascx", Name ="Leitfaden", RessourceTyp =1, Text = "Leitfaden"},
                new TextRessourcen {Kommentar = "Einleitungstext \"Nachrichten\".", Name = "NachrichtenText", RessourceTyp =1, Text = ""},
                new TextRessourcen {Kommentar = "Text bei fehlendem Studienmaterial", Name = "MaterialErrorText", RessourceTyp =1, Text = "MaterialErrorText"},
                new TextRessourcen {Kommentar = "Text bei Modulbuchung", Name = "ModulBuchungText", RessourceTyp =1, Text = "ModulBuchungText"},
                new TextRessourcen {Kommentar = "", Name = "Organisationsunterlagen", RessourceTyp =1, Text = "Organisationsunterlagen"},
                new TextRessourcen {Kommentar = "Einleitungstext", Name = "PasswortAendern", RessourceTyp =1, Text = ""},
                new TextRessourcen {Kommentar = "Einleitungstext", Name = "Pruefung", RessourceTyp =1, Text = ""},
                new TextRessourcen {Kommentar = "Text bei Nichtzulassung", Name = "PruefungNichtZugelassenText", RessourceTyp =1, Text = ""},
                new TextRessourcen {Kommentar = "Text bei bereits vorhandener Anmeldung zur Prüfung", Name = "PruefungSchonAngemeldet", RessourceTyp =1, Text = ""},
                new TextRessourcen {Kommentar = "TO-Adresse", Name = "Prüfung_MailTo", RessourceTyp =1, Text = "Prüfung_MailTo"},
                new TextRessourcen {Kommentar = "PoLeitfaden.ascx", Name = "Prüfungsordnung", RessourceTyp =1, Text = "Prüfungsordnung"},
                new TextRessourcen {Kommentar = "Text bei abgelaufener Anmeldefrist zu einer Veranstaltung. Platzhalter <Tage>, <TageAbmeldung> wird unterstützt und liest die globale Eigenschaft AnmeldeFristTage ein", Name = "SeminarAnmeldeFrist", RessourceTyp =1, Text = ""},
                new TextRessourcen {Kommentar = "Text bei abgelaufener Abmeldefrist zu einer Veranstaltung. Platzhalter <Tage>, <TageAbmeldung> wird unterstützt und liest die globale Eigenschaft AbmeldeFristTage ein", Name = "SeminarAbmeldeFrist", RessourceTyp =1, Text = ""},
                new TextRessourcen {Kommentar = "Hilfetext im Buchungsfenster einer Veranstaltung. Platzhalter <Tage>, <TageAbmeldung>", Name = "BuchungsText", RessourceTyp =1, Text = ""},
                new TextRessourcen {Kommentar = "Hilfetext für eine referenzierte Veranstaltung im Buchungsfenster einer Veranstaltung. Platzhalter <Tage>, <TageAbmeldung>", Name = "BuchungsTextReferenziert", RessourceTyp =1, Text = ""},
                new TextRessourcen {Kommentar = "Einleitungstext für eine referenzierte Veranstaltung im Buchungsfenster einer Veranstaltung deren Buchungsfrist abgelaufen ist. Platzhalter <Datum>", Name = "BuchungsTextReferenziertAbgelaufen", RessourceTyp = 1, Text = "Eine Anmeldung zu der Prüfung war nur bis zum <Datum> möglich."},
                new TextRessourcen {Kommentar = "Einleitungstext oberhalb der Liste", Name ="Seminare1", RessourceTyp =1, Text = "Seminare1"},
                new TextRessourcen {Kommentar = "Einleitungstext unterhalb der Liste", Name ="Seminare2", RessourceTyp =1, Text = "Seminare2"},
                new TextRessourcen {Kommentar = "Anzahl der Tage vor Beginn eines Seminars an dem das Skript zum Download verfügbar ist. Dies gilt nur, wenn \"Ausgabe vor Seminar\" in A1Seminar für dieses Skript festgelegt ist.", Name = "SeminarSkripte_TageDownload", RessourceTyp =1, Text = "SeminarSkripte_TageDownload"},
                new TextRessourcen {Kommentar = "Einleitungstext \"Skripte\".", Name = "SkripteText", RessourceTyp =1, Text = ""},
                new TextRessourcen {Kommentar = "CC-Adresse bei fehlendem Studienmaterial", Name = "studienmaterial_MailCC", RessourceTyp =1, Text = "studienmaterial_MailCC"},
                new TextRessourcen {Kommentar = "TO-Adresse bei fehlendem Studienmaterial", Name = "studienmaterial_MailTo", RessourceTyp =1, Text = ""},
                new TextRessourcen {Kommentar = "FROM-Adresse bei fehlendem Studienmaterial", Name = "StudienmaterialError_MailFrom", RessourceTyp =1, Text = ""},
                new TextRessourcen {Kommentar = "Gibt an für wieviel Monate nach Versanddatum das Studiematerial verfügbar sein soll. (-1 gleich unendlich)", Name = "StudienmaterialMonateVerfügbar", RessourceTyp =1, Text = ""},
                new TextRessourcen {Kommentar = "Einleitungstext", Name = "StudienmaterialText", RessourceTyp =1, Text = "StudienmaterialText"},
                new TextRessourcen {Kommentar = "Einleitungstext", Name = "Studienverlauf", RessourceTyp =1, Text = "Studienverlauf"},
                new TextRessourcen {Kommentar = "Einleitungstext", Name = "StudienverlaufText", RessourceTyp =1, Text = "StudienverlaufText"},
                new TextRessourcen {Kommentar = "Einleitungstext", Name = "Support", RessourceTyp =1, Text = ""},
                new TextRessourcen {Kommentar = "Anzahl an Tagen der Verfügbarkeit des Downloads vor dem Versanddatum von Studienmaterial", Name = "TageDownload", RessourceTyp =1, Text = "2"},
                new TextRessourcen {Kommentar = "Beschreibungstext des Teilnehmer Forums", Name = "TeilnehmerForum_Beschreibung", RessourceTyp =1, Text = "TeilnehmerForum_Beschreibung"},
                new TextRessourcen {Kommentar = "Titel des Teilnehmer Forums", Name = "TeilnehmerForum_Titel", RessourceTyp =1, Text = "TeilnehmerForum_Titel"},
                new TextRessourcen {Kommentar = "Einleitungstext", Name = "Versandadressen", RessourceTyp =1, Text = ""},
                new TextRessourcen {Kommentar = "Einleitungstext", Name = "WebinareText", RessourceTyp =1, Text = ""},
                new TextRessourcen {Kommentar = "Einleitungstext", Name = "Webtests", RessourceTyp =1, Text = ""},
                new TextRessourcen {Kommentar = "infos.aspx", Name = "WerbeArtText", RessourceTyp =1, Text = "WerbeArtText"},
                new TextRessourcen {Kommentar = "Text bei Login mit dem Status \"widerruf\"", Name = "Widerruf", RessourceTyp =1, Text = "Widerruf"},
                new TextRessourcen {Kommentar = "Wilkommenstext1 nach Login", Name = "Wilkommenstext1", RessourceTyp =1, Text = "Wilkommenstext1"},
                new TextRessourcen {Kommentar = "Wilkommenstext2 nach Login", Name = "Wilkommenstext2", RessourceTyp =1, Text = ""},
                new TextRessourcen {Kommentar = "Einleitungstext", Name = "Zahlungen", RessourceTyp =1, Text = "Zahlungen"},
                new TextRessourcen {Kommentar = "Einleitungstext Platzhalter: <Tage> Anmeldefrist <TageAbmeldung> Abmeldefrist", Name = "Modulseminare", RessourceTyp =1, Text = "Hier können Sie sich für buchbare Seminare Ihres Studienganges anmelden."},
                new TextRessourcen {Kommentar = "Einleitungstext", Name = "Modulwebinare", RessourceTyp =1, Text = "Hier können Sie sich für buchbare Webinare Ihres Studienganges anmelden."},
                new TextRessourcen {Kommentar = "Einleitungstext", Name = "Teilnehmermodule", RessourceTyp =1, Text = "Hier finden Sie eine Übersicht der Module."},
                new TextRessourcen {Kommentar = "Einleitungstext", Name = "Klausuren", RessourceTyp =1, Text = ""},
                new TextRessourcen {Kommentar = "Überschrift", Name = "HochschulstatistikSemesterueberschrift", RessourceTyp =1, Text = ""},
                new TextRessourcen {Kommentar = "Einleitungstext", Name = "Hochschulstatistik", RessourceTyp =1, Text = ""},
                new TextRessourcen {Kommentar = "Abschlusstext", Name = "HochschulstatistikAbschlussseite", RessourceTyp =1, Text = ""},
                new TextRessourcen {Kommentar = "AbschlussseiteText", Name = "HochschulstatistikAbschlussseiteText", RessourceTyp =1, Text = ""},
                new TextRessourcen {Kommentar = "Text Step 1", Name = "HochschulstatistikStep1", RessourceTyp =1, Text = ""},
                new TextRessourcen {Kommentar = "text Step 2", Name = "HochschulstatistikStep2", RessourceTyp =1, Text = ""},
                new TextRessourcen {Kommentar = "Text Step 3", Name = "HochschulstatistikStep3", RessourceTyp =1, Text = ""},
                new TextRessourcen {Kommentar = "Text Step 4", Name = "HochschulstatistikStep4", RessourceTyp =1, Text = ""},
                new TextRessourcen {Kommentar = "Text Step 5", Name = "HochschulstatistikStep5", RessourceTyp =1, Text = ""},
                new TextRessourcen {Kommentar = "Text Zweitstudium", Name ="HochschulstatistikStep1InformationZweitstudium", RessourceTyp =1, Text = "Sie haben als aktuelle Einschreibungsart \"Zweitstudium\" gewählt. \n\n Das bedeutet Sie haben bereits ein Studium in einem anderen Studiengang erfolgreich abgeschlossen!"},
                new TextRessourcen {Kommentar = "Einleitungstext", Name = "ReportLeistungsuebersicht", RessourceTyp =1, Text = ""},
                new TextRessourcen {Kommentar = "Einleitungstext", Name = "ReportImmatrikulation", RessourceTyp =1, Text = ""},
                new TextRessourcen {Kommentar = "Text Prüfungsanmeldung", Name = "PruefungsanmeldungText", RessourceTyp =1, Text = ""},
                new TextRessourcen {Kommentar = "Einleitungstext Forum", Name = "Forumtext", RessourceTyp =1, Text = ""},
                new TextRessourcen {Kommentar = "Einleitungstext Termine", Name = "Termine", RessourceTyp =1, Text = ""},
                new TextRessourcen {Kommentar = "Einleitungstext Leistungen", Name = "Leistungen", RessourceTyp =1, Text = ""},
                new TextRessourcen {Kommentar = "Einleitungstext Community", Name = "Community", RessourceTyp =1, Text = ""},
                new TextRessourcen {Kommentar = "Einleitungstext Startseite | Wird als interne Nachricht formatiert auf der Startseite ausgegeben.", Name = "Start", RessourceTyp =1, Text = ""},
                new TextRessourcen {Kommentar = "Einleitungstext Startseite | Wird als interne Nachricht formatiert auf der Startseite ausgegeben.", Name = "HinweisBetreuungszeit", RessourceTyp =1, Text = "Ihre Betreuungszeit läuft bald ab. In Ihrem <a href='/Profil/Betreungszeit'>Profil</a> können Sie die Zeit verlängern."},
                new TextRessourcen {Kommentar = "Einleitungstext Startseite für Alumni | Wird als interne Nachricht formatiert auf der Startseite ausgegeben.", Name = "HinweisBetreuungszeitAlumni", RessourceTyp =1, Text = "Ihre Betreuungszeit ist abgelaufen. In Ihrem <a href='/Profil/Betreeungszeit'>Profil</a> können Sie den Betreuungszeitraum erneut buchen."},
                new TextRessourcen {Kommentar = "Hinweis beim ersten Single-Login wenn TN mehrere aktive Verträge hat", Name = "HinweisSingleLogin", RessourceTyp =1, Text = ""},
                new TextRessourcen {Kommentar = "Hinweistext Alumni-Login.", Name = "HinweisAlumniLogin", RessourceTyp = 1, Text = "HinweisAlumniLogin"},
                new TextRessourcen {Kommentar = "Text bei keinem Termin für Veranstaltung.", Name = "HinweisKeinVeranstaltungstermin", RessourceTyp =1, Text = "Aktuell sind noch keine Termine verfügbar."},
                new TextRessourcen {Kommentar = "Text welcher beim SeminarBuchen-Button angezeigt werden soll", Name = "SeminarBuchenButtonText", RessourceTyp = 1, Text = "<i class=\"far fa-calendar-check\"></i>&nbsp;Buchen"},
                new TextRessourcen {Kommentar = "Titel vom Popup, welches beim BP-Login angeigt wird.", Name = "HinweistextBildungspartnerOCTitel", RessourceTyp = 1, Text = "Achtung Hinweis"},
                new TextRessourcen {Kommentar = "Text vom Popup, welches beim BP-Login angezeigt wird.", Name = "HinweistextBildungspartnerOCText", RessourceTyp = 1, Text = "Informieren Sie sich vorab."},
                new TextRessourcen {Kommentar = "Titel vom Popup, welches beim Login angeigt wird.", Name = "HinweistextOCTitel", RessourceTyp = 1, Text = "Achtung Hinweis"},
                new TextRessourcen {Kommentar = "Text vom Popup, welches beim Login angezeigt wird.", Name = "HinweistextOCText", RessourceTyp = 1, Text = "Informieren Sie sich vorab."},
                new TextRessourcen {Kommentar = "Text der bei Übergang des Status auf Absolvent in der Benachrichtung verwendet wird. Platzhalter: ##Anrede##, ##OrganisationTitel##, ##BereichTitel##, ##BereichKurzTitel##, ##Studiengang##", Name = "AutoMailAbsolvent", RessourceTyp = 2, Text = "AutoMailAbsolvent"},
                new TextRessourcen {Kommentar = " Platzhalter: ##Anrede##", Name = "AutoMailAbsolventBetreff", RessourceTyp = 2, Text = "AutoMailAbsolventBetreff"},
                new TextRessourcen {Kommentar = "Text der bei Übergang des Status auf Aktiv in der Benachrichtung verwendet wird. Platzhalter: ##Anrede##, ##OrganisationTitel##, ##BereichTitel##, ##BereichKurzTitel##, ##Studiengang##", Name = "AutoMailAktiv", RessourceTyp = 2, Text = "AutoMailAktiv"},
                new TextRessourcen {Kommentar = " Platzhalter: ##Anrede##", Name = "AutoMailAktivBetreff", RessourceTyp = 2, Text = "AutoMailAktivBetreff"},
                new TextRessourcen {Kommentar = "Text der bei Übergang des Status auf Passiv in der Benachrichtung verwendet wird. Platzhalter: ##Anrede##, ##OrganisationTitel##, ##BereichTitel##, ##BereichKurzTitel##, ##Studiengang##", Name = "AutoMailPassiv", RessourceTyp = 2, Text = "AutoMailPassiv"},
                new TextRessourcen {Kommentar = " Platzhalter: ##Datum##", Name = "AutoMailPassivBetreff", RessourceTyp = 2, Text = "AutoMailPassivBetreff"},
                new TextRessourcen {Kommentar = "Text der bei Übergang des Status auf Passiv in der Benachrichtung verwendet wird. Platzhalter: ##Anrede##, ##OrganisationTitel##, ##BereichTitel##, ##BereichKurzTitel##, ##Studiengang##", Name = "AutoMailVersandstop", RessourceTyp = 2, Text = "##Anrede##,\n\naufgrund der ausstehenden Gebühren wird Ihnen der Zugriff zur Lernwelt versagt.\n\nMit freundlichen Grüßen\nIhr Team vom ##OrganisationTitel##"},
                new TextRessourcen {Kommentar = " Platzhalter: ##Datum##", Name = "AutoMailVersandstopBetreff", RessourceTyp = 2, Text = "Versagter Zugriff zur Lernwelt"},
                new TextRessourcen {Kommentar = "Text der bei Übergang des Status auf \"Abs. Ohne\" in der Benachrichtung verwendet wird. Platzhalter: ##Anrede##, ##OrganisationTitel##, ##BereichTitel##, ##BereichKurzTitel##, ##Studiengang##", Name = "AutoMailAbsOhne", RessourceTyp = 2, Text = "AutoMailAbsOhne"},
                new TextRessourcen {Kommentar = " Platzhalter: ##Anrede##", Name = "AutoMailAbsOhneBetreff", RessourceTyp = 2, Text = "AutoMailAbsOhneBetreff"},
                new TextRessourcen {Kommentar = "Text der bei einem Wöchentlichen Bericht über die Aktivität der Azubis verwendet wird. Platzhalter: ##Anrede##, ##OrganisationTitel##, ##BereichTitel##, ##BereichKurzTitel##, ##Studiengang##", Name = "AutoMailAzubiAktivitaeten", RessourceTyp = 2, Text = "AutoMailAzubiAktivitaeten"},
                new TextRessourcen {Kommentar = " Platzhalter: ##Anrede##, ##OrganisationTitel##,##Datum##", Name = "AutoMailAzubiAktivitaetenBetreff", RessourceTyp = 2, Text = "AutoMailAzubiAktivitaetenBetreff"},
                new TextRessourcen {Kommentar = "Platzhalter: ##Anrede##, ##OrganisationTitel##, ##BereichTitel##, ##BereichKurzTitel##, ##Studiengang##", Name = "AutoMailLetzterPruefungsversuch", RessourceTyp = 2, Text = "##Anrede##,\n\nwir möchten Sie heute darauf hinweisen, dass Sie eine Modulprüfung zum zweiten Mal nicht bestanden haben. Somit ist Ihr nächster Prüfungsversuch der 3. und letzte Versuch. Bei dreimaligem Nicht-Bestehen einer Modulprüfung erfolgt die Zwangsexmatrikulation. Eine erneute Anmeldung zum gleichen oder einem gleichwertigen Studiengang ist dann nicht mehr möglich.\n\nAuch ein Nicht-Antreten zu einer angemeldeten Prüfung ohne ärztliches Attest wird als nicht bestanden gewertet.\n\nGerne steht Ihnen Ihr Dozent für eine intensive Beratung zur Prüfungsvorbereitung zur Verfügung. Bei Rückfragen wenden Sie sich bitte an das Studierendensekretariat.\n\nFür Ihren letzten Versuch wünschen wir Ihnen viel Erfolg!\n\nIhr Hochschul-Team"},
                new TextRessourcen {Kommentar = " Platzhalter: ##Anrede##", Name = "AutoMailLetzterPruefungsversuchBetreff", RessourceTyp = 2, Text = "Erinnerung: Letzter Prüfungsversuch"},
                new TextRessourcen {Kommentar = " Platzhalter: ##Anrede##, ##OrganisationTitel##", Name = "AutoMailWebinarErinnerung", RessourceTyp = 2, Text = "##Anrede##,\n\nbitte denken Sie an das morgige Webinar\n\nMit freundlichen Grüßen \nIhr Team vom ##OrganisationTitel##"},
                new TextRessourcen {Kommentar = "Platzhalter: ##Anrede##, ##OrganisationTitel##, ##BereichTitel##, ##BereichKurzTitel##, ##Studiengang##", Name = "AutoMailWebinarErinnerungBetreff", RessourceTyp = 2, Text = "Erinnerung: Webinar"},
                new TextRessourcen {Kommentar = " Platzhalter: ##Anrede##, ##OrganisationTitel##, ##BereichTitel##, ##BereichKurzTitel##, ##Studiengang##, ##SeminarOrt##, ##Datum###, ##SeminarPlz##", Name = "AutoMailSeminarErinnerung", RessourceTyp = 2, Text = "##Anrede##,\n\nbitte denken Sie an das Seminar am ##Datum##. Sollten Sie an dem Tag nicht erscheinen, so sagen Sie diesen Termin bitte ab.\nGute Reise\n\nMit freundlichen Grüßen \nIhr Team vom ##OrganisationTitel##"},
                new TextRessourcen {Kommentar = " Platzhalter: ##Anrede##, ##OrganisationTitel##, ##BereichTitel##, ##BereichKurzTitel##, ##Studiengang##", Name = "AutoMailSeminarErinnerungBetreff", RessourceTyp = 2, Text = "Erinnerung: Seminar"},
                new TextRessourcen {Kommentar = " Platzhalter: ##Anrede##, ##OrganisationTitel##, ##BereichTitel##, ##BereichKurzTitel##, ##Studiengang##", Name = "AutoMailPruefungErinnerung", RessourceTyp = 2, Text = "##Anrede##,\n\nbitte denken Sie an die Pruefung in 3 Tagen\nGute Reise\n\nMit freundlichen Grüßen \nIhr Team vom ##OrganisationTitel##"},
                new TextRessourcen {Kommentar = " Platzhalter: ##Anrede##, ##OrganisationTitel##, ##BereichTitel##, ##BereichKurzTitel##, ##Studiengang##", Name = "AutoMailPruefungErinnerungBetreff", RessourceTyp = 2, Text = "Erinnerung: Pruefung"},
                new TextRessourcen {Kommentar = " Platzhalter: ##Anrede##, ##OrganisationTitel##, ##BereichTitel##, ##BereichKurzTitel##, ##Studiengang##", Name = "AutoMailUmfrageService", RessourceTyp = 2, Text = "##Anrede##,\n\nbitte nehmen sie an der Umfrage teil.\n\nMit freundlichen Grüßen \nIhr Team vom ##OrganisationTitel##"},
                new TextRessourcen {Kommentar = " Platzhalter: ##Anrede##, ##OrganisationTitel##, ##BereichTitel##, ##BereichKurzTitel##, ##Studiengang##", Name = "AutoMailUmfrageServiceBetreff", RessourceTyp = 2, Text = "Umfrage: Service"},
                new TextRessourcen {Kommentar = " Platzhalter: ##Anrede##, ##OrganisationTitel##, ##BereichTitel##, ##BereichKurzTitel##, ##Studiengang##", Name = "AutoMailUmfrageStudienbriefUndMediathek", RessourceTyp = 2, Text = "##Anrede##,\n\nbitte nehmen sie an der Umfrage teil.\n\nMit freundlichen Grüßen \nIhr Team vom ##OrganisationTitel##"},
                new TextRessourcen {Kommentar = " Platzhalter: ##Anrede##, ##OrganisationTitel##, ##BereichTitel##, ##BereichKurzTitel##, ##Studiengang##", Name = "AutoMailUmfrageStudienbriefUndMediathekBetreff", RessourceTyp = 2, Text = "Umfrage: Studienbrief und Mediathek"},
                new TextRessourcen {Kommentar = " Platzhalter: ##Anrede##, ##OrganisationTitel##, ##BereichTitel##, ##BereichKurzTitel##, ##Studiengang##", Name = "AutoMailNoteEingetragen", RessourceTyp = 2, Text = "##Anrede##,\n\neinen neue Arbeit von Ihnen wurde bewertet. Schauen Sie sich Ihre Note online an.\n\nMit freundlichen Grüßen \nIhr Team vom ##OrganisationTitel##"},
                new TextRessourcen {Kommentar = "Text der bei Umfrage zur Erfahrung in der Benachrichtung verwendet wird. Platzhalter: ##Anrede##, ##OrganisationTitel##, ##BereichTitel##, ##BereichKurzTitel##, ##Studiengang##", Name = "AutoMailUmfrageErfahrung", RessourceTyp = 2, Text = "AutoMailUmfrageErfahrung"},
                new TextRessourcen {Kommentar = " Platzhalter: ##Anrede##", Name = "AutoMailUmfrageErfahrungBetreff", RessourceTyp = 2, Text = "AutoMailUmfrageErfahrungBetreff"},
                new TextRessourcen {Kommentar = "Text der bei erfolgreichem Uplaod in der Benachrichtung verwendet wird. Platzhalter: ##Anrede##, ##OrganisationTitel##", Name = "EinsendeArbeitUpload", RessourceTyp = 2, Text = "EinsendeArbeitUpload"},
                new TextRessourcen {Kommentar = " Platzhalter: ##Anrede##", Name = "EinsendeArbeitUploadBetreff", RessourceTyp = 2, Text = "EinsendeArbeitUploadBetreff"},
                new TextRessourcen {Kommentar = "Text der bei erfolgreichem Uplaod in der Benachrichtung verwendet wird. Platzhalter: ##Anrede##, ##OrganisationTitel##", Name = "HausarbeitUpload", RessourceTyp = 2, Text = "HausarbeitUpload"},
                new TextRessourcen {Kommentar = " Platzhalter: ##Anrede##", Name = "HausarbeitUploadBetreff", RessourceTyp = 2, Text = "HausarbeitUploadBetreff"},
                new TextRessourcen {Kommentar = "Text der bei erfolgreichem Uplaod in der Benachrichtung verwendet wird. Platzhalter: ##Anrede##, ##OrganisationTitel##", Name = "ProjektarbeitUpload", RessourceTyp = 2, Text = "ProjektarbeitUpload"},
                new TextRessourcen {Kommentar = " Platzhalter: ##Anrede##", Name = "ProjektarbeitUploadBetreff", RessourceTyp = 2, Text = "ProjektarbeitUploadBetreff"},
                new TextRessourcen {Kommentar = " Platzhalter: ##Anrede##", Name = "KorrekturMailBetreff", RessourceTyp = 2, Text = "KorrekturMailBetreff"},
                new TextRessourcen {Kommentar = "Text der bei Korrekturabschluß in der Benachrichtung verwendet wird. Platzhalter: ##Anrede##, ##OrganisationTitel##", Name = "KorrekturMailText", RessourceTyp = 2, Text = "KorrekturMailText"},
                new TextRessourcen {Kommentar = " Platzhalter: ##Anrede##", Name = "PasswortBetreff", RessourceTyp = 2, Text = "PasswortBetreff"},
                new TextRessourcen {Kommentar = "Text der bei Änderung des Passwortes in der Benachrichtung verwendet wird. Platzhalter: ##Anrede##, ##OrganisationTitel##", Name = "PasswortMailtext", RessourceTyp = 2, Text = "PasswortMailtext"},
                new TextRessourcen {Kommentar = "Prüfung.aspx Automail bei Anmeldung zur Prüfung", Name = "Pruefungsanmeldung", RessourceTyp = 2, Text = "Pruefungsanmeldung"},
                new TextRessourcen {Kommentar = "Prüfung.aspx", Name = "PruefungsanmeldungBetreff", RessourceTyp = 2, Text = "PruefungsanmeldungBetreff"},
                new TextRessourcen {Kommentar = " Platzhalter: ##Anrede##", Name = "SeminarAnmeldungBetreff", RessourceTyp = 2, Text = "SeminarAnmeldungBetreff"},
                new TextRessourcen {Kommentar = " Platzhalter: ##Anrede##", Name = "SeminarAnmeldungNurUnterlagenBetreff", RessourceTyp = 2, Text = "SeminarAnmeldungNurUnterlagenBetreff"},
                new TextRessourcen {Kommentar = "Text der bei Verlängerung der Betreuungszeit in der Benachrichtung verwendet wird. Platzhalter: ##Anrede##, ##OrganisationTitel##, ##Ablaufdatum##", Name = "AutoMailBetreuungszeitraumVerlaengertMailText", RessourceTyp = 2, Text = "##Anrede##, \n\nSie habe Ihren Betreuungszeitraum erfolgreich verlängert.\nMit freundlichen Grüßen\nIhr Team von der ##BereichKurzTitel##"},
                new TextRessourcen {Kommentar = "Platzhalter: ##Anrede##, ##OrganisationTitel##, ##Ablaufdatum##", Name = "AutoMailBetreuungszeitraumVerlaengertBetreff", RessourceTyp = 2, Text = "Ihre Betreuungszeit wurde verlängert"},
                new TextRessourcen {Kommentar = "Text der bei Seminar-Anmeldung in der Benachrichtung verwendet wird. Platzhalter: ##Anrede##, ##OrganisationTitel##", Name = "SeminaranmeldungNurUnterlagenMailText", RessourceTyp = 2, Text = "SeminaranmeldungNurUnterlagenMailText"},
                new TextRessourcen {Kommentar = " Platzhalter: ##Anrede##", Name = "ModulKlausurAbmeldungBetreff", RessourceTyp = 2, Text = "ModulKlausurAbmeldungBetreff"},
                new TextRessourcen {Kommentar = "Text der bei Abmeldung von einer Modul-Klausur in der Benachrichtung verwendet wird. Platzhalter: ##Anrede##, ##OrganisationTitel##", Name = "ModulKlausurAbmeldungMailText", RessourceTyp = 2, Text = "ModulKlausurAbmeldungMailText"},
                new TextRessourcen {Kommentar = " Platzhalter: ##Anrede##", Name = "ModulAnmeldungBetreff", RessourceTyp = 2, Text = "Ihre Anmeldung zum Modul"},
                new TextRessourcen {Kommentar = "Text der bei Modul-Anmeldung in der Benachrichtung verwendet wird. Platzhalter: ##Anrede##, ##BereichKurzTitel##, ##Titel##", Name = "ModulAmeldungMailText", RessourceTyp = 2, Text = "##Anrede##, \n\nSie haben sich erfolgreich zum Modul <b>\"##Titel##\"</b> angemeldet.\n \nMit freundlichen Grüßen\nIhr Team von der ##BereichKurzTitel##"},
                new TextRessourcen {Kommentar = " Platzhalter: ##Anrede##", Name = "WebinarAnmeldungBetreff", RessourceTyp = 2, Text = "Ihre Anmeldung zum Webinar"},
                new TextRessourcen {Kommentar = "Text der bei Webinar-Anmeldung in der Benachrichtung verwendet wird. Platzhalter: ##Anrede##, ##OrganisationTitel##", Name = "WebinaranmeldungMailText", RessourceTyp = 2, Text = "##Anrede##, \n\nSie haben sich erfolgreich zum Webinar <b>\"##Titel##\"</b> angemeldet.\n \nWir freuen uns auf Ihre Teilnahme!\n\nMit freundlichen Grüßen\nIhr Team von der ##BereichKurzTitel##"},
                new TextRessourcen {Kommentar = " Platzhalter: ##Anrede##", Name = "SeminarEinladungBetreff", RessourceTyp = 2, Text = "SeminarEinladungBetreff"},
                new TextRessourcen {Kommentar = " Platzhalter: ##Anrede##", Name = "SeminarEinladungMailText", RessourceTyp = 2, Text = "SeminarEinladungMailText"},
                new TextRessourcen {Kommentar = " Platzhalter: ##Anrede##", Name = "WebinarEinladungBetreff", RessourceTyp = 2, Text = "WebinarEinladungBetreff"},
                new TextRessourcen {Kommentar = " Platzhalter: ##Anrede##", Name = "WebinarEinladungMailText", RessourceTyp = 2, Text = "WebinarEinladungMailText"},
                new TextRessourcen {Kommentar = " Platzhalter: ##Organisation##", Name = "SeminarAbmeldungBetreff", RessourceTyp = 2, Text = "SeminarAbmeldungBetreff"},
                new TextRessourcen {Kommentar = "Text der bei Seminar-Abmeldung in der Benachrichtung verwendet wird. Platzhalter: ##Anrede##, ##OrganisationTitel##", Name = "WebinarabmeldungMailText", RessourceTyp = 2, Text = "WebinarabmeldungMailText"},
                new TextRessourcen {Kommentar = " Platzhalter: ##Organisation##", Name = "WebinarAbmeldungBetreff", RessourceTyp = 2, Text = "WebinarAbmeldungBetreff"},
                new TextRessourcen {Kommentar = "Text der bei Seminar-Abmeldung in der Benachrichtung verwendet wird. Platzhalter: ##Anrede##, ##OrganisationTitel##", Name = "SeminarabmeldungMailText", RessourceTyp = 2, Text = "SeminarabmeldungMailText"},
                new TextRessourcen {Kommentar = " Platzhalter: ##Anrede##", Name = "SeminarbestaetigungBetreff", RessourceTyp = 2, Text = "SeminarbestaetigungBetreff"},
                new TextRessourcen {Kommentar = "Text der bei Seminarbestätigung in der Benachrichtung verwendet wird. Platzhalter: ##Anrede##, ##OrganisationTitel##", Name = "SeminarbestaetigungMailText", RessourceTyp = 2, Text = "SeminarbestaetigungMailText"},
                new TextRessourcen {Kommentar = "Text der versendet wird, sobald 3 Praxisberichte nicht eingeschickt wurden. Platzhalter: ##Anrede##, ##OrganisationTitel##", Name = "AutoMailPraxisberichteMailText", RessourceTyp = 2, Text = "AutoMailPraxisberichteMailText"},
                new TextRessourcen {Kommentar = "Text der an den Arbeitgeber versendet wird, sobald 3 Praxisberichte nicht eingeschickt wurden. Platzhalter: ##Anrede##, ##OrganisationTitel##", Name = "AutoMailPraxisberichteArbeitgeberMailText", RessourceTyp = 2, Text = "AutoMailPraxisberichteArbeitgeberMailText"},
                new TextRessourcen {Kommentar = " Platzhalter: ##Anrede##", Name = "AutoMailPraxisberichteBetreff", RessourceTyp = 2, Text = "AutoMailPraxisberichteBetreff"},
                new TextRessourcen {Kommentar = "Text der versendet wird, sobald das Kursende erreicht wurde. Platzhalter: ##Anrede##, ##OrganisationTitel##", Name = "AutoMailRegelstudienzeitEndeMailText", RessourceTyp = 2, Text = "AutoMailRegelstudienzeitEndeMailText"},
                new TextRessourcen {Kommentar = " Platzhalter: ##Anrede##", Name = "AutoMailRegelstudienzeitEndeBetreff", RessourceTyp = 2, Text = "AutoMailRegelstudienzeitEndeBetreff"},
                new TextRessourcen {Kommentar = "Text der versendet wird, wenn das Eingereicht-Datum zu einer Hausarbeit in der Verwaltung gesetzt wurde. Platzhalter: ##Anrede##, ##OrganisationTitel##", Name = "AutoMailHausarbeitEingegangenMailText", RessourceTyp = 2, Text = "AutoMailHausarbeitEingegangenMailText"},
                new TextRessourcen {Kommentar = " Platzhalter: ##Anrede##", Name = "AutoMailHausarbeitEingegangenBetreff", RessourceTyp = 2, Text = "AutoMailHausarbeitEingegangenBetreff"},
                new TextRessourcen {Kommentar = " Platzhalter: ##Anrede##", Name = "AutoMailBroschuerePerMail", RessourceTyp = 2, Text = "AutoMailBroschuerePerMail"},
                new TextRessourcen {Kommentar = " Platzhalter: ##FormAnrede##, ##Anrede##, ##Nachname##, ##Link##", Name = "AutoMailInteressentDOIMail", RessourceTyp = 2, Text = "AutoMailInteressentDOIMail"},
                new TextRessourcen {Kommentar = " Platzhalter: -", Name = "AutoMailInteressentDOIBetreff", RessourceTyp = 2, Text = "AutoMailInteressentDOIBetreff"},
                new TextRessourcen {Kommentar = " Platzhalter: -", Name = "AutoMailInteressentDOILink", RessourceTyp = 2, Text = "AutoMailInteressentDOILink"},
                new TextRessourcen {Kommentar = " Platzhalter: ##Link##", Name = "AutoMailInteressentDOITextbausteinMail", RessourceTyp = 2, Text = "AutoMailInteressentDOITextbausteinMail"},
                new TextRessourcen {Kommentar = " Platzhalter: ##FormAnrede##, ##Anrede##, ##Nachname##, ##Link##", Name = "AutoMailInteressentDOIMailMitNL", RessourceTyp = 2, Text = "AutoMailInteressentDOIMailMitNL"},
                new TextRessourcen {Kommentar = " Platzhalter: ##FormAnrede##, ##Anrede##, ##Nachname##, ##Link##", Name = "AutoMailInteressentDOIRem", RessourceTyp = 2, Text = "AutoMailInteressentDOIRem"},
                new TextRessourcen {Kommentar = "Step1", Name = "LoginCheckboxText", RessourceTyp = 3, Text = "LoginCheckboxText"},
                new TextRessourcen {Kommentar = "Step1", Name = "LoginHinweisText", RessourceTyp = 3, Text = "LoginHinweisText"},
                new TextRessourcen {Kommentar = "Step 1", Name = "PasswortVergessenText", RessourceTyp = 3, Text = "PasswortVergessenText"},
                new TextRessourcen {Kommentar = "Step 1", Name = "Step1", RessourceTyp = 3, Text = "Step1"},
                new TextRessourcen {Kommentar = "Step 1", Name = "Step1Headline1", RessourceTyp = 3, Text = "Step1Headline1"},
                new TextRessourcen {Kommentar = "Step 1", Name = "Step1HeadlineFirma", RessourceTyp = 3, Text = "Step1HeadlineFirma"},
                new TextRessourcen {Kommentar = "Step 1", Name = "Step1Text", RessourceTyp = 3, Text = "Step1Text"},
                new TextRessourcen {Kommentar = "Step 1", Name = "Step1TextFirma", RessourceTyp = 3, Text = "Step1TextFirma"},
                new TextRessourcen {Kommentar = "Step 1", Name = "Step1Widerrufbelehrung", RessourceTyp = 3, Text = "Step1Widerrufbelehrung"},
                new TextRessourcen {Kommentar = "Step 1", Name = "Step1Widerrufbelehrungheadline", RessourceTyp = 3, Text = "Step1Widerrufbelehrungheadline"},
                new TextRessourcen {Kommentar = "Step 1", Name = "Step1Widerrufsfolgen", RessourceTyp = 3, Text = "Step1Widerrufsfolgen"},
                new TextRessourcen {Kommentar = "Step 1", Name = "Step1WiderrufsfolgenHeadline", RessourceTyp = 3, Text = "Step1WiderrufsfolgenHeadline"},
                new TextRessourcen {Kommentar = "Step 2", Name = "Step2", RessourceTyp = 3, Text = "Step2"},
                new TextRessourcen {Kommentar = "Step 2", Name = "Step2Headline", RessourceTyp = 3, Text = "Step2Headline"},
                new TextRessourcen {Kommentar = "Step 2", Name = "Step2Text", RessourceTyp = 3, Text = "Step2Text"},
                new TextRessourcen {Kommentar = "Step 2", Name = "Step2TextFirma", RessourceTyp = 3, Text = "Step2TextFirma"},
                new TextRessourcen {Kommentar = "Step2 Checkboxtext", Name = "Step2OnlineVarianteCheckBoxText", RessourceTyp = 3, Text = "Step2OnlineVarianteCheckBoxText"},
                new TextRessourcen {Kommentar = "Step2 Checkboxtext Firma", Name = "Step2OnlineVarianteCheckBoxTextFirma", RessourceTyp = 3, Text = "Step2OnlineVarianteCheckBoxTextFirma"},
                new TextRessourcen {Kommentar = "Step 2", Name = "Step2OnlineVarianteHeadline", RessourceTyp = 3, Text = "Step2OnlineVarianteHeadline"},
                new TextRessourcen {Kommentar = "Step 2", Name = "Step2OnlineVarianteHeadlineFirma", RessourceTyp = 3, Text = "Step2OnlineVarianteHeadlineFirma"},
                new TextRessourcen {Kommentar = "Step2 Text unter der Headline", Name = "Step2OnlineVarianteText", RessourceTyp = 3, Text = "Step2OnlineVarianteText"},
                new TextRessourcen {Kommentar = "Step2 Text unter der Headline", Name = "Step2OnlineVarianteTextFirma", RessourceTyp = 3, Text = "Step2OnlineVarianteTextFirma"},
                new TextRessourcen {Kommentar = "Step 2", Name = "Step2SozRabattCheckbox", RessourceTyp = 3, Text = "Step2SozRabattCheckbox"},
                new TextRessourcen {Kommentar = "Step 2", Name = "Step2SozRabattHeadline", RessourceTyp = 3, Text = "Step2SozRabattHeadline"},
                new TextRessourcen {Kommentar = "Step 2", Name = "Step2SozRabattText", RessourceTyp = 3, Text = "Step2SozRabattText"},
                new TextRessourcen {Kommentar = "Step 2 Filter für Hinweistext statt Online-Anmeldung: Enthält-Filter für Studiengangkey-Zeichenfolge kommasepariert.", Name = "Step2FilterHinweistext", RessourceTyp = 3, Text = ""},
                new TextRessourcen {Kommentar = "Step 2 Hinweistext statt Online-Anmeldung", Name = "Step2Hinweistext", RessourceTyp = 3, Text = ""},
                new TextRessourcen {Kommentar = "Step 2", Name = "Step2ZahlungszielCheckbox", RessourceTyp = 3, Text = "Step2ZahlungszielCheckbox"},
                new TextRessourcen {Kommentar = "Step 2", Name = "Step2ZahlungszielHeadline", RessourceTyp = 3, Text = "Step2ZahlungszielHeadline"},
                new TextRessourcen {Kommentar = "Step 2", Name = "Step2ZahlungszielText", RessourceTyp = 3, Text = "Step2ZahlungszielText"},
                new TextRessourcen {Kommentar = "Step 2", Name = "Step2Kundenrabatt1Text", RessourceTyp = 3, Text = "Step2ZahlungszielText"},
                new TextRessourcen {Kommentar = "Step 2", Name = "Step2SkontoCheckBoxText", RessourceTyp = 3, Text = "Step2SkontoCheckBoxText"},
                new TextRessourcen {Kommentar = "Step 2", Name = "Step2SkontoText", RessourceTyp = 3, Text = "Step2SkontoText"},
                new TextRessourcen {Kommentar = "Step 2", Name = "Step2HeadlineBeginn", RessourceTyp = 3, Text = "Bitte wählen Sie einen Beginn"},
                new TextRessourcen {Kommentar = "Step 2", Name = "Step2HeadlineGebuehren", RessourceTyp = 3, Text = "Gebühren"},
                new TextRessourcen {Kommentar = "Step 3", Name = "Step3", RessourceTyp = 3, Text = "Step3"},
                new TextRessourcen {Kommentar = "Step 3 Lastschrift", Name = "Step3Lastschrift", RessourceTyp = 3, Text = "Text Lastschriftverfahren"},
                new TextRessourcen {Kommentar = "Step 3 Lastschrift Firma", Name = "Step3LastschriftFirma", RessourceTyp = 3, Text = "Text LastschriftverfahrenFirma"},
                new TextRessourcen {Kommentar = "Step 3", Name = "Step3UeberweisungText", RessourceTyp = 3, Text = "Step3UeberweisungText"},
                new TextRessourcen {Kommentar = "Step 3", Name = "Step3TagesseminarUeberweisungText", RessourceTyp = 3, Text = "Step3TagesseminarUeberweisungText"},
                new TextRessourcen {Kommentar = "Step 3", Name = "Step3UeberweisungTextFirma", RessourceTyp = 3, Text = "Step3UeberweisungTextFirma"},
                new TextRessourcen {Kommentar = "Step 3", Name = "Step3AGB", RessourceTyp = 3, Text = "Step3AGB"},
                new TextRessourcen {Kommentar = "Step 3", Name = "Step3AGBHeadline", RessourceTyp = 3, Text = "Step3AGBHeadline"},
                new TextRessourcen {Kommentar = "Step 3", Name = "Step3CheckboxAGB", RessourceTyp = 3, Text = "Step3CheckboxAGB"},
                new TextRessourcen {Kommentar = "Step 3", Name = "Step3CheckboxDatenschutz", RessourceTyp = 3, Text = "Step3CheckboxDatenschutz"},
                new TextRessourcen {Kommentar = "Step 3", Name = "Step3CheckboxKorrespondenz", RessourceTyp = 3, Text = "Step3CheckboxKorrespondenz"},
                new TextRessourcen {Kommentar = "Step 3", Name = "Step3CheckboxLerngruppe", RessourceTyp = 3, Text = "Step3CheckboxLerngruppe"},
                new TextRessourcen {Kommentar = "Step 3", Name = "Step3CheckboxWiderruf", RessourceTyp = 3, Text = "Step3CheckboxWiderruf"},
                new TextRessourcen {Kommentar = "Step 3", Name = "Step3Datenschutz", RessourceTyp = 3, Text = "Step3Datenschutz"},
                new TextRessourcen {Kommentar = "Step 3", Name = "Step3Korrespondenz", RessourceTyp = 3, Text = "Step3Korrespondenz"},
                new TextRessourcen {Kommentar = "Step 3", Name = "Step3KorrespondenzHeadline", RessourceTyp = 3, Text = "Step3KorrespondenzHeadline"},
                new TextRessourcen {Kommentar = "Step 3", Name = "Step3Lerngruppe", RessourceTyp = 3, Text = "Step3Lerngruppe"},
                new TextRessourcen {Kommentar = "Step 3", Name = "Step3LerngruppeHeadline", RessourceTyp = 3, Text = "Step3LerngruppeHeadline"},
                new TextRessourcen {Kommentar = "Step 3", Name = "Step3Widerruf", RessourceTyp = 3, Text = "Step3Widerruf"},
                new TextRessourcen {Kommentar = "Step 4", Name = "Step4", RessourceTyp = 3, Text = "Step4"},
                new TextRessourcen {Kommentar = "Step 4", Name = "Step4Headline", RessourceTyp = 3, Text = "Step4Headline"},
                new TextRessourcen {Kommentar = "Step 4", Name = "Step4Text", RessourceTyp = 3, Text = "Step4Text"},
                new TextRessourcen {Kommentar = "Zulassungswege Einleitungstext (nur bei aktivierter Option Zulassungswege)", Name = "Step4Zulassungswege", RessourceTyp = 3, Text = ""},
                new TextRessourcen {Kommentar = "Newsletteranmeldung Headline", Name = "Newsletteranmeldung Headline", RessourceTyp = 3, Text = "Newsletter"},
                new TextRessourcen {Kommentar = "Hinweistext zur Newsletteranmeldung", Name = "Newsletteranmeldung Text", RessourceTyp = 3, Text = "Text"},
                new TextRessourcen {Kommentar = "Step 4 Newsletteranmeldung CheckBoxText", Name = "Newsletteranmeldung CheckBoxText", RessourceTyp = 3, Text = "Anmelden"},
                new TextRessourcen {Kommentar = "Step 4 Qualifikation Headline", Name = "Qualifikation Headline", RessourceTyp = 3, Text = "Qualifikation"},
                new TextRessourcen {Kommentar = "Step 4 Qualifikation Text", Name = "Qualifikation Text", RessourceTyp = 3, Text = ""},
                new TextRessourcen {Kommentar = "Step 4", Name = "Step4HeadlineTeilnehmer", RessourceTyp = 3, Text = "Teilnehmer"},
                new TextRessourcen {Kommentar = "Step 4", Name = "Step4HeadlineVertragspartner", RessourceTyp = 3, Text = "Vertragspartner"},
                new TextRessourcen {Kommentar = "Step 4", Name = "Step4HeadlineVertragspartnerDaten", RessourceTyp = 3, Text = "Vertragspartnerdaten"},
                new TextRessourcen {Kommentar = "Step 5", Name = "Step5", RessourceTyp = 3, Text = "Step5"},
                new TextRessourcen {Kommentar = "Step 5", Name = "Step5Headline", RessourceTyp = 3, Text = "Step5Headline"},
                new TextRessourcen {Kommentar = "Step 5 Text", Name = "Step5Text", RessourceTyp = 3, Text = "Step5Text"},
                new TextRessourcen {Kommentar = "Step 6", Name = "Step6", RessourceTyp = 3, Text = "Step6"},
                new TextRessourcen {Kommentar = "Step 6 Überschrift", Name = "Step6Headline", RessourceTyp = 3, Text = "Step6Headline"},
                new TextRessourcen {Kommentar = "BCC Adresse. Mehrere Adressen in der Form name@domain.de;name2@domain.de angeben", Name = "Step6MailBCC", RessourceTyp = 3, Text = ""},
                new TextRessourcen {Kommentar = "Betreff der Absendermail", Name = "Step6MailBetreffFirma", RessourceTyp = 3, Text = "Step6MailBetreffFirma"},
                new TextRessourcen {Kommentar = "Absender Mailadresse", Name = "Step6MailFrom", RessourceTyp = 3, Text = "Step6MailFrom"},
                new TextRessourcen {Kommentar = "E-Mail Text", Name = "Step6MailText", RessourceTyp = 3, Text = "Step6MailText"},
                new TextRessourcen {Kommentar = "E-Mail Text", Name = "Step6MailTextFirma", RessourceTyp = 3, Text = "Step6MailTextFirma"},
                new TextRessourcen {Kommentar = "E-Mail Text", Name = "Step6MailTextFirmaTeilnehmer", RessourceTyp = 3, Text = "Step6MailTextFirmaTeilnehmer"},
                new TextRessourcen {Kommentar = "Text der in \"Step6MailText\" bei gewähltem Lastschriftverfahren über das Feld ##Sepa## eingefügt werden kann", Name = "Step6MailTextSepa", RessourceTyp = 3, Text = ""},
                new TextRessourcen {Kommentar = "Abschlusstext", Name = "Step6Text", RessourceTyp = 3, Text = "Step6Text"},
                new TextRessourcen {Kommentar = "Abschlusstext", Name = "Step6TextFirma", RessourceTyp = 3, Text = ""}
            };

            // The rows are read without change tracking. The comparisons below work on this
            // in-memory snapshot.
            List<TextRessourcen> textressourcen = verwaltungContext.TextRessourcens.AsNoTracking().ToList();
            // This loop runs before the campus-2 copy step and changes the snapshot objects in
            // place. The copies made later from temp1 therefore carry the corrected comment and
            // type, not the values read from the table. Example: a stored "Step1" row whose type
            // is 1 is first set to 3 here, so a new "Step1#2" copy is created with type 3.
            textressourcen.ForEach(tr =>
            {
                // Removing "#2" maps a campus-2 row to the same default entry as its campus-1 row.
                // For example, "Step1#2" matches the default "Step1".
                TextRessourcen templateTextRessource = textRessourcenTemplateList.FirstOrDefault(t => t.Name == tr.Name.Replace("#2", string.Empty));
                // Rows whose name, with "#2" removed, matches no default entry are neither changed
                // nor deleted. Replace removes "#2" anywhere in the name, not only at the end, so
                // "A#2B" is compared as "AB".
                if (templateTextRessource != null)
                {
                    if (tr.Kommentar != templateTextRessource.Kommentar)
                    {
                        // Campus-2 rows get the default comment plus " (Online-Campus 2)". Such a
                        // comment always differs from the plain default, so this branch runs for
                        // every "#2" row on every call and assigns the same value again.
                        tr.Kommentar = tr.Name.EndsWith("#2") ? string.Format("{0} (Online-Campus 2)", templateTextRessource.Kommentar) : templateTextRessource.Kommentar;
                    }
                    // The type always follows the default list, whatever value is stored.
                    if (tr.RessourceTyp != templateTextRessource.RessourceTyp)
                    {
                        // Example: a stored "AutoMailAbsolvent" row with type 1 is set to 2, the
                        // type its default entry declares. The same default type also applies to
                        // its "#2" row, since both names map to the same default.
                        tr.RessourceTyp = templateTextRessource.RessourceTyp;
                    }
                }
            });
            // This is the set of names already stored, including "#2" names. It decides which rows
            // count as missing.
            List<string> keysInDb = textressourcen.Select(t => t.Name).ToList();
            // This is a separate list, so names added to it below do not change the default list.
            List<string> keysInTemplate = textRessourcenTemplateList.Select(s => s.Name).ToList();

            // Campus-2 copies are only made when the setting is exactly 2. With any other value,
            // existing "#2" rows are still corrected above but no new ones are made.
            if (verwaltungRepository.Settings.AnzahlOnlineCampus == 2)
            {
                // add all keys for DB #2
                List<string> keysInTemplate2 = new List<string>();
                // This filter covers every type used in the default list, so every default entry
                // gets a campus-2 check.
                textRessourcenTemplateList.Where(t => t.RessourceTyp == 3 || t.RessourceTyp == 1 || t.RessourceTyp == 2).ToList().ForEach(t =>
                {
                    // A "#2" name that is already stored is skipped, which keeps repeated calls
                    // from making duplicates.
                    if (!keysInDb.Contains(t.Name + "#2"))
                    {
                        // The name is recorded even when no copy is added below. It then appears
                        // in the difference computed later, where the "#2" filter drops it again.
                        keysInTemplate2.Add(t.Name + "#2");
                        // The copy is taken from the stored campus-1 row, so campus 2 starts with
                        // the current edited text rather than the default. The comment is copied
                        // without the campus suffix.
                        TextRessourcen temp1 = textressourcen.FirstOrDefault(y => y.Name == t.Name);
                        // If the campus-1 row does not exist yet, nothing is copied here. The
                        // missing-key step below then creates both rows from the default list.
                        if (temp1 != null)
                        {
                            // Example: the table holds "TageDownload" with Text "5" and has no
                            // "TageDownload#2". The new row is then named "TageDownload#2", keeps
                            // Text "5" and type 1, and takes the comment the loop above gave the
                            // campus-1 row. No key value is set here.
                            TextRessourcen newText = new TextRessourcen
                            {
                                Kommentar = temp1.Kommentar,
                                Name = temp1.Name + "#2",
                                RessourceTyp = temp1.RessourceTyp,
                                Text = temp1.Text
                            };
                            // The row is only queued; nothing reaches the database before the
                            // SaveChanges call at the end. The snapshot and keysInDb are not
                            // updated here. This is harmless, because the missing-key step below
                            // builds "#2" rows only for keys whose campus-1 row is missing, and
                            // for those this branch added nothing.
                            verwaltungContext.TextRessourcens.Add(newText);
                        }
                    }
                });

                // After this, the expected names hold both the plain and the "#2" form of each
                // key.
                keysInTemplate.AddRange(keysInTemplate2);
            }

            // Except also removes duplicate names, so each missing key is handled once.
            IEnumerable<string> diff = keysInTemplate.Except(keysInDb);
            // add missing keys for first DB
            List<string> lostKeys = diff.Where(s => !s.Contains("#2")).ToList();
            // Example: if the table lacks only "Termine" and "Start", lostKeys holds those two
            // names. On an empty table it holds every default name, and all defaults are queued,
            // together with their "#2" rows when two campuses are set.
            if (lostKeys.Any())
            {
                // Copying into a new list means the deferred difference query is not evaluated
                // again while rows are added.
                lostKeys.ToList().ForEach(item =>
                {
                    // Single throws if the default list ever holds the same name twice. Item never
                    // contains "#2" here, so the Replace call leaves it unchanged.
                    TextRessourcen textressource = textRessourcenTemplateList.Single(k => k.Name == item.Replace("#2", ""));
                    // A name taken from the difference is never already stored, so this check
                    // always passes.
                    if (!keysInDb.Contains(textressource.Name))
                    {
                        // The default entry object itself is added to the context. The default
                        // list is rebuilt on each call, so these objects are not reused between
                        // calls.
                        verwaltungContext.TextRessourcens.Add(textressource);
                    }

                    // The campus-2 row for a newly added key is built from the default, not copied
                    // from a stored row. That is why its text equals the default text.
                    if (verwaltungRepository.Settings.AnzahlOnlineCampus == 2)
                    {
                        // add missingkeys for 2 DB
                        TextRessourcen tr2 = new TextRessourcen
                        {
                            Kommentar = textressource.Kommentar + " (Online-Campus 2)",
                            Name = textressource.Name + "#2",
                            RessourceTyp = textressource.RessourceTyp,
                            Text = textressource.Text
                        };
                        
                        // This campus-2 name was not stored. The copy step above added nothing for
                        // it, because its campus-1 row was missing too. So it is added only once.
                        if (!keysInDb.Contains(tr2.Name))
                        {
                            // Example: a missing "Termine" key with two campuses queues
                            // "Termine#2" with the comment "Einleitungstext Termine (Online-Campus
                            // 2)" and the default Text "", right after the plain "Termine" row.
                            verwaltungContext.TextRessourcens.Add(tr2);
                        }
                    }
                });
                // Keeps the local name list in line with the rows just queued. It is not read
                // again within this method.
                keysInDb.AddRange(lostKeys);
            }

            // Writes all queued inserts in one call. Only rows added to the context are written;
            // edits to the untracked snapshot rows are not.
            verwaltungContext.SaveChanges();
        }


        /// <summary>
        /// Looks up a loaded text by its exact, case-sensitive name. Campus-2 texts are found by
        /// the name with its "#2" suffix.
        /// </summary>
        public string GetTextRessource(string key)
        {
            // The result is null when the key is unknown or was filtered out at load time. A name
            // that appears twice in the loaded list throws.
            return textRessourcen.SingleOrDefault(tr => tr.Name == key)?.Text;
        }
    }
}
