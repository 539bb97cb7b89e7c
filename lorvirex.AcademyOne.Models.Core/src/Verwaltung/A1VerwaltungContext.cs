using Microsoft.EntityFrameworkCore;

#nullable disable

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

public partial class A1VerwaltungContext : DbContext
{
    #region Felder
    /// <summary>
    /// Separates whole entities when several records are written into one string. Every const here
    /// is copied into calling assemblies at compile time, so a changed value only takes effect in
    /// code that is rebuilt. Text written with the old value is not converted. The surrounding
    /// spaces are part of the separator, so a plain "~" inside a value does not split it. Only the
    /// full three-character sequence does.
    /// </summary>
    public const string EntitySplit = " ~ ";
    /// <summary>
    /// Separates fields within one entity. Code that joins and code that splits must use this same
    /// constant. If a field value itself contains " | ", a split yields one piece too many and
    /// every later field shifts by one position. For example, "A | B | C" splits into three pieces,
    /// even when "B | C" was meant to be a single field.
    /// </summary>
    public const string FieldSplit = " | ";
    /// <summary>
    /// Separates items of a list held in a single field. No separator here contains another one, so
    /// the three can be searched for independently. If one of them were changed to contain another,
    /// say " | " inside the item separator, splitting by field would also break up item lists.
    /// </summary>
    public const string ItemSplit = " ## ";
    /// <summary>
    /// Marker text for a deleted entry. It contains the non-ASCII character Ö, so the source file
    /// must stay saved in an encoding that keeps it. Any stored copy only matches exactly if the
    /// column keeps Unicode. Comparisons against it are plain string matches and are case-sensitive
    /// unless the caller says otherwise.
    /// </summary>
    public const string DeletedText = "GELÖSCHT";
    /// <summary>
    /// Marker text for an entry that has not been saved yet. It is an ordinary string, so a real
    /// entry whose text is exactly "NEU EINTRAG" cannot be told apart from the marker by text
    /// alone.
    /// </summary>
    public const string NewEntry = "NEU EINTRAG";
    #endregion

    #region Konstruktoren
    /// <summary>
    /// This is the only constructor, and it takes the typed options. The context therefore has to
    /// be built through dependency injection, for example AddDbContext&lt;A1VerwaltungContext&gt;,
    /// or by passing options explicitly. Design-time tools need the same route. The DbContext base
    /// constructor fills in every DbSet property below, so none of them is null after construction,
    /// even though nullable checks are disabled in this file. The properties are virtual so tests
    /// can substitute them. A context instance is not thread-safe and is meant to be used for a
    /// single unit of work.
    /// </summary>
    public A1VerwaltungContext(DbContextOptions<A1VerwaltungContext> options)
        : base(options)
    {
    }
    #endregion

    #region Eigenschaften
    /// <summary>
    ///     Holt oder setzt A1Settings
    /// </summary>
    public virtual DbSet<A1Setting> A1Settings { get; set; }

    /// <summary>
    ///     Holt oder setzt Abschlusses
    /// </summary>
    public virtual DbSet<Abschluss> Abschlusses { get; set; }

    /// <summary>
    ///     Holt oder setzt AbschlussDokumentHerkunfts
    /// </summary>
    public virtual DbSet<AbschlussDokumentHerkunft> AbschlussDokumentHerkunfts { get; set; }

    /// <summary>
    ///     Holt oder setzt AbschlussdokumentenTypens
    /// </summary>
    public virtual DbSet<AbschlussdokumentenTypen> AbschlussdokumentenTypens { get; set; }

    /// <summary>
    ///     Holt oder setzt Abschlusspruefungs
    /// </summary>
    public virtual DbSet<Abschlusspruefung> Abschlusspruefungs { get; set; }

    /// <summary>
    ///     Holt oder setzt AddOns
    /// </summary>
    public virtual DbSet<AddOn> AddOns { get; set; }

    /// <summary>
    ///     Holt oder setzt Adresses
    /// </summary>
    public virtual DbSet<Adresse> Adresses { get; set; }

    /// <summary>
    ///     Holt oder setzt AktionAnhangs
    /// </summary>
    public virtual DbSet<AktionAnhang> AktionAnhangs { get; set; }

    /// <summary>
    ///     Holt oder setzt AktionBausteins
    /// </summary>
    public virtual DbSet<AktionBaustein> AktionBausteins { get; set; }


    /// <summary>
    ///     Holt oder setzt AktionSchedules
    /// </summary>
    public virtual DbSet<AktionSchedule> AktionSchedules { get; set; }

    /// <summary>
    ///     Holt oder setzt Aktionens
    /// </summary>
    public virtual DbSet<Aktionen> Aktionens { get; set; }

    /// <summary>
    ///     Holt oder setzt AktionenVariantens
    /// </summary>
    public virtual DbSet<AktionenVarianten> AktionenVariantens { get; set; }

    /// <summary>
    ///     Holt oder setzt AktionenVariantenStudiengaenges
    /// </summary>
    public virtual DbSet<AktionenVariantenStudiengaenge> AktionenVariantenStudiengaenges { get; set; }

    /// <summary>
    ///     Holt oder setzt AktionsTypens
    /// </summary>
    public virtual DbSet<AktionsTypen> AktionsTypens { get; set; }

    /// <summary>
    ///     Holt oder setzt Anmeldungs
    /// </summary>
    public virtual DbSet<Anmeldung> Anmeldungs { get; set; }

    /// <summary>
    ///     Holt oder setzt Anmeldung_Seminars
    /// </summary>
    public virtual DbSet<Anmeldung_Seminar> Anmeldung_Seminars { get; set; }

    /// <summary>
    ///     Holt oder setzt Anredes
    /// </summary>
    public virtual DbSet<Anrede> Anredes { get; set; }

    /// <summary>
    ///     Holt oder setzt AnsprechpartnerStandorts
    /// </summary>
    public virtual DbSet<AnsprechpartnerStandort> AnsprechpartnerStandorts { get; set; }

    /// <summary>
    ///     Holt oder setzt Apps
    /// </summary>
    public virtual DbSet<App> Apps { get; set; }

    /// <summary>
    ///     Holt oder setzt AppPaths
    /// </summary>
    public virtual DbSet<AppPath> AppPaths { get; set; }

    /// <summary>
    ///     Holt oder setzt ArbeitszeitTyps
    /// </summary>
    public virtual DbSet<ArbeitszeitTyp> ArbeitszeitTyps { get; set; }

    /// <summary>
    ///     Holt oder setzt Arbeitszeitens
    /// </summary>
    public virtual DbSet<Arbeitszeiten> Arbeitszeitens { get; set; }

    /// <summary>
    ///     Holt oder setzt BLZs
    /// </summary>
    public virtual DbSet<BLZ> BLZs { get; set; }

    /// <summary>
    ///     Holt oder setzt Bankverbindungs
    /// </summary>
    public virtual DbSet<Bankverbindung> Bankverbindungs { get; set; }

    /// <summary>
    ///     Holt oder setzt Bemerkungs
    /// </summary>
    public virtual DbSet<Bemerkung> Bemerkungs { get; set; }

    /// <summary>
    ///     Holt oder setzt BemerkungBereiches
    /// </summary>
    public virtual DbSet<BemerkungBereich> BemerkungBereiches { get; set; }

    /// <summary>
    ///     Holt oder setzt BenachrichtigungsIntervalls
    /// </summary>
    public virtual DbSet<BenachrichtigungsIntervall> BenachrichtigungsIntervalls { get; set; }

    /// <summary>
    ///     Holt oder setzt Benutzers
    /// </summary>
    public virtual DbSet<Benutzer> Benutzers { get; set; }

    /// <summary>
    ///     Holt oder setzt BenutzerAktionens
    /// </summary>
    public virtual DbSet<BenutzerAktionen> BenutzerAktionens { get; set; }

    /// <summary>
    ///     Holt oder setzt BenutzerBerechtigungs
    /// </summary>
    public virtual DbSet<BenutzerBerechtigung> BenutzerBerechtigungs { get; set; }

    /// <summary>
    ///     Holt oder setzt BenutzerInstituts
    /// </summary>
    public virtual DbSet<BenutzerInstitut> BenutzerInstituts { get; set; }

    /// <summary>
    ///     Holt oder setzt Benutzermanagements
    /// </summary>
    public virtual DbSet<Benutzermanagement> Benutzermanagements { get; set; }

    /// <summary>
    ///     Holt oder setzt BerechtigungGruppes
    /// </summary>
    public virtual DbSet<BerechtigungGruppe> BerechtigungGruppes { get; set; }

    /// <summary>
    ///     Holt oder setzt Berechtigungens
    /// </summary>
    public virtual DbSet<Berechtigungen> Berechtigungens { get; set; }

    /// <summary>
    ///     Holt oder setzt Bescheinigungs
    /// </summary>
    public virtual DbSet<Bescheinigung> Bescheinigungs { get; set; }

    /// <summary>
    ///     Holt oder setzt BescheinigungStudents
    /// </summary>
    public virtual DbSet<BescheinigungStudent> BescheinigungStudents { get; set; }

    /// <summary>
    ///     Holt oder setzt BetreuerKurs
    /// </summary>
    public virtual DbSet<BetreuerKur> BetreuerKurs { get; set; }

    /// <summary>
    ///     Holt oder setzt BetreuerStudgangs
    /// </summary>
    public virtual DbSet<BetreuerStudgang> BetreuerStudgangs { get; set; }

    /// <summary>
    ///     Holt oder setzt Beurlaubungs
    /// </summary>
    public virtual DbSet<Beurlaubung> Beurlaubungs { get; set; }

    /// <summary>
    ///     Holt oder setzt Bildungspartners
    /// </summary>
    public virtual DbSet<Bildungspartner> Bildungspartners { get; set; }

    /// <summary>
    ///     Holt oder setzt BildungspartnerAktionens
    /// </summary>
    public virtual DbSet<BildungspartnerAktionen> BildungspartnerAktionens { get; set; }

    /// <summary>
    ///     Holt oder setzt BildungspartnerBewerberSuches
    /// </summary>
    public virtual DbSet<BildungspartnerBewerberSuche> BildungspartnerBewerberSuches { get; set; }

    /// <summary>
    ///     Holt oder setzt BildungspartnerDokumentes
    /// </summary>
    public virtual DbSet<BildungspartnerDokumente> BildungspartnerDokumentes { get; set; }

    /// <summary>
    ///     Holt oder setzt BildungspartnerDokumenteFachbereiches
    /// </summary>
    public virtual DbSet<BildungspartnerDokumenteFachbereiche> BildungspartnerDokumenteFachbereiches { get; set; }

    /// <summary>
    ///     Holt oder setzt BildungspartnerDokumentePools
    /// </summary>
    public virtual DbSet<BildungspartnerDokumentePool> BildungspartnerDokumentePools { get; set; }

    /// <summary>
    ///     Holt oder setzt BildungspartnerDokumentePoolDokuments
    /// </summary>
    public virtual DbSet<BildungspartnerDokumentePoolDokument> BildungspartnerDokumentePoolDokuments { get; set; }

    /// <summary>
    ///     Holt oder setzt BildungspartnerDokumenteStudiengaenges
    /// </summary>
    public virtual DbSet<BildungspartnerDokumenteStudiengaenge> BildungspartnerDokumenteStudiengaenges { get; set; }

    /// <summary>
    ///     Holt oder setzt BildungspartnerDokumenteTyps
    /// </summary>
    public virtual DbSet<BildungspartnerDokumenteTyp> BildungspartnerDokumenteTyps { get; set; }

    /// <summary>
    ///     Holt oder setzt BildungspartnerKontaktAzubis
    /// </summary>
    public virtual DbSet<BildungspartnerKontaktAzubi> BildungspartnerKontaktAzubis { get; set; }

    /// <summary>
    ///     Holt oder setzt BildungspartnerKontaktBewerberSuches
    /// </summary>
    public virtual DbSet<BildungspartnerKontaktBewerberSuche> BildungspartnerKontaktBewerberSuches { get; set; }

    /// <summary>
    ///     Holt oder setzt BildungspartnerKontaktKontingentes
    /// </summary>
    public virtual DbSet<BildungspartnerKontaktKontingente> BildungspartnerKontaktKontingentes { get; set; }

    /// <summary>
    ///     Holt oder setzt BildungspartnerKontaktModules
    /// </summary>
    public virtual DbSet<BildungspartnerKontaktModule> BildungspartnerKontaktModules { get; set; }

    /// <summary>
    ///     Holt oder setzt BildungspartnerKontaktes
    /// </summary>
    public virtual DbSet<BildungspartnerKontakte> BildungspartnerKontaktes { get; set; }

    /// <summary>
    ///     Holt oder setzt BildungspartnerKontingentTyps
    /// </summary>
    public virtual DbSet<BildungspartnerKontingentTyp> BildungspartnerKontingentTyps { get; set; }

    /// <summary>
    ///     Holt oder setzt BildungspartnerKontingentes
    /// </summary>
    public virtual DbSet<BildungspartnerKontingente> BildungspartnerKontingentes { get; set; }

    /// <summary>
    ///     Holt oder setzt BildungspartnerStatuses
    /// </summary>
    public virtual DbSet<BildungspartnerStatus> BildungspartnerStatuses { get; set; }

    /// <summary>
    ///     Holt oder setzt BildungspartnerStudentKurs
    /// </summary>
    public virtual DbSet<BildungspartnerStudentKur> BildungspartnerStudentKurs { get; set; }

    /// <summary>
    ///     Holt oder setzt BildungspartnerStudiengangs
    /// </summary>
    public virtual DbSet<BildungspartnerStudiengang> BildungspartnerStudiengangs { get; set; }

    /// <summary>
    ///     Holt oder setzt Buchungszeitraums
    /// </summary>
    public virtual DbSet<Buchungszeitraum> Buchungszeitraums { get; set; }

    /// <summary>
    ///     Holt oder setzt Bundeslands
    /// </summary>
    public virtual DbSet<Bundesland> Bundeslands { get; set; }

    /// <summary>
    ///     Holt oder setzt Configs
    /// </summary>
    public virtual DbSet<Config> Configs { get; set; }

    /// <summary>
    ///     Holt oder setzt ConfigBenutzers
    /// </summary>
    public virtual DbSet<ConfigBenutzer> ConfigBenutzers { get; set; }

    /// <summary>
    ///     Holt oder setzt ConfigGruppes
    /// </summary>
    public virtual DbSet<ConfigGruppe> ConfigGruppes { get; set; }


    /// <summary>
    ///     Holt oder setzt ConfigParams
    /// </summary>
    public virtual DbSet<ConfigParam> ConfigParams { get; set; }

    /// <summary>
    ///     Holt oder setzt ConfigPrinters
    /// </summary>
    public virtual DbSet<ConfigPrinter> ConfigPrinters { get; set; }

    /// <summary>
    ///     Holt oder setzt ConfigPrinterData
    /// </summary>
    public virtual DbSet<ConfigPrinterDatum> ConfigPrinterData { get; set; }

    /// <summary>
    ///     Holt oder setzt Connections
    /// </summary>
    public virtual DbSet<Connection> Connections { get; set; }

    /// <summary>
    ///     Holt oder setzt CustomQueries
    /// </summary>
    public virtual DbSet<CustomQuery> CustomQueries { get; set; }

    /// <summary>
    ///     Holt oder setzt DokumentenPoolTypens
    /// </summary>
    public virtual DbSet<DokumentenPoolTypen> DokumentenPoolTypens { get; set; }

    /// <summary>
    ///     Holt oder setzt DozWerdegangs
    /// </summary>
    public virtual DbSet<DozWerdegang> DozWerdegangs { get; set; }

    /// <summary>
    ///     Holt oder setzt DozWerdegangTyps
    /// </summary>
    public virtual DbSet<DozWerdegangTyp> DozWerdegangTyps { get; set; }

    /// <summary>
    ///     Holt oder setzt DozentAktionens
    /// </summary>
    public virtual DbSet<DozentAktionen> DozentAktionens { get; set; }

    /// <summary>
    ///     Holt oder setzt DozentenEvaluations
    /// </summary>
    public virtual DbSet<DozentenEvaluation> DozentenEvaluations { get; set; }

    /// <summary>
    ///     Holt oder setzt EAOnlineKursKeys
    /// </summary>
    public virtual DbSet<EAOnlineKursKey> EAOnlineKursKeys { get; set; }

    /// <summary>
    ///     Holt oder setzt EMailSignaturens
    /// </summary>
    public virtual DbSet<EMailSignaturen> EMailSignaturens { get; set; }

    /// <summary>
    ///     Holt oder setzt EinreichungArts
    /// </summary>
    public virtual DbSet<EinreichungArt> EinreichungArts { get; set; }

    /// <summary>
    ///     Holt oder setzt EtikettenTyps
    /// </summary>
    public virtual DbSet<EtikettenTyp> EtikettenTyps { get; set; }

    /// <summary>
    ///     Holt oder setzt Etiketteninfos
    /// </summary>
    public virtual DbSet<Etiketteninfo> Etiketteninfos { get; set; }

    /// <summary>
    ///     Holt oder setzt Etikettenmarkes
    /// </summary>
    public virtual DbSet<Etikettenmarke> Etikettenmarkes { get; set; }

    /// <summary>
    ///     Holt oder setzt EvaluationAntwortens
    /// </summary>
    public virtual DbSet<EvaluationAntworten> EvaluationAntwortens { get; set; }

    /// <summary>
    ///     Holt oder setzt EvaluationFrageTyps
    /// </summary>
    public virtual DbSet<EvaluationFrageTyp> EvaluationFrageTyps { get; set; }

    /// <summary>
    ///     Holt oder setzt EvaluationGruppes
    /// </summary>
    public virtual DbSet<EvaluationGruppe> EvaluationGruppes { get; set; }

    /// <summary>
    ///     Holt oder setzt EvaluationTyps
    /// </summary>
    public virtual DbSet<EvaluationTyp> EvaluationTyps { get; set; }

    /// <summary>
    ///     Holt oder setzt EvaluationsFragens
    /// </summary>
    public virtual DbSet<EvaluationsFragen> EvaluationsFragens { get; set; }

    /// <summary>
    ///     Holt oder setzt Exmatrikulations
    /// </summary>
    public virtual DbSet<Exmatrikulation> Exmatrikulations { get; set; }

    /// <summary>
    ///     Holt oder setzt FachrichtungenGasthoerers
    /// </summary>
    public virtual DbSet<FachrichtungenGasthoerer> FachrichtungenGasthoerers { get; set; }

    /// <summary>
    ///     Holt oder setzt Fakultaetens
    /// </summary>
    public virtual DbSet<Fakultaeten> Fakultaetens { get; set; }

    /// <summary>
    ///     Holt oder setzt Formulares
    /// </summary>
    public virtual DbSet<Formulare> Formulares { get; set; }

    /// <summary>
    ///     Holt oder setzt Formulare_Benutzers
    /// </summary>
    public virtual DbSet<Formulare_Benutzer> Formulare_Benutzers { get; set; }

    /// <summary>
    ///     Holt oder setzt GebuehrArts
    /// </summary>
    public virtual DbSet<GebuehrArt> GebuehrArts { get; set; }

    /// <summary>
    ///     Holt oder setzt Herkunfts
    /// </summary>
    public virtual DbSet<Herkunft> Herkunfts { get; set; }

    /// <summary>
    ///     Holt oder setzt Hochschules
    /// </summary>
    public virtual DbSet<Hochschule> Hochschules { get; set; }

    /// <summary>
    ///     Holt oder setzt Hochschulstatistiks
    /// </summary>
    public virtual DbSet<Hochschulstatistik> Hochschulstatistiks { get; set; }

    /// <summary>
    ///     Holt oder setzt HochschulstatistikStudienfaches
    /// </summary>
    public virtual DbSet<HochschulstatistikStudienfach> HochschulstatistikStudienfaches { get; set; }

    /// <summary>
    ///     Holt oder setzt Hochschulzugangsberechtigungs
    /// </summary>
    public virtual DbSet<Hochschulzugangsberechtigung> Hochschulzugangsberechtigungs { get; set; }

    /// <summary>
    ///     Holt oder setzt Instituts
    /// </summary>
    public virtual DbSet<Institut> Instituts { get; set; }

    /// <summary>
    ///     Holt oder setzt InstitutBanks
    /// </summary>
    public virtual DbSet<InstitutBank> InstitutBanks { get; set; }

    /// <summary>
    ///     Holt oder setzt InstitutConnections
    /// </summary>
    public virtual DbSet<InstitutConnection> InstitutConnections { get; set; }

    /// <summary>
    ///     Holt oder setzt InstitutRechnungskreis
    /// </summary>
    public virtual DbSet<InstitutRechnungskrei> InstitutRechnungskreis { get; set; }

    /// <summary>
    ///     Holt oder setzt InstitutTxtDokumententyps
    /// </summary>
    public virtual DbSet<InstitutTxtDokumententyp> InstitutTxtDokumententyps { get; set; }

    /// <summary>
    ///     Holt oder setzt Kontaktdatens
    /// </summary>
    public virtual DbSet<Kontaktdaten> Kontaktdatens { get; set; }

    /// <summary>
    ///     Holt oder setzt Kontens
    /// </summary>
    public virtual DbSet<Konten> Kontens { get; set; }

    /// <summary>
    ///     Holt oder setzt Kontinents
    /// </summary>
    public virtual DbSet<Kontinent> Kontinents { get; set; }

    /// <summary>
    ///     Holt oder setzt Kontoarts
    /// </summary>
    public virtual DbSet<Kontoart> Kontoarts { get; set; }

    /// <summary>
    ///     Holt oder setzt Kontoauszugs
    /// </summary>
    public virtual DbSet<Kontoauszug> Kontoauszugs { get; set; }

    /// <summary>
    ///     Holt oder setzt Kontobewegungens
    /// </summary>
    public virtual DbSet<Kontobewegungen> Kontobewegungens { get; set; }

    /// <summary>
    ///     Holt oder setzt KorrektorSettings
    /// </summary>
    public virtual DbSet<KorrektorSetting> KorrektorSettings { get; set; }

    /// <summary>
    ///     Holt oder setzt KorrektorThemenBereiches
    /// </summary>
    public virtual DbSet<KorrektorThemenBereiche> KorrektorThemenBereiches { get; set; }

    /// <summary>
    ///     Holt oder setzt Kostenstellens
    /// </summary>
    public virtual DbSet<Kostenstellen> Kostenstellens { get; set; }

    /// <summary>
    ///     Holt oder setzt KuendigungsGruendes
    /// </summary>
    public virtual DbSet<KuendigungsGruende> KuendigungsGruendes { get; set; }

    /// <summary>
    ///     Holt oder setzt Kurs
    /// </summary>
    public virtual DbSet<Kur> Kurs { get; set; }


    /// <summary>
    ///     Holt oder setzt KursDokumentes
    /// </summary>
    public virtual DbSet<KursDokumente> KursDokumentes { get; set; }

    /// <summary>
    ///     Holt oder setzt KursGaleries
    /// </summary>
    public virtual DbSet<KursGalerie> KursGaleries { get; set; }

    /// <summary>
    ///     Holt oder setzt KursProtokolles
    /// </summary>
    public virtual DbSet<KursProtokolle> KursProtokolles { get; set; }


    /// <summary>
    ///     Holt oder setzt Kursbuches
    /// </summary>
    public virtual DbSet<Kursbuch> Kursbuches { get; set; }


    /// <summary>
    ///     Holt oder setzt KursrichtlinieLHs
    /// </summary>
    public virtual DbSet<KursrichtlinieLH> KursrichtlinieLHs { get; set; }

    /// <summary>
    ///     Holt oder setzt KursrichtlinieLZs
    /// </summary>
    public virtual DbSet<KursrichtlinieLZ> KursrichtlinieLZs { get; set; }

    /// <summary>
    ///     Holt oder setzt KursrichtlinieLZ_Replaces
    /// </summary>
    public virtual DbSet<KursrichtlinieLZ_Replace> KursrichtlinieLZ_Replaces { get; set; }

    /// <summary>
    ///     Holt oder setzt KursrichtlinieSems
    /// </summary>
    public virtual DbSet<KursrichtlinieSem> KursrichtlinieSems { get; set; }

    /// <summary>
    ///     Holt oder setzt Kursrichtlinie_LZSEMs
    /// </summary>
    public virtual DbSet<Kursrichtlinie_LZSEM> Kursrichtlinie_LZSEMs { get; set; }

    /// <summary>
    ///     Holt oder setzt LHs
    /// </summary>
    public virtual DbSet<LH> LHs { get; set; }

    /// <summary>
    ///     Holt oder setzt LHThemenBereiches
    /// </summary>
    public virtual DbSet<LHThemenBereiche> LHThemenBereiches { get; set; }

    /// <summary>
    ///     Holt oder setzt LZs
    /// </summary>
    public virtual DbSet<LZ> LZs { get; set; }

    /// <summary>
    ///     Holt oder setzt LZDetails
    /// </summary>
    public virtual DbSet<LZDetail> LZDetails { get; set; }

    /// <summary>
    ///     Holt oder setzt LZDetailErsatzs
    /// </summary>
    public virtual DbSet<LZDetailErsatz> LZDetailErsatzs { get; set; }

    /// <summary>
    ///     Holt oder setzt LZForms
    /// </summary>
    public virtual DbSet<LZForm> LZForms { get; set; }

    /// <summary>
    ///     Holt oder setzt LZInhalts
    /// </summary>
    public virtual DbSet<LZInhalt> LZInhalts { get; set; }

    /// <summary>
    ///     Holt oder setzt LZThemas
    /// </summary>
    public virtual DbSet<LZThema> LZThemas { get; set; }

    /// <summary>
    ///     Holt oder setzt LZThemaStudiengangs
    /// </summary>
    public virtual DbSet<LZThemaStudiengang> LZThemaStudiengangs { get; set; }

    /// <summary>
    ///     Holt oder setzt Laenders
    /// </summary>
    public virtual DbSet<Laender> Laenders { get; set; }

    /// <summary>
    ///     Holt oder setzt Lands
    /// </summary>
    public virtual DbSet<Land> Lands { get; set; }

    /// <summary>
    ///     Holt oder setzt Lehrforms
    /// </summary>
    public virtual DbSet<Lehrform> Lehrforms { get; set; }

    /// <summary>
    ///     Holt oder setzt Lehrgangsforms
    /// </summary>
    public virtual DbSet<Lehrgangsform> Lehrgangsforms { get; set; }

    /// <summary>
    ///     Holt oder setzt Lizenzs
    /// </summary>
    public virtual DbSet<Lizenz> Lizenzs { get; set; }

    /// <summary>
    ///     Holt oder setzt Moduls
    /// </summary>
    public virtual DbSet<Modul> Moduls { get; set; }

    /// <summary>
    ///     Holt oder setzt ModulAbschlussDokumentes
    /// </summary>
    public virtual DbSet<ModulAbschlussDokumente> ModulAbschlussDokumentes { get; set; }

    /// <summary>
    ///     Holt oder setzt ModulAbschlussDokumenteDokuments
    /// </summary>
    public virtual DbSet<ModulAbschlussDokumenteDokument> ModulAbschlussDokumenteDokuments { get; set; }

    /// <summary>
    ///     Holt oder setzt ModulAbschlussDokumenteDokumentMails
    /// </summary>
    public virtual DbSet<ModulAbschlussDokumenteDokumentMail> ModulAbschlussDokumenteDokumentMails { get; set; }

    /// <summary>
    ///     Holt oder setzt ModulAbschlusskriteria
    /// </summary>
    public virtual DbSet<ModulAbschlusskriterium> ModulAbschlusskriteria { get; set; }

    /// <summary>
    ///     Holt oder setzt ModulDokumentes
    /// </summary>
    public virtual DbSet<ModulDokumente> ModulDokumentes { get; set; }

    /// <summary>
    ///     Holt oder setzt ModulDozents
    /// </summary>
    public virtual DbSet<ModulDozent> ModulDozents { get; set; }

    /// <summary>
    ///     Holt oder setzt ModulEvaluationAntwortTexts
    /// </summary>
    public virtual DbSet<ModulEvaluationAntwortText> ModulEvaluationAntwortTexts { get; set; }

    /// <summary>
    ///     Holt oder setzt ModulEvaluationAntwortens
    /// </summary>
    public virtual DbSet<ModulEvaluationAntworten> ModulEvaluationAntwortens { get; set; }

    /// <summary>
    ///     Holt oder setzt ModulEvaluationFrages
    /// </summary>
    public virtual DbSet<ModulEvaluationFrage> ModulEvaluationFrages { get; set; }

    /// <summary>
    ///     Holt oder setzt ModulEvaluationFrageTyps
    /// </summary>
    public virtual DbSet<ModulEvaluationFrageTyp> ModulEvaluationFrageTyps { get; set; }

    /// <summary>
    ///     Holt oder setzt ModulEvaluationWizardSteps
    /// </summary>
    public virtual DbSet<ModulEvaluationWizardStep> ModulEvaluationWizardSteps { get; set; }

    /// <summary>
    ///     Holt oder setzt ModulGruppes
    /// </summary>
    public virtual DbSet<ModulGruppe> ModulGruppes { get; set; }

    /// <summary>
    ///     Holt oder setzt ModulLZs
    /// </summary>
    public virtual DbSet<ModulLZ> ModulLZs { get; set; }

    /// <summary>
    ///     Holt oder setzt ModulLZDetails
    /// </summary>
    public virtual DbSet<ModulLZDetail> ModulLZDetails { get; set; }

    /// <summary>
    ///     Holt oder setzt ModulLehreinheitTemplates
    /// </summary>
    public virtual DbSet<ModulLehreinheitTemplate> ModulLehreinheitTemplates { get; set; }

    /// <summary>
    ///     Holt oder setzt ModulLehreinheitens
    /// </summary>
    public virtual DbSet<ModulLehreinheiten> ModulLehreinheitens { get; set; }

    /// <summary>
    ///     Holt oder setzt ModulProtokolles
    /// </summary>
    public virtual DbSet<ModulProtokolle> ModulProtokolles { get; set; }

    /// <summary>
    ///     Holt oder setzt ModulPruefungs
    /// </summary>
    public virtual DbSet<ModulPruefung> ModulPruefungs { get; set; }

    /// <summary>
    ///     Holt oder setzt ModulPruefungAnhangs
    /// </summary>
    public virtual DbSet<ModulPruefungAnhang> ModulPruefungAnhangs { get; set; }

    /// <summary>
    ///     Holt oder setzt ModulPruefungKataloges
    /// </summary>
    public virtual DbSet<ModulPruefungKataloge> ModulPruefungKataloges { get; set; }

    /// <summary>
    ///     Holt oder setzt ModulPruefungKlausurs
    /// </summary>
    public virtual DbSet<ModulPruefungKlausur> ModulPruefungKlausurs { get; set; }

    /// <summary>
    ///     Holt oder setzt ModulPruefungKlausurFragens
    /// </summary>
    public virtual DbSet<ModulPruefungKlausurFragen> ModulPruefungKlausurFragens { get; set; }

    /// <summary>
    ///     Holt oder setzt ModulPruefungKlausurSemEinheits
    /// </summary>
    public virtual DbSet<ModulPruefungKlausurSemEinheit> ModulPruefungKlausurSemEinheits { get; set; }

    /// <summary>
    ///     Holt oder setzt ModulSeminares
    /// </summary>
    public virtual DbSet<ModulSeminare> ModulSeminares { get; set; }

    /// <summary>
    ///     Holt oder setzt ModulVerantwortlichers
    /// </summary>
    public virtual DbSet<ModulVerantwortlicher> ModulVerantwortlichers { get; set; }

    /// <summary>
    ///     Holt oder setzt ModulVersions
    /// </summary>
    public virtual DbSet<ModulVersion> ModulVersions { get; set; }

    /// <summary>
    ///     Holt oder setzt ModulVoraussetzungens
    /// </summary>
    public virtual DbSet<ModulVoraussetzungen> ModulVoraussetzungens { get; set; }

    /// <summary>
    ///     Holt oder setzt ModulWissenseinheitens
    /// </summary>
    public virtual DbSet<ModulWissenseinheiten> ModulWissenseinheitens { get; set; }

    /// <summary>
    ///     Holt oder setzt Modultyps
    /// </summary>
    public virtual DbSet<Modultyp> Modultyps { get; set; }

    /// <summary>
    ///     Holt oder setzt OberFachrichtungenGasthoerers
    /// </summary>
    public virtual DbSet<OberFachrichtungenGasthoerer> OberFachrichtungenGasthoerers { get; set; }

    /// <summary>
    ///     Holt oder setzt People
    /// </summary>
    public virtual DbSet<Person> People { get; set; }

    /// <summary>
    ///     Holt oder setzt PersonQualifikations
    /// </summary>
    public virtual DbSet<PersonQualifikation> PersonQualifikations { get; set; }

    /// <summary>
    ///     Holt oder setzt PruefungTyps
    /// </summary>
    public virtual DbSet<PruefungTyp> PruefungTyps { get; set; }

    /// <summary>
    ///     Holt oder setzt Pruefungsamts
    /// </summary>
    public virtual DbSet<Pruefungsamt> Pruefungsamts { get; set; }

    /// <summary>
    ///     Holt oder setzt PruefungsamtArts
    /// </summary>
    public virtual DbSet<PruefungsamtArt> PruefungsamtArts { get; set; }

    /// <summary>
    ///     Holt oder setzt Pruefungstermines
    /// </summary>
    public virtual DbSet<Pruefungstermine> Pruefungstermines { get; set; }

    /// <summary>
    ///     Holt oder setzt Pushs
    /// </summary>
    public virtual DbSet<Push> Pushs { get; set; }

    /// <summary>
    ///     Holt oder setzt PushSettings
    /// </summary>
    public virtual DbSet<PushSetting> PushSettings { get; set; }

    /// <summary>
    ///     Holt oder setzt Rabatthoehes
    /// </summary>
    public virtual DbSet<Rabatthoehe> Rabatthoehes { get; set; }

    /// <summary>
    ///     Holt oder setzt Rabattpartners
    /// </summary>
    public virtual DbSet<Rabattpartner> Rabattpartners { get; set; }

    /// <summary>
    ///     Holt oder setzt RabattpartnerFachbereiches
    /// </summary>
    public virtual DbSet<RabattpartnerFachbereiche> RabattpartnerFachbereiches { get; set; }

    /// <summary>
    ///     Holt oder setzt RabattpartnerKursstarts
    /// </summary>
    public virtual DbSet<RabattpartnerKursstart> RabattpartnerKursstarts { get; set; }

    /// <summary>
    ///     Holt oder setzt RabattpartnerStudiengaenges
    /// </summary>
    public virtual DbSet<RabattpartnerStudiengaenge> RabattpartnerStudiengaenges { get; set; }

    /// <summary>
    ///     Holt oder setzt Rechnungskreis
    /// </summary>
    public virtual DbSet<Rechnungskrei> Rechnungskreis { get; set; }

    /// <summary>
    ///     Holt oder setzt Revisions
    /// </summary>
    public virtual DbSet<Revision> Revisions { get; set; }

    /// <summary>
    ///     Holt oder setzt Ruhezeitens
    /// </summary>
    public virtual DbSet<Ruhezeiten> Ruhezeitens { get; set; }

    /// <summary>
    ///     Holt oder setzt ScheduleIntervalls
    /// </summary>
    public virtual DbSet<ScheduleIntervall> ScheduleIntervalls { get; set; }

    /// <summary>
    ///     Holt oder setzt ScheduleTyps
    /// </summary>
    public virtual DbSet<ScheduleTyp> ScheduleTyps { get; set; }

    /// <summary>
    ///     Holt oder setzt Schwesterkurs
    /// </summary>
    public virtual DbSet<Schwesterkur> Schwesterkurs { get; set; }

    /// <summary>
    ///     Holt oder setzt Seminars
    /// </summary>
    public virtual DbSet<Seminar> Seminars { get; set; }

    /// <summary>
    ///     Holt oder setzt SeminarConfigs
    /// </summary>
    public virtual DbSet<SeminarConfig> SeminarConfigs { get; set; }

    /// <summary>
    ///     Holt oder setzt SeminarDetails
    /// </summary>
    public virtual DbSet<SeminarDetail> SeminarDetails { get; set; }

    /// <summary>
    ///     Holt oder setzt SeminarDozs
    /// </summary>
    public virtual DbSet<SeminarDoz> SeminarDozs { get; set; }

    /// <summary>
    ///     Holt oder setzt SeminarDozArbeitsprotokolls
    /// </summary>
    public virtual DbSet<SeminarDozArbeitsprotokoll> SeminarDozArbeitsprotokolls { get; set; }

    /// <summary>
    ///     Holt oder setzt SeminarDozEinladungs
    /// </summary>
    public virtual DbSet<SeminarDozEinladung> SeminarDozEinladungs { get; set; }

    /// <summary>
    ///     Holt oder setzt SeminarDozEinladungAlternativTermins
    /// </summary>
    public virtual DbSet<SeminarDozEinladungAlternativTermin> SeminarDozEinladungAlternativTermins { get; set; }

    /// <summary>
    ///     Holt oder setzt SeminarDozEinladungPotenziells
    /// </summary>
    public virtual DbSet<SeminarDozEinladungPotenziell> SeminarDozEinladungPotenziells { get; set; }

    /// <summary>
    ///     Holt oder setzt SeminarDozModulDokumentes
    /// </summary>
    public virtual DbSet<SeminarDozModulDokumente> SeminarDozModulDokumentes { get; set; }

    /// <summary>
    ///     Holt oder setzt SeminarDozStudgangs
    /// </summary>
    public virtual DbSet<SeminarDozStudgang> SeminarDozStudgangs { get; set; }

    /// <summary>
    ///     Holt oder setzt SeminarDozStundenSatzs
    /// </summary>
    public virtual DbSet<SeminarDozStundenSatz> SeminarDozStundenSatzs { get; set; }

    /// <summary>
    ///     Holt oder setzt SeminarEinheits
    /// </summary>
    public virtual DbSet<SeminarEinheit> SeminarEinheits { get; set; }

    /// <summary>
    ///     Holt oder setzt SeminarEinheitBetreuers
    /// </summary>
    public virtual DbSet<SeminarEinheitBetreuer> SeminarEinheitBetreuers { get; set; }

    /// <summary>
    ///     Holt oder setzt SeminarEinheitDetails
    /// </summary>
    public virtual DbSet<SeminarEinheitDetail> SeminarEinheitDetails { get; set; }

    /// <summary>
    ///     Holt oder setzt SeminarEinheitDetailBetreuers
    /// </summary>
    public virtual DbSet<SeminarEinheitDetailBetreuer> SeminarEinheitDetailBetreuers { get; set; }

    /// <summary>
    ///     Holt oder setzt SeminarEinheitDetailDozents
    /// </summary>
    public virtual DbSet<SeminarEinheitDetailDozent> SeminarEinheitDetailDozents { get; set; }

    /// <summary>
    ///     Holt oder setzt SeminarEinheitDetailModuls
    /// </summary>
    public virtual DbSet<SeminarEinheitDetailModul> SeminarEinheitDetailModuls { get; set; }

    /// <summary>
    ///     Holt oder setzt SeminarEinheitDozentOrgs
    /// </summary>
    public virtual DbSet<SeminarEinheitDozentOrg> SeminarEinheitDozentOrgs { get; set; }

    /// <summary>
    ///     Holt oder setzt SeminarEinheitKursFilters
    /// </summary>
    public virtual DbSet<SeminarEinheitKursFilter> SeminarEinheitKursFilters { get; set; }

    /// <summary>
    ///     Holt oder setzt SeminarEinheitRaeumes
    /// </summary>
    public virtual DbSet<SeminarEinheitRaeume> SeminarEinheitRaeumes { get; set; }

    /// <summary>
    ///     Holt oder setzt SeminarEinheitSkripts
    /// </summary>
    public virtual DbSet<SeminarEinheitSkript> SeminarEinheitSkripts { get; set; }

    /// <summary>
    ///     Holt oder setzt SeminarForms
    /// </summary>
    public virtual DbSet<SeminarForm> SeminarForms { get; set; }

    /// <summary>
    ///     Holt oder setzt SeminarFreizeits
    /// </summary>
    public virtual DbSet<SeminarFreizeit> SeminarFreizeits { get; set; }

    /// <summary>
    ///     Holt oder setzt SeminarOrts
    /// </summary>
    public virtual DbSet<SeminarOrt> SeminarOrts { get; set; }

    /// <summary>
    ///     Holt oder setzt SeminarOrtBeginns
    /// </summary>
    public virtual DbSet<SeminarOrtBeginn> SeminarOrtBeginns { get; set; }

    /// <summary>
    ///     Holt oder setzt SeminarOrtDokumentes
    /// </summary>
    public virtual DbSet<SeminarOrtDokumente> SeminarOrtDokumentes { get; set; }

    /// <summary>
    ///     Holt oder setzt SeminarRaums
    /// </summary>
    public virtual DbSet<SeminarRaum> SeminarRaums { get; set; }

    /// <summary>
    ///     Holt oder setzt SeminarRaumStandorts
    /// </summary>
    public virtual DbSet<SeminarRaumStandort> SeminarRaumStandorts { get; set; }

    /// <summary>
    ///     Holt oder setzt SeminarSkripts
    /// </summary>
    public virtual DbSet<SeminarSkript> SeminarSkripts { get; set; }

    /// <summary>
    ///     Holt oder setzt SeminarStatusBerechnungs
    /// </summary>
    public virtual DbSet<SeminarStatusBerechnung> SeminarStatusBerechnungs { get; set; }

    /// <summary>
    ///     Holt oder setzt SeminarStatusDetails
    /// </summary>
    public virtual DbSet<SeminarStatusDetail> SeminarStatusDetails { get; set; }

    /// <summary>
    ///     Holt oder setzt SeminarTemplateRaeumes
    /// </summary>
    public virtual DbSet<SeminarTemplateRaeume> SeminarTemplateRaeumes { get; set; }

    /// <summary>
    ///     Holt oder setzt SeminarVerantwortliches
    /// </summary>
    public virtual DbSet<SeminarVerantwortlich> SeminarVerantwortliches { get; set; }

    /// <summary>
    ///     Holt oder setzt SeminarVorbereitungStatuses
    /// </summary>
    public virtual DbSet<SeminarVorbereitungStatus> SeminarVorbereitungStatuses { get; set; }

    /// <summary>
    ///     Holt oder setzt Signaturs
    /// </summary>
    public virtual DbSet<Signatur> Signaturs { get; set; }
    #endregion
}
