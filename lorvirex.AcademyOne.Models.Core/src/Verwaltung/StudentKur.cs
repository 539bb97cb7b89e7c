/*
 * Maps the entity whose composite key STUDID plus KURSKEY links one Student to one Kur. It carries
 * contract, cancellation and reminder dates, fee and payment settings, many nullable yes/no flags,
 * and foreign keys to Person, Bankverbindung, Status and other lookups. Many child entities refer
 * back through the same key pair and appear here as collections, while StudentKursNote and
 * Hochschulstatistik are single optional references. Because there is no Table attribute, the
 * table name follows EF Core's naming convention unless it is configured otherwise.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

/// <summary>
/// The key order here is STUDID and then KURSKEY. Dependents such as StudentAktionen list their
/// foreign key columns in this same order, so the two orders must stay aligned.
/// </summary>
[PrimaryKey("STUDID", "KURSKEY")]
[Index("aktBank", Name = "StudentKurs$BankverbindungStudentKurs")]
[Index("RabattPartner", Name = "StudentKurs$FK1_StudentKurs_Rabattpartner")]
[Index("KURSKEY", Name = "StudentKurs$KURSKEY")]
[Index("KURSKEY", Name = "StudentKurs$KursStudentKurs")]
[Index("Vertragspartner", Name = "StudentKurs$PersonStudentKurs")]
[Index("Ausbilder", Name = "StudentKurs$PersonStudentKurs1")]
[Index("STUDID", Name = "StudentKurs$STUDID")]
[Index("StatusID", Name = "StudentKurs$StatusStudentKurs")]
[Index("SozialID", Name = "StudentKurs$StudentKursSozialID")]
[Index("STUDID", Name = "StudentKurs$StudentStudentKurs")]
[Index("Vertragspartner", Name = "StudentKurs$Vertragspartner")]
[Index("Ausbilder", Name = "StudentKurs$Vertragspartner1")]
[Index("ZahlungsweiseID", Name = "StudentKurs$ZahlungsweiseID")]
[Index("ZahlungsweiseID", Name = "StudentKurs$ZahlungsweiseStudentKurs")]
public class StudentKur
{
    /// <summary>
    /// STUDID alone is not unique, only the pair with KURSKEY is. For example, STUDID 7 with
    /// KURSKEY "A" and STUDID 7 with KURSKEY "B" are two separate rows.
    /// </summary>
    [Key]
    public int STUDID { get; set; }

    /// <summary>
    /// KURSKEY allows at most 50 characters. null! only silences the nullable warning, so a new
    /// instance must be given a key before it is saved.
    /// </summary>
    [Key]
    [StringLength(50)]
    public string KURSKEY { get; set; } = null!;

    /// <summary>
    /// Properties marked Precision(0) drop fractional seconds when stored. The DateTime? properties
    /// without that mark, starting at BetreuungBeginn, keep the provider's default precision.
    /// </summary>
    [Precision(0)]
    public DateTime? AnmDat { get; set; }

    [Precision(0)]
    public DateTime? Vertragbeginn { get; set; }

    [Precision(0)]
    public DateTime? Vertragende { get; set; }

    [StringLength(100)]
    public string? Passwort { get; set; }

    /// <summary>
    /// StatusID is required and one character long. It is also the foreign key behind the Status
    /// navigation, so it must match an existing Status key when saved.
    /// </summary>
    [Required]
    [StringLength(1)]
    public string StatusID { get; set; } = null!;

    [Precision(0)]
    public DateTime? KuendDat { get; set; }

    public int? KuendigungArt { get; set; }

    public float? Kursgebuehr { get; set; }

    /// <summary>
    /// Nullable int foreign keys such as this one, SozialID, ZahlformID, aktBank, RabattPartner and
    /// the Person keys make their relationships optional. A null value means no linked row, and the
    /// matching navigation then stays null.
    /// </summary>
    public int? ZahlungsweiseID { get; set; }

    /// <summary>
    /// No ForeignKey attribute names STA_Versand, STA_Rechnung, KoopPartnerSTUDID or
    /// StudiengangVarianteBeforeChange, so these are plain values and no relationship in this model
    /// checks them.
    /// </summary>
    public int? STA_Versand { get; set; }

    public int? STA_Rechnung { get; set; }

    public int? SozialID { get; set; }

    public int? ZahlformID { get; set; }

    public bool? Doppelanmeldung { get; set; }

    public float? RabattEinmalzahler { get; set; }

    public bool? Lerngruppe { get; set; }

    public bool? Online { get; set; }

    public string? Bemerkungen { get; set; }

    [Precision(0)]
    public DateTime? BestaetDat { get; set; }

    public bool? nachweiserm { get; set; }

    /// <summary>
    /// Collections start as empty lists, so children can be added to a new instance without a null
    /// check. When rows are loaded, EF Core fills them only for what is loaded, for example through
    /// Include.
    /// </summary>
    [InverseProperty("StudentKur")]
    public virtual ICollection<BildungspartnerStudentKur> BildungspartnerStudentKurs { get; set; } = new List<BildungspartnerStudentKur>();

    [Precision(0)]
    public DateTime? ZEDatum { get; set; }

    [Precision(0)]
    public DateTime? MADatum { get; set; }

    [Precision(0)]
    public DateTime? LMDatum { get; set; }

    [Precision(0)]
    public DateTime? RADatum { get; set; }

    public bool? Mahnsonderfall { get; set; }

    public bool? gemahnt { get; set; }

    [Precision(0)]
    public DateTime? Vstoppdatum { get; set; }

    public int? aktBank { get; set; }

    /// <summary>
    /// Vertragspartner, Ausbilder and KostentraegerPerson all point to Person. Each of their
    /// navigations names its own InverseProperty on Person, which EF Core needs to tell the three
    /// relationships apart.
    /// </summary>
    public int? Vertragspartner { get; set; }

    public int? Ausbilder { get; set; }

    [Precision(0)]
    public DateTime? SozialFrist { get; set; }

    [Precision(0)]
    public DateTime? SozialFristBrief { get; set; }

    public bool? NeueZahlung { get; set; }

    public int? RabattPartner { get; set; }

    public bool? VBGPflicht { get; set; }

    public bool? WunschErmaessigung { get; set; }

    public bool? Abschlussbescheinigung { get; set; }

    [Precision(0)]
    public DateTime? PrintAbschlussbescheinigung { get; set; }

    public bool? EAFristNotified { get; set; }

    [Precision(0)]
    public DateTime? EAFristDatum { get; set; }

    public bool? Archiv { get; set; }

    public bool? AZVW { get; set; }

    [StringLength(255)]
    public string? LernFitnessToken { get; set; }

    public DateTime? BetreuungBeginn { get; set; }

    public DateTime? BetreuungEnde { get; set; }

    public DateTime? LastFinanzamtBescheinigungDruck { get; set; }

    public int? KoopPartnerSTUDID { get; set; }

    public int? KostentraegerPerson { get; set; }

    /// <summary>
    /// IsInternerTeilnehmer is non-nullable, unlike most flags here, so it defaults to false on a
    /// new instance and can never be read as null.
    /// </summary>
    public bool IsInternerTeilnehmer { get; set; }

    [StringLength(200)]
    public string? DrittzahlerVertrag { get; set; }

    [StringLength(100)]
    public string? UserPassword { get; set; }

    public int? AnzahlUrlaubsSemester { get; set; }

    public bool? ProbeStudium { get; set; }

    public bool? BerufserfahrungNachgewiesen { get; set; }

    public string? Mandatsreferenznummer { get; set; }

    public DateTime? Mandat { get; set; }

    public bool? MandatSchriftlich { get; set; }

    public DateTime? InfoSepaUmstellung { get; set; }

    public DateTime? KuendAm { get; set; }

    public DateTime? DruckdatumAusweis { get; set; }

    public bool? RechnungPerPost { get; set; }

    public DateTime? UrlaubssemesterVon { get; set; }

    public DateTime? UrlaubssemesterBis { get; set; }

    public bool? MeisterBafoeg { get; set; }

    public bool? Expressverlauf { get; set; }

    public int? Hochschulsemester { get; set; }

    public bool? ErststudiumZeugnisNachgewiesen { get; set; }

    public bool? ZulassungsvoraussetzungErfuellt { get; set; }

    public bool? Gasthoerer { get; set; }

    public DateTime? BesuchtAm { get; set; }

    public bool? EnglischKenntnisseNachgewiesen { get; set; }

    /// <summary>
    /// StudiengangVariante is the foreign key for StudiengangVarianteNavigation, while the later
    /// StudiengangVarianteBeforeChange is a plain int with no such link.
    /// </summary>
    public int? StudiengangVariante { get; set; }

    public DateTime? StudiengangVarianteStartDatum { get; set; }

    public bool? Moodle { get; set; }

    [InverseProperty("StudentKur")]
    public virtual ICollection<StatusVerlauf> StatusVerlaufs { get; set; } = new List<StatusVerlauf>();

    public bool? Zweithoerer { get; set; }

    public bool? HatIndividuellenLehrplan { get; set; }

    public int? StudiengangVarianteBeforeChange { get; set; }

    public int? KuendigungsGrund { get; set; }

    public bool? ZoomDatenschutz { get; set; }

    public DateTime? ZoomDatenschutzDatum { get; set; }

    public DateTime? AnlageDatum { get; set; }

    [StringLength(255)]
    public string? AnlageSachbearbeiter { get; set; }

    public bool? OnlineCampusGesperrt { get; set; }

    public bool? HatExterneLizenz { get; set; }

    public bool? AllowTracking { get; set; }

    /// <summary>
    /// StudentAktenId is an optional link to StudentAkten, and StudentAkten lists these rows in its
    /// StudentKurs collection.
    /// </summary>
    public int? StudentAktenId { get; set; }

    [InverseProperty("StudentKur")]
    public virtual ICollection<StudentAktionen> StudentAktionens { get; set; } = new List<StudentAktionen>();

    [InverseProperty("StudentKur")]
    public virtual ICollection<StudentKursAbschlussDokumente> StudentKursAbschlussDokumentes { get; set; } = new List<StudentKursAbschlussDokumente>();

    [InverseProperty("StudentKur")]
    public virtual ICollection<StudentKursEvaluation> StudentKursEvaluations { get; set; } = new List<StudentKursEvaluation>();

    [InverseProperty("StudentKur")]
    public virtual ICollection<StudentKursGebuehr> StudentKursGebuehrs { get; set; } = new List<StudentKursGebuehr>();

    [InverseProperty("StudentKur")]
    public virtual ICollection<StudentKursModulEvaluation> StudentKursModulEvaluations { get; set; } = new List<StudentKursModulEvaluation>();

    [InverseProperty("StudentKur")]
    public virtual ICollection<StudentKursProtokolle> StudentKursProtokolles { get; set; } = new List<StudentKursProtokolle>();

    /// <summary>
    /// This is a single reference rather than a collection, so at most one StudentKursNote relates
    /// to each course row. The property is null when no note exists or when it was not loaded.
    /// </summary>
    [InverseProperty("StudentKur")]
    public virtual StudentKursNote? StudentKursNote { get; set; }

    [InverseProperty("StudentKur")]
    public virtual ICollection<StudentKursSonderflag> StudentKursSonderflags { get; set; } = new List<StudentKursSonderflag>();

    [InverseProperty("StudentKur")]
    public virtual ICollection<StudentSeminarReservierung> StudentSeminarReservierungs { get; set; } = new List<StudentSeminarReservierung>();

    [InverseProperty("StudentKur")]
    public virtual ICollection<StudentSeminar> StudentSeminars { get; set; } = new List<StudentSeminar>();

    [InverseProperty("StudentKur")]
    public virtual ICollection<StudiumDokumente> StudiumDokumentes { get; set; } = new List<StudiumDokumente>();

    [InverseProperty("StudentKur")]
    public virtual ICollection<StudiumLHModul> StudiumLHModuls { get; set; } = new List<StudiumLHModul>();

    [InverseProperty("StudentKur")]
    public virtual ICollection<StudiumLH> StudiumLHs { get; set; } = new List<StudiumLH>();

    [InverseProperty("StudentKur")]
    public virtual ICollection<StudiumLZModule> StudiumLZModules { get; set; } = new List<StudiumLZModule>();

    [InverseProperty("StudentKur")]
    public virtual ICollection<StudiumLZ> StudiumLZs { get; set; } = new List<StudiumLZ>();

    [InverseProperty("StudentKur")]
    public virtual ICollection<StudiumSem> StudiumSems { get; set; } = new List<StudiumSem>();

    [InverseProperty("StudentKur")]
    public virtual ICollection<TeilnehmerAnschreiben> TeilnehmerAnschreibens { get; set; } = new List<TeilnehmerAnschreiben>();

    [InverseProperty("StudentKur")]
    public virtual ICollection<TeilnehmerBemerkungen> TeilnehmerBemerkungens { get; set; } = new List<TeilnehmerBemerkungen>();

    [InverseProperty("StudentKur")]
    public virtual ICollection<TeilnehmerDokumente> TeilnehmerDokumentes { get; set; } = new List<TeilnehmerDokumente>();

    [InverseProperty("StudentKur")]
    public virtual ICollection<TeilnehmerModule> TeilnehmerModules { get; set; } = new List<TeilnehmerModule>();

    [InverseProperty("StudentKur")]
    public virtual ICollection<Urlaubssemester> Urlaubssemesters { get; set; } = new List<Urlaubssemester>();

    [InverseProperty("StudentKur")]
    public virtual ICollection<Zahlung> Zahlungs { get; set; } = new List<Zahlung>();

    [InverseProperty("StudentKur")]
    public virtual ICollection<ZahlungsDokumente> ZahlungsDokumentes { get; set; } = new List<ZahlungsDokumente>();

    /// <summary>
    /// Navigations are virtual so that EF Core lazy-loading proxies, when enabled, can override
    /// them to load on first access.
    /// </summary>
    [ForeignKey("Ausbilder")]
    [InverseProperty("StudentKurAusbilderNavigations")]
    public virtual Person? AusbilderNavigation { get; set; }

    /// <summary>
    /// Hochschulstatistik is also a single optional reference, like StudentKursNote.
    /// </summary>
    [InverseProperty("StudentKur")]
    public virtual Hochschulstatistik? Hochschulstatistik { get; set; }

    /// <summary>
    /// This navigation is required because KURSKEY is part of the primary key and is never null, so
    /// every row must reference an existing Kur.
    /// </summary>
    [ForeignKey("KURSKEY")]
    [InverseProperty("StudentKurs")]
    public virtual Kur KURSKEYNavigation { get; set; } = null!;

    [ForeignKey("KostentraegerPerson")]
    [InverseProperty("StudentKurKostentraegerPersonNavigations")]
    public virtual Person? KostentraegerPersonNavigation { get; set; }

    [ForeignKey("KuendigungsGrund")]
    [InverseProperty("StudentKurs")]
    public virtual KuendigungsGruende? KuendigungsGrundNavigation { get; set; }

    [ForeignKey("RabattPartner")]
    [InverseProperty("StudentKurs")]
    public virtual Rabattpartner? RabattPartnerNavigation { get; set; }

    /// <summary>
    /// This navigation is required in the same way through STUDID, so every row must reference an
    /// existing Student.
    /// </summary>
    [ForeignKey("STUDID")]
    [InverseProperty("StudentKurs")]
    public virtual Student STUD { get; set; } = null!;

    [ForeignKey("SozialID")]
    [InverseProperty("StudentKurs")]
    public virtual Sozialstatus? Sozial { get; set; }

    /// <summary>
    /// This relationship joins on the one-character string StatusID rather than on an integer key.
    /// </summary>
    [ForeignKey("StatusID")]
    [InverseProperty("StudentKurs")]
    public virtual Status Status { get; set; } = null!;

    [ForeignKey("StudentAktenId")]
    [InverseProperty("StudentKurs")]
    public virtual StudentAkten? StudentAkten { get; set; }

    [ForeignKey("StudiengangVariante")]
    [InverseProperty("StudentKurs")]
    public virtual TemplateStudiengangVarianten? StudiengangVarianteNavigation { get; set; }

    [ForeignKey("Vertragspartner")]
    [InverseProperty("StudentKurVertragspartnerNavigations")]
    public virtual Person? VertragspartnerNavigation { get; set; }

    [ForeignKey("ZahlformID")]
    [InverseProperty("StudentKurs")]
    public virtual Zahlform? Zahlform { get; set; }

    [ForeignKey("ZahlungsweiseID")]
    [InverseProperty("StudentKurs")]
    public virtual Zahlungsweise? Zahlungsweise { get; set; }

    /// <summary>
    /// aktBank is the foreign key for this navigation, and its index is named
    /// StudentKurs$BankverbindungStudentKurs in the list at the top of the class.
    /// </summary>
    [ForeignKey("aktBank")]
    [InverseProperty("StudentKurs")]
    public virtual Bankverbindung? aktBankNavigation { get; set; }
}
