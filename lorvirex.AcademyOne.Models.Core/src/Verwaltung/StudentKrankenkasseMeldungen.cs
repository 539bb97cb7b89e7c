/*
 * Maps the StudentKrankenkasseMeldungen table. Each row pairs an Eingang side and an Ausgang side,
 * and each side has Meldegrund and Kennzahl numbers, an XML payload held as bytes, a file name, a
 * request result, a Sachbearbeiter and a processing date. Storno fields hold a third date, a
 * payload and an ID. The row also keeps its own copy of name, Geschlecht, Geburtsdatum and address
 * as length-limited strings, so later changes to Student do not alter them.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("StudentKrankenkasseMeldungen")]
public class StudentKrankenkasseMeldungen
{
    [Key]
    public int StudentKrankenkasseMeldungId { get; set; }

    /// <summary>
    /// STUDID is nullable, so a row can exist without any Student, and STUD then stays null.
    /// </summary>
    public int? STUDID { get; set; }

    public int? MeldegrundEingang { get; set; }

    public int? KennzahlEingang { get; set; }

    public int? MeldegrundAusgang { get; set; }

    public int? KennzahlAusgang { get; set; }

    public DateTime? DatumEingangXml { get; set; }

    public DateTime? DatumAusgangXml { get; set; }

    public DateTime? DatumStorno { get; set; }

    /// <summary>
    /// The XML payloads are kept as raw byte arrays rather than text.
    /// </summary>
    public byte[]? XmlEingang { get; set; }

    public byte[]? XmlAusgang { get; set; }

    public byte[]? XmlStorno { get; set; }

    public string? SachbearbeiterEingang { get; set; }

    public string? SachbearbeiterAusgang { get; set; }

    public DateTime? BearbeitungDatumEingang { get; set; }

    public DateTime? BearbeitungDatumAusgang { get; set; }

    /// <summary>
    /// Each StringLength sets the maximum length of its column in the model. For example,
    /// Geschlecht allows one character and Wohnort allows 34.
    /// </summary>
    [StringLength(10)]
    public string? BetriebsnummerKrankenkasse { get; set; }

    [StringLength(10)]
    public string? BetriebsnummerAnnahmestelle { get; set; }

    [StringLength(255)]
    public string? KrankenversichertenNummer { get; set; }

    public int? XmlAusgangDateiFolgenummer { get; set; }

    public string? EingangXMLRequestResult { get; set; }

    public string? AusgangXMLRequestResult { get; set; }

    public string? MeldungContent { get; set; }

    [StringLength(255)]
    public string? XMLEingangDateiname { get; set; }

    [StringLength(255)]
    public string? XMLAusgangDateiname { get; set; }

    [StringLength(36)]
    public string? FremdDatensatzID { get; set; }

    [StringLength(36)]
    public string? StornoDatensatzID { get; set; }

    [StringLength(30)]
    public string? Vorname { get; set; }

    [StringLength(30)]
    public string? Familienname { get; set; }

    [StringLength(1)]
    public string? Geschlecht { get; set; }

    /// <summary>
    /// Geburtsdatum is stored as text of at most 10 characters rather than as a DateTime, so no
    /// date parsing happens in this model.
    /// </summary>
    [StringLength(10)]
    public string? Geburtsdatum { get; set; }

    [StringLength(100)]
    public string? Strasse { get; set; }

    [StringLength(10)]
    public string? Hausnummer { get; set; }

    [StringLength(10)]
    public string? Postleitzahl { get; set; }

    [StringLength(34)]
    public string? Wohnort { get; set; }

    /// <summary>
    /// Status is a plain nullable int with no navigation, so its values are not constrained by a
    /// related table here.
    /// </summary>
    public int? Status { get; set; }

    [ForeignKey("STUDID")]
    [InverseProperty("StudentKrankenkasseMeldungens")]
    public virtual Student? STUD { get; set; }
}
