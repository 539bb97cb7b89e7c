/*
 * Maps table TemplateStudiengang, whose primary key is a string of at most six characters that
 * dependent entities reference through their own foreign keys. Most scalar members are nullable
 * numeric, flag, date and text columns, and the class neither computes nor checks anything between
 * them. Six int? columns are optional foreign keys for the reference navigations below. Each
 * ICollection member is the inverse end of a relationship whose foreign key lives on the dependent
 * type, and each [InverseProperty] string must exactly match that type's navigation name so that
 * EF Core pairs both ends into one relationship.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

/// <summary>
/// The table name and each index name are used exactly as written, so editing one renames that
/// object in migrations or breaks the mapping to an existing database.
/// </summary>
[Table("TemplateStudiengang")]
[Index("STUDGANGKEY", Name = "TemplateStudiengang$StudgangKEY", IsUnique = true)]
[Index("Bereich", Name = "TemplateStudiengang$TemplateStudiengangBereichTemplateStudiengang")]
[Index("Studiengang", Name = "TemplateStudiengang$TemplateStudiengangStudiengang")]
public class TemplateStudiengang
{
    /// <summary>
    /// String keys get no generated value by convention, so the application must assign this before
    /// SaveChanges. The null! initializer only silences the nullable warning and leaves the value
    /// null on a new instance.
    /// </summary>
    [Key]
    [StringLength(6)]
    public string STUDGANGKEY { get; set; } = null!;

    [StringLength(255)]
    public string? Studiengang { get; set; }

    public bool? Anm_Online { get; set; }

    /// <summary>
    /// Optional foreign key of LehrgangsformNavigation, so a null value means no Lehrgangsform row
    /// is linked.
    /// </summary>
    public int? Lehrgangsform { get; set; }

    /// <summary>
    /// Optional foreign key of BereichNavigation, matched against TemplateStudiengangBereich.id and
    /// also covered by the class-level index.
    /// </summary>
    public int? Bereich { get; set; }

    public int? ZFU { get; set; }

    [StringLength(100)]
    public string? Abschluss { get; set; }

    [StringLength(100)]
    public string? AbschlussMann { get; set; }

    [StringLength(100)]
    public string? AbschlussFrau { get; set; }

    /// <summary>
    /// A plain int? column with no navigation or foreign-key setup, so EF Core does not check it
    /// against any table.
    /// </summary>
    public int? Institut { get; set; }

    /// <summary>
    /// The Gebuehr columns and their related bool? flags are separate nullable values, and nothing
    /// in this class chooses between them or derives one from another.
    /// </summary>
    public float? Gebuehr100 { get; set; }

    public float? Gebuehrerm { get; set; }

    public float? olGebuehr100 { get; set; }

    public float? olGebuehrerm { get; set; }

    public int? GebuehrPruefung { get; set; }

    public bool? Pruefungsgebuehr { get; set; }

    /// <summary>
    /// Byte columns range from 0 to 255. A larger int must be cast to fit, and in an unchecked
    /// context (byte)300 yields 44.
    /// </summary>
    public byte? DauerMonate { get; set; }

    public byte? DauerTage { get; set; }

    public int? RuheZeitMaxMonate { get; set; }

    public int? RuhezeitMaxAnzahl { get; set; }

    public bool? Ruhezeit { get; set; }

    public bool? IHK { get; set; }

    public bool? Ausbildungsstudiengang { get; set; }

    public bool? Aktiv { get; set; }

    /// <summary>
    /// Beginn is free text of up to 50 characters rather than a date, so no parsing or range check
    /// happens here.
    /// </summary>
    [StringLength(50)]
    public string? Beginn { get; set; }

    public bool? Rate { get; set; }

    public bool? Offline { get; set; }

    public bool? Online { get; set; }

    public bool? ermaessigung { get; set; }

    public int? MaxTeilnehmer { get; set; }

    public bool? SeminarStudiengang { get; set; }

    public bool? fuerStudent { get; set; }

    public bool? ErmaessigungFuerStudent { get; set; }

    public bool? ZahlungenOnlineAnzeigen { get; set; }

    public bool? LerngruppeOnlineAnzeigen { get; set; }

    [StringLength(255)]
    public string? Speicherort { get; set; }

    public float? Skonto { get; set; }

    public bool? GebuehrenInProzent { get; set; }

    public float? RabattDoppelanmeldung { get; set; }

    public int? RabattDoppelTyp { get; set; }

    public int? LaufzeitNormal { get; set; }

    public int? LaufzeitMax { get; set; }

    public bool? LMExist { get; set; }

    public float? LMGebuehr { get; set; }

    public float? LMOnline { get; set; }

    public float? LMSozStatus { get; set; }

    public float? LMOnlineSozStatus { get; set; }

    public bool? Rsys_Online { get; set; }

    public bool? Rsys_SozStatus { get; set; }

    public bool? Rsys_OnlineSozStatus { get; set; }

    public float? Kursgebuehr { get; set; }

    public float? RabattOnline { get; set; }

    public float? RabattSozStatus { get; set; }

    public float? RabattOnlineSozStatus { get; set; }

    public bool? PruefungOnlineAnzeigen { get; set; }

    public bool? Fernstudium { get; set; }

    public bool? Diplom { get; set; }

    public bool? Zeugnis { get; set; }

    public bool? Zertifikat { get; set; }

    public bool? Lizenz { get; set; }

    public bool? Abschlussbescheinigung { get; set; }

    public bool? Abschiedsbrief { get; set; }

    /// <summary>
    /// From LCID on, several members are non-nullable value types, so their columns are required. A
    /// new instance holds 0 or false for each of them until assigned, and that value is saved if
    /// the member is left alone.
    /// </summary>
    public int LCID { get; set; }

    public bool HasMwSt { get; set; }

    public float MwStHotel { get; set; }

    public float GebuehrHV { get; set; }

    [StringLength(255)]
    public string? Standort { get; set; }

    public bool? Community { get; set; }

    public bool? externeVerwaltung { get; set; }

    public bool? AutoAbs { get; set; }

    public bool? PreisePublic { get; set; }

    public bool KundenRabatt { get; set; }

    public int EinsendeArbeitenFristTage { get; set; }

    public bool UseModules { get; set; }

    public int? A1InteressentStudiengangId { get; set; }

    public int EinsendearbeitFristArt { get; set; }

    public bool UseBetreuungszeitraum { get; set; }

    public int DefaultBetreuungszeitraum { get; set; }

    public float MwSt { get; set; }

    [StringLength(100)]
    public string? Buchhaltungskonto { get; set; }

    public int? AnzahlWochenPassivToAbs { get; set; }

    public int? AnzahlWochenAktivToPassiv { get; set; }

    /// <summary>
    /// Optional foreign key of KostenstelleNavigation, pointing at Kostenstellen.
    /// </summary>
    public int? Kostenstelle { get; set; }

    public bool ModulareDarstellung { get; set; }

    /// <summary>
    /// Creditspoints and the grading values further down are double, so they map to
    /// double-precision columns, whereas the float members map to single precision.
    /// </summary>
    public double? Creditspoints { get; set; }

    public int? Notenschluessel { get; set; }

    public string? StudienfachKombination { get; set; }

    public bool? FuerHochschulstatistik { get; set; }

    public string? HinweisTextPruefung { get; set; }

    [StringLength(50)]
    public string? StudiengangSchluessel { get; set; }

    public DateTime? PruefungsOrdnungsVersion { get; set; }

    public int? Kostentraeger { get; set; }

    public DateTime? ErteilungRechtSchulgeldbescheinigung { get; set; }

    public bool? BefristetBuchbar { get; set; }

    public bool? Automail { get; set; }

    public bool? Ueberweisung { get; set; }

    public bool? Lastschrift { get; set; }

    public int? MaxPunkteAufbaumodul { get; set; }

    public bool? UseAnzahlAufbaumodule { get; set; }

    public bool? BuchungszeitraumModulStartBezogen { get; set; }

    public int? DauerBuchungszeitraumInMonaten { get; set; }

    public int? RelativerBeginnInMonaten { get; set; }

    public int? Anmeldefrist { get; set; }

    public int? Abmeldefrist { get; set; }

    public int? PflichtWahlModuleMax { get; set; }

    public int? ErmaessigungsArt { get; set; }

    public bool? RabattOnlineInProzent { get; set; }

    public bool? RabattSozStatusInProzent { get; set; }

    public bool? FuerModulevaluation { get; set; }

    public bool? Alumni { get; set; }

    /// <summary>
    /// Optional foreign key of IdFakultaetNavigation, pointing at Fakultaeten.
    /// </summary>
    public int? IdFakultaet { get; set; }

    public bool? VariablerBeginn { get; set; }

    public bool? ExterneBuchbareVeranstaltungen { get; set; }

    public string? HinweisTextGebuehren { get; set; }

    /// <summary>
    /// Optional foreign key of StudiengangDekanNavigation, whose target type is SeminarDoz.
    /// </summary>
    public int? StudiengangDekan { get; set; }

    public string? HinweisFolgeKurse { get; set; }

    public bool? HatSeminarGebuehr { get; set; }

    public float? SeminarGebuehr { get; set; }

    public bool? UseAnmeldungsmanagement { get; set; }

    public bool? IgnoreVeranstaltungsAbsage { get; set; }

    /// <summary>
    /// Optional foreign key of AbschlussTyp, whose inverse collection is
    /// TemplateStudiengangAbschlussTyp.TemplateStudiengangs.
    /// </summary>
    public int? AbschlussTypId { get; set; }

    public bool? BuchungszeitraumUneingeschraenkt { get; set; }

    public bool? PayPal { get; set; }

    public double? ModulDurchschnittsnote { get; set; }

    /// <summary>
    /// Five independent nullable doubles, A through E. No ordering between them is enforced, so any
    /// combination of values, including nulls, is accepted.
    /// </summary>
    public double? NoteGradingScaleA { get; set; }

    public double? NoteGradingScaleB { get; set; }

    public double? NoteGradingScaleC { get; set; }

    public double? NoteGradingScaleD { get; set; }

    public double? NoteGradingScaleE { get; set; }

    /// <summary>
    /// No length attribute is declared, so the provider's default unbounded string type applies,
    /// unlike Speicherort, which is capped at 255.
    /// </summary>
    public string? EmailTemplatePath { get; set; }

    public bool? ShowContainerWebinarAufzeichnungen { get; set; }

    public bool? UseAnmeldungMonateRueckwirkend { get; set; }

    public int? AnmeldungMonateRueckwirkend { get; set; }

    public bool? IsKontingentStudiengang { get; set; }

    public float? KursgebuehrOnline { get; set; }

    public bool? NachweisBerufserfahrungGesperrt { get; set; }

    public bool? ExterneLizenzErforderlich { get; set; }

    public bool? UseDirektanmeldung { get; set; }

    public bool? UseFreundeRabatt { get; set; }

    public float? FreundeRabattWert { get; set; }

    public bool? FreundeRabattInProzent { get; set; }

    public bool? UseCampusWithAI { get; set; }

    public string? SearchIndexAI { get; set; }

    public string? SearchIndexApiKeyAI { get; set; }

    /// <summary>
    /// The start and end values are independent and nullable, so the entity requires neither of
    /// them and does not require start to come before end.
    /// </summary>
    public DateTime? OnlineAnmeldungStartDatum { get; set; }

    public DateTime? OnlineAnmeldungEndDatum { get; set; }

    /// <summary>
    /// StringLength caps this at 255 characters but checks nothing about the value's format.
    /// </summary>
    [StringLength(255)]
    public string? WahlmodulVideoUrl { get; set; }

    /// <summary>
    /// Each collection starts as an empty List, so it is never null on a newly built instance. EF
    /// Core fills it only when related rows are loaded through Include, explicit loading, or lazy
    /// loading if that is enabled.
    /// </summary>
    [InverseProperty("STUDGANGKEYNavigation")]
    public virtual ICollection<Anmeldung_Seminar> Anmeldung_Seminars { get; set; } = new List<Anmeldung_Seminar>();

    /// <summary>
    /// The ForeignKey string names AbschlussTypId as the column behind this reference, and
    /// TemplateStudiengangs on the other type is its paired collection.
    /// </summary>
    [ForeignKey("AbschlussTypId")]
    [InverseProperty("TemplateStudiengangs")]
    public virtual TemplateStudiengangAbschlussTyp? AbschlussTyp { get; set; }

    /// <summary>
    /// This inverse name is StudiengangNavigation rather than STUDGANGKEYNavigation. The string
    /// must equal the navigation name on BetreuerStudgang exactly, including case.
    /// </summary>
    [InverseProperty("StudiengangNavigation")]
    public virtual ICollection<BetreuerStudgang> BetreuerStudgangs { get; set; } = new List<BetreuerStudgang>();

    [InverseProperty("STUDGANGKEYNavigation")]
    public virtual ICollection<BildungspartnerBewerberSuche> BildungspartnerBewerberSuches { get; set; } = new List<BildungspartnerBewerberSuche>();

    [InverseProperty("STUDGANGKEYNavigation")]
    public virtual ICollection<BildungspartnerKontaktBewerberSuche> BildungspartnerKontaktBewerberSuches { get; set; } = new List<BildungspartnerKontaktBewerberSuche>();

    [InverseProperty("STUDGANGKEYNavigation")]
    public virtual ICollection<BildungspartnerStudiengang> BildungspartnerStudiengangs { get; set; } = new List<BildungspartnerStudiengang>();

    /// <summary>
    /// Resolves through the int Bereich column to TemplateStudiengangBereich, whose
    /// TemplateStudiengangs collection names BereichNavigation as its inverse.
    /// </summary>
    [ForeignKey("Bereich")]
    [InverseProperty("TemplateStudiengangs")]
    public virtual TemplateStudiengangBereich? BereichNavigation { get; set; }

    [InverseProperty("STUDGANGKEYNavigation")]
    public virtual ICollection<Kur> Kurs { get; set; } = new List<Kur>();

    [InverseProperty("StudiengangNavigation")]
    public virtual ICollection<LZThemaStudiengang> LZThemaStudiengangs { get; set; } = new List<LZThemaStudiengang>();

    [ForeignKey("IdFakultaet")]
    [InverseProperty("TemplateStudiengangs")]
    public virtual Fakultaeten? IdFakultaetNavigation { get; set; }

    [ForeignKey("Kostenstelle")]
    [InverseProperty("TemplateStudiengangs")]
    public virtual Kostenstellen? KostenstelleNavigation { get; set; }

    [ForeignKey("Lehrgangsform")]
    [InverseProperty("TemplateStudiengangs")]
    public virtual Lehrgangsform? LehrgangsformNavigation { get; set; }

    [InverseProperty("STUDGANGKEYNavigation")]
    public virtual ICollection<RabattpartnerStudiengaenge> RabattpartnerStudiengaenges { get; set; } = new List<RabattpartnerStudiengaenge>();

    [InverseProperty("STUDGANGKEYNavigation")]
    public virtual ICollection<StudentAkten> StudentAktens { get; set; } = new List<StudentAkten>();

    /// <summary>
    /// Inverse names differ in spelling between dependent types, for example StudgangkeyNavigation
    /// here and StudgangKeyNavigation on TxtDokumenteStudiengang. Each follows the member name of
    /// its own type, so none may be normalised without renaming that member too.
    /// </summary>
    [InverseProperty("StudgangkeyNavigation")]
    public virtual ICollection<StudiengangQualifikation> StudiengangQualifikations { get; set; } = new List<StudiengangQualifikation>();

    [InverseProperty("STUDGANGKEYNavigation")]
    public virtual ICollection<Studiengang_Optionen> Studiengang_Optionens { get; set; } = new List<Studiengang_Optionen>();

    /// <summary>
    /// Reference to SeminarDoz through StudiengangDekan, whose inverse is
    /// SeminarDoz.TemplateStudiengangs.
    /// </summary>
    [ForeignKey("StudiengangDekan")]
    [InverseProperty("TemplateStudiengangs")]
    public virtual SeminarDoz? StudiengangDekanNavigation { get; set; }

    /// <summary>
    /// Inverse of TemplatePruefungskriterium.STUDGANGKEYNavigation. Rows there whose STUDGANGKEY is
    /// null belong to no TemplateStudiengang and appear in no such collection.
    /// </summary>
    [InverseProperty("STUDGANGKEYNavigation")]
    public virtual ICollection<TemplatePruefungskriterium> TemplatePruefungskriteria { get; set; } = new List<TemplatePruefungskriterium>();

    [InverseProperty("STUDGANGKEYNavigation")]
    public virtual ICollection<TemplateStudiengangBildungspartnerAnsprechpartner> TemplateStudiengangBildungspartnerAnsprechpartners { get; set; } = new List<TemplateStudiengangBildungspartnerAnsprechpartner>();

    [InverseProperty("STUDGANGKEYNavigation")]
    public virtual ICollection<TemplateStudiengangDokumente> TemplateStudiengangDokumentes { get; set; } = new List<TemplateStudiengangDokumente>();

    [InverseProperty("StudgangkeyNavigation")]
    public virtual ICollection<TemplateStudiengangDozent> TemplateStudiengangDozents { get; set; } = new List<TemplateStudiengangDozent>();

    [InverseProperty("STUDGANGKEYNavigation")]
    public virtual ICollection<TemplateStudiengangModule> TemplateStudiengangModules { get; set; } = new List<TemplateStudiengangModule>();

    [InverseProperty("STUDGANGKEYNavigation")]
    public virtual ICollection<TemplateStudiengangPraxisbetriebe> TemplateStudiengangPraxisbetriebes { get; set; } = new List<TemplateStudiengangPraxisbetriebe>();

    [InverseProperty("STUDGANGKEYNavigation")]
    public virtual ICollection<TemplateStudiengangPrognose> TemplateStudiengangPrognoses { get; set; } = new List<TemplateStudiengangPrognose>();

    [InverseProperty("STUDGANGKEYNavigation")]
    public virtual ICollection<TemplateStudiengangProtokolle> TemplateStudiengangProtokolles { get; set; } = new List<TemplateStudiengangProtokolle>();

    [InverseProperty("STUDGANGKEYNavigation")]
    public virtual ICollection<TemplateStudiengangPruefung> TemplateStudiengangPruefungs { get; set; } = new List<TemplateStudiengangPruefung>();

    [InverseProperty("STUDGANGKEYNavigation")]
    public virtual ICollection<TemplateStudiengangStandorte> TemplateStudiengangStandortes { get; set; } = new List<TemplateStudiengangStandorte>();

    [InverseProperty("STUDGANGKEYNavigation")]
    public virtual ICollection<TemplateStudiengangSuggestion> TemplateStudiengangSuggestions { get; set; } = new List<TemplateStudiengangSuggestion>();

    [InverseProperty("STUDGANGKEYNavigation")]
    public virtual ICollection<TemplateStudiengangVarianten> TemplateStudiengangVariantens { get; set; } = new List<TemplateStudiengangVarianten>();

    [InverseProperty("STUDGANGKEYNavigation")]
    public virtual ICollection<TemplateStudiengangVoraussetzungen> TemplateStudiengangVoraussetzungens { get; set; } = new List<TemplateStudiengangVoraussetzungen>();

    [InverseProperty("StudgangKeyNavigation")]
    public virtual ICollection<TxtDokumenteStudiengang> TxtDokumenteStudiengangs { get; set; } = new List<TxtDokumenteStudiengang>();

    [InverseProperty("STUDGANGKEYNavigation")]
    public virtual ICollection<templ_LH> templ_LHs { get; set; } = new List<templ_LH>();

    [InverseProperty("STUDGANGKEYNavigation")]
    public virtual ICollection<templ_LZ> templ_LZs { get; set; } = new List<templ_LZ>();

    [InverseProperty("STUDGANGKEYNavigation")]
    public virtual ICollection<templ_SeminarStudgang> templ_SeminarStudgangs { get; set; } = new List<templ_SeminarStudgang>();
}
