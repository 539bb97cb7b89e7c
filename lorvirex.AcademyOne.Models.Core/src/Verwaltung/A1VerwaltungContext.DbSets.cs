/*
 * Exposes each entity type of A1VerwaltungContext as an Entity Framework Core DbSet property.
 * Through these sets, callers query, add, change and remove rows of that entity. The properties
 * hold no logic. DbContext assigns each settable DbSet property when a context instance is
 * created. All sets on one instance share its change tracker and database connection, so changes
 * staged through several sets are written together by a single SaveChanges call on that instance.
 * Each property is virtual, so a test double can override it.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

public partial class A1VerwaltungContext : DbContext
{
    /// <summary>
    /// Queries composed on a set run only when enumerated, for example by ToList, First or foreach,
    /// and are translated to SQL. Applying Where before enumeration keeps filtering in the database
    /// instead of loading every row into memory.
    /// </summary>
    public virtual DbSet<Sozialstatus> Sozialstatuses { get; set; }

    /// <summary>
    /// The public setter is what lets DbContext assign a set to this property while the context is
    /// being constructed, so callers find it non-null without creating it themselves.
    /// </summary>
    public virtual DbSet<Stadt> Stadts { get; set; }

    public virtual DbSet<Status> Statuses { get; set; }

    /// <summary>
    /// Entities returned by a query on a set are tracked by default, so edits to their properties
    /// are detected and written at SaveChanges. Read-only queries can call AsNoTracking to skip
    /// snapshotting and identity resolution.
    /// </summary>
    public virtual DbSet<StatusVerlauf> StatusVerlaufs { get; set; }

    /// <summary>
    /// Find on a set first looks for an entity with that key that the context already tracks, and
    /// queries the database only when none is found. It returns null when no row matches.
    /// </summary>
    public virtual DbSet<Student> Students { get; set; }

    public virtual DbSet<StudentAkten> StudentAktens { get; set; }

    public virtual DbSet<StudentAktenAktionen> StudentAktenAktionens { get; set; }

    /// <summary>
    /// Add on a set only marks the entity as Added in the change tracker. No INSERT happens until
    /// SaveChanges runs on the same context instance, and a context that is discarded before then
    /// loses the pending row.
    /// </summary>
    public virtual DbSet<StudentAktenBPBewerberMatch> StudentAktenBPBewerberMatches { get; set; }

    public virtual DbSet<StudentAktenBPKontaktBewerberMatch> StudentAktenBPKontaktBewerberMatches { get; set; }

    public virtual DbSet<StudentAktenBemerkung> StudentAktenBemerkungs { get; set; }

    /// <summary>
    /// Remove marks an entity for deletion at SaveChanges. Whether related rows are deleted along
    /// with it or block the delete depends on the delete behavior configured for that relationship.
    /// </summary>
    public virtual DbSet<StudentAktenBemerkungUpload> StudentAktenBemerkungUploads { get; set; }

    public virtual DbSet<StudentAktenBemerkungWeitereUpload> StudentAktenBemerkungWeitereUploads { get; set; }

    public virtual DbSet<StudentAktenBewerbung> StudentAktenBewerbungs { get; set; }

    public virtual DbSet<StudentAktenBewerbungPLZ> StudentAktenBewerbungPLZs { get; set; }

    public virtual DbSet<StudentAktenBewerbungUpload> StudentAktenBewerbungUploads { get; set; }

    public virtual DbSet<StudentAktenFortschrittGruppe> StudentAktenFortschrittGruppes { get; set; }

    public virtual DbSet<StudentAktenPraxisbetrieb> StudentAktenPraxisbetriebs { get; set; }

    /// <summary>
    /// A context and its sets must not be used by two operations at once. Each async query should
    /// be awaited before the next one starts on the same instance, or EF Core throws.
    /// </summary>
    public virtual DbSet<StudentAktenProtokoll> StudentAktenProtokolls { get; set; }

    public virtual DbSet<StudentAktenVertragRuecktrittGruende> StudentAktenVertragRuecktrittGruendes { get; set; }

    public virtual DbSet<StudentAktionen> StudentAktionens { get; set; }

    public virtual DbSet<StudentKrankenkasseMeldungen> StudentKrankenkasseMeldungens { get; set; }

    public virtual DbSet<StudentKur> StudentKurs { get; set; }

    public virtual DbSet<StudentKursAbschlussDokumente> StudentKursAbschlussDokumentes { get; set; }

    public virtual DbSet<StudentKursAbschlussDokumenteArchiv> StudentKursAbschlussDokumenteArchivs { get; set; }

    public virtual DbSet<StudentKursAbschlussDokumenteDokument> StudentKursAbschlussDokumenteDokuments { get; set; }

    public virtual DbSet<StudentKursEvaluation> StudentKursEvaluations { get; set; }

    /// <summary>
    /// Within one context, two queries that return the same key yield the same object instance,
    /// because the change tracker resolves identity. If a query loads the row with key 5 and a
    /// later query on this set returns key 5 again, both results are that one object.
    /// </summary>
    public virtual DbSet<StudentKursGebuehr> StudentKursGebuehrs { get; set; }

    public virtual DbSet<StudentKursModulEvaluation> StudentKursModulEvaluations { get; set; }

    public virtual DbSet<StudentKursNote> StudentKursNotes { get; set; }

    public virtual DbSet<StudentKursProtokolle> StudentKursProtokolles { get; set; }

    public virtual DbSet<StudentKursSonderflag> StudentKursSonderflags { get; set; }

    public virtual DbSet<StudentReservierung> StudentReservierungs { get; set; }

    public virtual DbSet<StudentSeminar> StudentSeminars { get; set; }

    public virtual DbSet<StudentSeminarReservierung> StudentSeminarReservierungs { get; set; }

    public virtual DbSet<StudentVoraussetzungen> StudentVoraussetzungens { get; set; }

    public virtual DbSet<StudentVoraussetzungenUpload> StudentVoraussetzungenUploads { get; set; }

    public virtual DbSet<StudentVoraussetzungenUploadStatus> StudentVoraussetzungenUploadStatuses { get; set; }

    public virtual DbSet<StudentVoraussetzungenUploadsUnterschriften> StudentVoraussetzungenUploadsUnterschriftens { get; set; }

    public virtual DbSet<StudiengangAufbaumodul> StudiengangAufbaumoduls { get; set; }

    public virtual DbSet<StudiengangQualifikation> StudiengangQualifikations { get; set; }

    public virtual DbSet<Studiengang_Optionen> Studiengang_Optionens { get; set; }

    public virtual DbSet<Studienmaterial> Studienmaterials { get; set; }

    public virtual DbSet<StudienverlaufDokumente> StudienverlaufDokumentes { get; set; }

    public virtual DbSet<StudiumDokumente> StudiumDokumentes { get; set; }

    public virtual DbSet<StudiumLH> StudiumLHs { get; set; }

    public virtual DbSet<StudiumLHModul> StudiumLHModuls { get; set; }

    public virtual DbSet<StudiumLZ> StudiumLZs { get; set; }

    /// <summary>
    /// The property name StudiumLZData does not follow the pattern of entity name plus s, so code
    /// must use it as written. By convention the DbSet property name is also the default table
    /// name, so renaming it can change the mapped table unless a table name is set explicitly.
    /// </summary>
    public virtual DbSet<StudiumLZDatum> StudiumLZData { get; set; }

    public virtual DbSet<StudiumLZModule> StudiumLZModules { get; set; }

    public virtual DbSet<StudiumLZModuleVersuche> StudiumLZModuleVersuches { get; set; }

    public virtual DbSet<StudiumLZSemEinheit> StudiumLZSemEinheits { get; set; }

    public virtual DbSet<StudiumLZThema> StudiumLZThemas { get; set; }

    public virtual DbSet<StudiumSem> StudiumSems { get; set; }

    public virtual DbSet<StudiumSemFehlendeSeminare> StudiumSemFehlendeSeminares { get; set; }

    public virtual DbSet<Studiumsart> Studiumsarts { get; set; }

    public virtual DbSet<Switchboard_Item> Switchboard_Items { get; set; }

    public virtual DbSet<TB> TBs { get; set; }

    public virtual DbSet<TBAbhaengigkeitBlatt> TBAbhaengigkeitBlatts { get; set; }

    public virtual DbSet<TBArt> TBArts { get; set; }

    public virtual DbSet<TBAuswahl> TBAuswahls { get; set; }

    public virtual DbSet<TBAuswahlArt> TBAuswahlArts { get; set; }

    public virtual DbSet<TBGrafik> TBGrafiks { get; set; }

    public virtual DbSet<TBSteuerfeldGroup> TBSteuerfeldGroups { get; set; }

    public virtual DbSet<TBSteuerfelder> TBSteuerfelders { get; set; }

    public virtual DbSet<TBVergleich> TBVergleiches { get; set; }

    public virtual DbSet<Taetigkeit> Taetigkeits { get; set; }

    public virtual DbSet<TeilZahlungen> TeilZahlungens { get; set; }

    public virtual DbSet<TeilnehmerAnschreiben> TeilnehmerAnschreibens { get; set; }

    public virtual DbSet<TeilnehmerBemerkungen> TeilnehmerBemerkungens { get; set; }

    public virtual DbSet<TeilnehmerDokumente> TeilnehmerDokumentes { get; set; }

    public virtual DbSet<TeilnehmerDokumenteStatus> TeilnehmerDokumenteStatuses { get; set; }

    public virtual DbSet<TeilnehmerDokumenteTyp> TeilnehmerDokumenteTyps { get; set; }

    public virtual DbSet<TeilnehmerDokumenteUpload> TeilnehmerDokumenteUploads { get; set; }

    public virtual DbSet<TeilnehmerModule> TeilnehmerModules { get; set; }

    public virtual DbSet<TeilnehmerWorkshop> TeilnehmerWorkshops { get; set; }

    /// <summary>
    /// TemplatePruefungskriteria is the set for TemplatePruefungskriterium. Code that reaches it by
    /// reflection or by name has to use this exact spelling.
    /// </summary>
    public virtual DbSet<TemplatePruefungskriterium> TemplatePruefungskriteria { get; set; }

    public virtual DbSet<TemplateRabattsystem> TemplateRabattsystems { get; set; }

    public virtual DbSet<TemplateStudiengang> TemplateStudiengangs { get; set; }

    public virtual DbSet<TemplateStudiengangAbschlussTyp> TemplateStudiengangAbschlussTyps { get; set; }

    public virtual DbSet<TemplateStudiengangBereich> TemplateStudiengangBereiches { get; set; }

    public virtual DbSet<TemplateStudiengangBildungspartnerAnsprechpartner> TemplateStudiengangBildungspartnerAnsprechpartners { get; set; }

    public virtual DbSet<TemplateStudiengangDokumente> TemplateStudiengangDokumentes { get; set; }

    public virtual DbSet<TemplateStudiengangDozent> TemplateStudiengangDozents { get; set; }

    public virtual DbSet<TemplateStudiengangModule> TemplateStudiengangModules { get; set; }

    public virtual DbSet<TemplateStudiengangPraxisbetriebe> TemplateStudiengangPraxisbetriebes { get; set; }

    public virtual DbSet<TemplateStudiengangPrognose> TemplateStudiengangPrognoses { get; set; }

    public virtual DbSet<TemplateStudiengangProtokolle> TemplateStudiengangProtokolles { get; set; }

    public virtual DbSet<TemplateStudiengangPruefung> TemplateStudiengangPruefungs { get; set; }

    public virtual DbSet<TemplateStudiengangPruefungKataloge> TemplateStudiengangPruefungKataloges { get; set; }

    public virtual DbSet<TemplateStudiengangRabatt> TemplateStudiengangRabatts { get; set; }

    public virtual DbSet<TemplateStudiengangStandorte> TemplateStudiengangStandortes { get; set; }

    public virtual DbSet<TemplateStudiengangSuggestion> TemplateStudiengangSuggestions { get; set; }

    public virtual DbSet<TemplateStudiengangVarianten> TemplateStudiengangVariantens { get; set; }

    public virtual DbSet<TemplateStudiengangVariantenStandorte> TemplateStudiengangVariantenStandortes { get; set; }

    public virtual DbSet<TemplateStudiengangVariantenVerlaufsplan> TemplateStudiengangVariantenVerlaufsplans { get; set; }

    public virtual DbSet<TemplateStudiengangVoraussetzungen> TemplateStudiengangVoraussetzungens { get; set; }

    /// <summary>
    /// A DbSet is a query root that implements IQueryable, so filters, projections and ordering
    /// composed on it stay deferred. Selecting only needed columns with Select avoids materializing
    /// and tracking whole entities.
    /// </summary>
    public virtual DbSet<TextRessourceType> TextRessourceTypes { get; set; }

    public virtual DbSet<TextRessourcen> TextRessourcens { get; set; }

    public virtual DbSet<ThemenBereiche> ThemenBereiches { get; set; }

    public virtual DbSet<TxtBATDok> TxtBATDoks { get; set; }

    public virtual DbSet<TxtBausteinAbsatz> TxtBausteinAbsatzs { get; set; }

    public virtual DbSet<TxtBausteinAbsatzTabelle> TxtBausteinAbsatzTabelles { get; set; }

    public virtual DbSet<TxtBausteinOption> TxtBausteinOptions { get; set; }

    public virtual DbSet<TxtBausteinTyp> TxtBausteinTyps { get; set; }

    public virtual DbSet<TxtBausteinWertabfrage> TxtBausteinWertabfrages { get; set; }

    public virtual DbSet<TxtDokumente> TxtDokumentes { get; set; }

    public virtual DbSet<TxtDokumenteAbfragen> TxtDokumenteAbfragens { get; set; }

    public virtual DbSet<TxtDokumenteFachbereich> TxtDokumenteFachbereiches { get; set; }

    public virtual DbSet<TxtDokumenteStudiengang> TxtDokumenteStudiengangs { get; set; }

    public virtual DbSet<TxtDokumenteVorlage> TxtDokumenteVorlages { get; set; }

    public virtual DbSet<TxtDokumenteVorlageMail> TxtDokumenteVorlageMails { get; set; }

    public virtual DbSet<TxtRefBlatt> TxtRefBlatts { get; set; }

    public virtual DbSet<TxtRefDokumenteAbfragen> TxtRefDokumenteAbfragens { get; set; }

    public virtual DbSet<TxtRefKnoten> TxtRefKnotens { get; set; }

    public virtual DbSet<Urlaubssemester> Urlaubssemesters { get; set; }

    public virtual DbSet<VersandArt> VersandArts { get; set; }

    /// <summary>
    /// The entity type here is Versandforman while the property is Versandformen.
    /// Set&lt;Versandforman&gt;() on the context and this property both address the same entity
    /// type.
    /// </summary>
    public virtual DbSet<Versandforman> Versandformen { get; set; }

    public virtual DbSet<Voraussetzungen> Voraussetzungens { get; set; }

    public virtual DbSet<VoraussetzungenAbhaengigkeiten> VoraussetzungenAbhaengigkeitens { get; set; }

    public virtual DbSet<VoraussetzungenGruppe> VoraussetzungenGruppes { get; set; }

    public virtual DbSet<Zahlform> Zahlforms { get; set; }

    /// <summary>
    /// Local on a set lists only entities this context already tracks, including added ones not yet
    /// saved, and never reads the database. On a fresh context it is empty until a query, Attach or
    /// Add fills it.
    /// </summary>
    public virtual DbSet<Zahlung> Zahlungs { get; set; }

    public virtual DbSet<ZahlungBemerkungen> ZahlungBemerkungens { get; set; }

    public virtual DbSet<ZahlungRL> ZahlungRLs { get; set; }

    public virtual DbSet<ZahlungsDokTyp> ZahlungsDokTyps { get; set; }

    public virtual DbSet<ZahlungsDokumente> ZahlungsDokumentes { get; set; }

    public virtual DbSet<Zahlungsweise> Zahlungsweises { get; set; }

    public virtual DbSet<Zulassungswege> Zulassungsweges { get; set; }

    /// <summary>
    /// Lookup-style sets such as the lst_ ones are read through the same change tracker as every
    /// other set. Loading one of them without AsNoTracking keeps each returned row tracked for the
    /// lifetime of the context.
    /// </summary>
    public virtual DbSet<lst_Abschlusskriterium> lst_Abschlusskriteria { get; set; }

    public virtual DbSet<lst_Anrede> lst_Anredes { get; set; }

    public virtual DbSet<lst_DokTyp> lst_DokTyps { get; set; }

    public virtual DbSet<lst_Kuendigungart> lst_Kuendigungarts { get; set; }

    public virtual DbSet<lst_LZForm_Gruppe> lst_LZForm_Gruppes { get; set; }

    public virtual DbSet<lst_Leistung> lst_Leistungs { get; set; }

    public virtual DbSet<lst_Param> lst_Params { get; set; }

    public virtual DbSet<lst_Pruefungskriterium> lst_Pruefungskriteria { get; set; }

    public virtual DbSet<lst_Qualifikation> lst_Qualifikations { get; set; }

    public virtual DbSet<lst_Ressort> lst_Ressorts { get; set; }

    public virtual DbSet<lst_Rolle> lst_Rolles { get; set; }

    /// <summary>
    /// Attach on a set starts tracking an entity as Unchanged without querying. A later property
    /// change then produces an UPDATE of the changed columns only, while an entity with no key
    /// value set is treated as Added instead.
    /// </summary>
    public virtual DbSet<lst_SemTab> lst_SemTabs { get; set; }

    public virtual DbSet<lst_SeminarTag> lst_SeminarTags { get; set; }

    public virtual DbSet<lst_StudiengebuehrArt> lst_StudiengebuehrArts { get; set; }

    public virtual DbSet<lst_Titel> lst_Titels { get; set; }

    public virtual DbSet<lst_TxtBoolOperator> lst_TxtBoolOperators { get; set; }

    public virtual DbSet<lst_TxtDokumententyp> lst_TxtDokumententyps { get; set; }

    public virtual DbSet<lst_TxtDokumententypPfad> lst_TxtDokumententypPfads { get; set; }

    public virtual DbSet<lst_TxtOperator> lst_TxtOperators { get; set; }

    public virtual DbSet<lst_TxtVerlaufTabelle> lst_TxtVerlaufTabelles { get; set; }

    public virtual DbSet<lst_Wochentag> lst_Wochentags { get; set; }

    /// <summary>
    /// Navigation properties on entities from this set are not filled by a plain query. Include, or
    /// another loading mechanism enabled on the context, is needed before related references and
    /// collections are populated.
    /// </summary>
    public virtual DbSet<templ_LH> templ_LHs { get; set; }

    public virtual DbSet<templ_LH_SNAP> templ_LH_SNAPs { get; set; }

    public virtual DbSet<templ_LZ> templ_LZs { get; set; }

    public virtual DbSet<templ_LZD_Seminar> templ_LZD_Seminars { get; set; }

    public virtual DbSet<templ_LZDetail> templ_LZDetails { get; set; }

    public virtual DbSet<templ_LZDetailErsatz> templ_LZDetailErsatzs { get; set; }

    public virtual DbSet<templ_LZDetail_Achievement> templ_LZDetail_Achievements { get; set; }

    public virtual DbSet<templ_LZInhalt> templ_LZInhalts { get; set; }

    /// <summary>
    /// SaveChanges writes inserts, updates and deletes staged through all of these sets inside one
    /// transaction by default with relational providers. If any statement fails, none of the
    /// changes are committed, and the tracked entities keep their pending states.
    /// </summary>
    public virtual DbSet<templ_SeminarStudgang> templ_SeminarStudgangs { get; set; }
}
