/*
 * Maps SeminarDoz, the person record that other entities reference in roles such as Dozent,
 * Betreuer, SeminarLeiter, ZoomDozent and StudiengangDekanNavigation. It holds a private set and a
 * Firma set of address and phone columns, role flags, login fields, a picture and an optional
 * Bankverbindung. Every collection is the inverse side of a relationship whose foreign key lives
 * on the other entity. InverseProperty ties each collection to one named navigation, which is
 * essential where one dependent type references SeminarDoz more than once.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("SeminarDoz")]
[Index("SemDozID", Name = "SeminarDoz$SemDozID")]
public partial class SeminarDoz
{
    /// <summary>
    /// Primary key matched by DozentID on Seminar and SeminarDetail, SeminarDozID on
    /// SeminarDozArbeitsprotokoll, and SeminarDozId on the invitation entities.
    /// </summary>
    [Key]
    public int SemDozID { get; set; }

    public int? PersAnr { get; set; }

    [StringLength(80)]
    public string? Vorname { get; set; }

    [StringLength(80)]
    public string? WeitereVornamen { get; set; }

    [StringLength(80)]
    public string? Nachname { get; set; }

    [StringLength(255)]
    public string? Firma { get; set; }

    [StringLength(255)]
    public string? PositionInFirma { get; set; }

    /// <summary>
    /// Strasse through Fax form the private address; the Firma-prefixed columns below repeat the
    /// same fields with the same length limits. Land and FirmaLand are plain ints with no
    /// navigation here.
    /// </summary>
    [StringLength(80)]
    public string? Strasse { get; set; }

    [StringLength(10)]
    public string? PLZ { get; set; }

    [StringLength(100)]
    public string? Ort { get; set; }

    public int? Land { get; set; }

    [StringLength(50)]
    public string? Telefon { get; set; }

    [StringLength(50)]
    public string? Telefon2 { get; set; }

    [StringLength(50)]
    public string? Fax { get; set; }

    [StringLength(80)]
    public string? FirmaStrasse { get; set; }

    [StringLength(10)]
    public string? FirmaPLZ { get; set; }

    [StringLength(100)]
    public string? FirmaOrt { get; set; }

    public int? FirmaLand { get; set; }

    [StringLength(50)]
    public string? FirmaTelefon { get; set; }

    [StringLength(50)]
    public string? FirmaTelefon2 { get; set; }

    [StringLength(50)]
    public string? FirmaFax { get; set; }

    [StringLength(50)]
    public string? Mobiltelefon { get; set; }

    [StringLength(80)]
    public string? EMail { get; set; }

    /// <summary>
    /// Aktuell and the Ist flags are nullable, so code that reads them as bool must choose how to
    /// treat null, for example with == true or GetValueOrDefault().
    /// </summary>
    public bool? Aktuell { get; set; }

    [StringLength(255)]
    public string? DateiPfadBild { get; set; }

    [StringLength(255)]
    public string? www { get; set; }

    [StringLength(10)]
    public string? Initialen { get; set; }

    public string? Notizen { get; set; }

    public bool? PrivatIstPostAnschrift { get; set; }

    /// <summary>
    /// Unlike Seminar.Institut, this Institut column has no ForeignKey attribute or navigation.
    /// </summary>
    public int? Institut { get; set; }

    public bool? IstDozent { get; set; }

    public bool? IstBetreuer { get; set; }

    public bool? IstSeminarLeiter { get; set; }

    public string? Qualifikation { get; set; }

    public string? Sonstiges { get; set; }

    [StringLength(255)]
    public string? Benutzername { get; set; }

    [StringLength(8)]
    public string? Passwort { get; set; }

    public bool? IstDCProfilFreigeschaltet { get; set; }

    public int? BankverbindungID { get; set; }

    /// <summary>
    /// Mapped to the SQL Server image type. DateiPfadBild is a separate column, and this class does
    /// not keep the two in step.
    /// </summary>
    [Column(TypeName = "image")]
    public byte[]? Bild { get; set; }

    public bool? Extern { get; set; }

    public bool? DoNotPublish { get; set; }

    public bool? AutoMailGesperrt { get; set; }

    public bool? TeilnahmeEintragen { get; set; }

    public string? Funktion { get; set; }

    public string? ZoomUserId { get; set; }

    public string? ZoomMeetingId { get; set; }

    /// <summary>
    /// Optional because BankverbindungID is nullable; Bankverbindung lists its persons in its
    /// SeminarDozs collection.
    /// </summary>
    [ForeignKey("BankverbindungID")]
    [InverseProperty("SeminarDozs")]
    public virtual Bankverbindung? Bankverbindung { get; set; }

    [InverseProperty("SemDoz")]
    public virtual ICollection<DozWerdegang> DozWerdegangs { get; set; } = new List<DozWerdegang>();

    [InverseProperty("SeminarDoz")]
    public virtual ICollection<DozentAktionen> DozentAktionens { get; set; } = new List<DozentAktionen>();

    [InverseProperty("Dozent")]
    public virtual ICollection<DozentenEvaluation> DozentenEvaluations { get; set; } = new List<DozentenEvaluation>();

    [InverseProperty("SemDoz")]
    public virtual ICollection<ModulDozent> ModulDozents { get; set; } = new List<ModulDozent>();

    [InverseProperty("Dozent")]
    public virtual ICollection<ModulVerantwortlicher> ModulVerantwortlichers { get; set; } = new List<ModulVerantwortlicher>();

    [InverseProperty("Dozent")]
    public virtual ICollection<SeminarDetail> SeminarDetails { get; set; } = new List<SeminarDetail>();

    [InverseProperty("SeminarDoz")]
    public virtual ICollection<SeminarDozArbeitsprotokoll> SeminarDozArbeitsprotokolls { get; set; } = new List<SeminarDozArbeitsprotokoll>();

    [InverseProperty("SeminarDoz")]
    public virtual ICollection<SeminarDozEinladungPotenziell> SeminarDozEinladungPotenziells { get; set; } = new List<SeminarDozEinladungPotenziell>();

    [InverseProperty("SeminarDoz")]
    public virtual ICollection<SeminarDozEinladung> SeminarDozEinladungs { get; set; } = new List<SeminarDozEinladung>();

    [InverseProperty("SeminarDoz")]
    public virtual ICollection<SeminarDozModulDokumente> SeminarDozModulDokumentes { get; set; } = new List<SeminarDozModulDokumente>();

    [InverseProperty("SeminarDoz")]
    public virtual ICollection<SeminarDozStundenSatz> SeminarDozStundenSatzs { get; set; } = new List<SeminarDozStundenSatz>();

    /// <summary>
    /// SeminarEinheitDetailBetreuer and SeminarEinheitDetailDozent are separate link types, so the
    /// same person can appear in both for one detail.
    /// </summary>
    [InverseProperty("Betreuer")]
    public virtual ICollection<SeminarEinheitDetailBetreuer> SeminarEinheitDetailBetreuers { get; set; } = new List<SeminarEinheitDetailBetreuer>();

    [InverseProperty("Dozent")]
    public virtual ICollection<SeminarEinheitDetailDozent> SeminarEinheitDetailDozents { get; set; } = new List<SeminarEinheitDetailDozent>();

    /// <summary>
    /// Four SeminarEinheit collections follow, one for each navigation on SeminarEinheit: Dozent,
    /// SeminarBetreuer, SeminarLeiter and ZoomDozent. Without InverseProperty, EF Core could not
    /// tell these relationships apart. A unit that names this person both as Dozent and as
    /// SeminarLeiter appears in both collections.
    /// </summary>
    [InverseProperty("Dozent")]
    public virtual ICollection<SeminarEinheit> SeminarEinheitDozents { get; set; } = new List<SeminarEinheit>();

    [InverseProperty("SeminarBetreuer")]
    public virtual ICollection<SeminarEinheit> SeminarEinheitSeminarBetreuers { get; set; } = new List<SeminarEinheit>();

    [InverseProperty("SeminarLeiter")]
    public virtual ICollection<SeminarEinheit> SeminarEinheitSeminarLeiters { get; set; } = new List<SeminarEinheit>();

    [InverseProperty("Dozent")]
    public virtual ICollection<SeminarEinheitSkript> SeminarEinheitSkripts { get; set; } = new List<SeminarEinheitSkript>();

    [InverseProperty("ZoomDozent")]
    public virtual ICollection<SeminarEinheit> SeminarEinheitZoomDozents { get; set; } = new List<SeminarEinheit>();

    /// <summary>
    /// Lists the Seminar rows whose DozentID equals this SemDozID; SeminarDetails above does the
    /// same for detail rows.
    /// </summary>
    [InverseProperty("Dozent")]
    public virtual ICollection<Seminar> Seminars { get; set; } = new List<Seminar>();

    [InverseProperty("BetreuerNavigation")]
    public virtual ICollection<StudiumLZThema> StudiumLZThemas { get; set; } = new List<StudiumLZThema>();

    [InverseProperty("SemDoz")]
    public virtual ICollection<TemplateStudiengangDozent> TemplateStudiengangDozents { get; set; } = new List<TemplateStudiengangDozent>();

    /// <summary>
    /// Lists the TemplateStudiengang rows whose StudiengangDekanNavigation points at this person,
    /// which is separate from the TemplateStudiengangDozent links above.
    /// </summary>
    [InverseProperty("StudiengangDekanNavigation")]
    public virtual ICollection<TemplateStudiengang> TemplateStudiengangs { get; set; } = new List<TemplateStudiengang>();
}
