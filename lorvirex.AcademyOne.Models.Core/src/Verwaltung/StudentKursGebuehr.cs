/*
 * Maps a fee record for a student course enrollment, joined to StudentKur by STUDID plus Kurskey
 * and optionally to lst_StudiengebuehrArt and Zahlform. It carries two sets of pricing fields. One
 * set is nullable floats such as Basisgebuehr, Ermaessigung and the Rsys_ discount and bonus
 * pairs. The other is non-null fields such as BasispreisHV, the paired Prozent floats and
 * money-typed Betrag decimals, and AnzahlRaten. A UseNewSystem flag sits alongside both sets.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("StudentKursGebuehr")]
[Index("Kurskey", Name = "StudentKursGebuehr$Kurskey")]
[Index("STUDID", Name = "StudentKursGebuehr$STUDID")]
[Index("STUDID", "Kurskey", Name = "StudentKursGebuehr$StudentKursStudentKursGebuehr")]
[Index("Zahlungsmodalitaet", Name = "StudentKursGebuehr$ZahlungsweiseStudentKursGebuehr")]
[Index("Studiengebuehr_Art", Name = "StudentKursGebuehr$lst_StudiengebuehrArtStudentKursGebuehr")]
[Index("ID", Name = "StudentKursGebuehr$ID")]
public partial class StudentKursGebuehr
{
    /// <summary>
    /// ID is the primary key and also gets its own class-level index.
    /// </summary>
    [Key]
    public int ID { get; set; }

    /// <summary>
    /// STUDID and Kurskey reference StudentKur and are indexed singly and as a pair. None of these
    /// indexes is unique and the key is ID, so several fee rows can share one enrollment.
    /// </summary>
    public int STUDID { get; set; }

    [Required]
    [StringLength(50)]
    public string Kurskey { get; set; }

    /// <summary>
    /// Precision(0) maps to a date column with no fractional seconds, so sub-second parts are not
    /// kept on save.
    /// </summary>
    [Precision(0)]
    public DateTime? Datum { get; set; }

    [Precision(0)]
    public DateTime? DatumErsteRate { get; set; }

    public int? Studiengebuehr_Art { get; set; }

    public int? Zahlungsmodalitaet { get; set; }

    public int? Skonto { get; set; }

    public int? RabattDoppelanmeldung { get; set; }

    public int? RabattDoppelTyp { get; set; }

    /// <summary>
    /// A float maps to a single-precision column, so amounts such as 0.1 are not stored exactly,
    /// unlike the money-typed decimal fields.
    /// </summary>
    public float? Basisgebuehr { get; set; }

    public float? Ermaessigung { get; set; }

    public bool? ErmaessigungInProzent { get; set; }

    public int? Raten_Laufzeit { get; set; }

    public int? Raten_Laufzeittyp { get; set; }

    public float? Raten_Fixraten { get; set; }

    [StringLength(255)]
    public string Rsys_RabattName { get; set; }

    public float? Rsys_Rabatt { get; set; }

    public bool? Rsys_RabattIstProzent { get; set; }

    [StringLength(255)]
    public string Rsys_PraemieName { get; set; }

    public float? Rsys_Praemie { get; set; }

    public bool? Rsys_PraemieIstProzent { get; set; }

    public float? RabattDoppelInEuro { get; set; }

    public bool? Rechnung { get; set; }

    /// <summary>
    /// These non-nullable numeric fields default to 0 on a new entity, so an unset discount or rate
    /// count reads as 0 rather than null.
    /// </summary>
    public float BasispreisHV { get; set; }

    public float MwStHV { get; set; }

    public float SkontoProzent { get; set; }

    /// <summary>
    /// The money column type holds four decimal places, so decimals are stored at that scale.
    /// </summary>
    [Column(TypeName = "money")]
    public decimal SkontoBetrag { get; set; }

    public float OnlineRabattProzent { get; set; }

    [Column(TypeName = "money")]
    public decimal OnlineRabattBetrag { get; set; }

    public int AnzahlRaten { get; set; }

    public int Waehrung { get; set; }

    [Column(TypeName = "money")]
    public decimal PruefungGebuehr { get; set; }

    public float DoppelAnmeldungRabattProzent { get; set; }

    [Column(TypeName = "money")]
    public decimal DoppelAnmeldungRabattBetrag { get; set; }

    public bool UseNewSystem { get; set; }

    [Column(TypeName = "money")]
    public decimal IndividuellRabattBetrag { get; set; }

    public float IndividuellRabattProzent { get; set; }

    public float BasisgebuehrMwSt { get; set; }

    public int? ZahlformID { get; set; }

    public float ErmaessigungProzent { get; set; }

    [Column(TypeName = "money")]
    public decimal KombiRabattBetrag { get; set; }

    public float KombiRabattProzent { get; set; }

    [Column(TypeName = "money")]
    public decimal TreueRabattBetrag { get; set; }

    public float TreueRabattProzent { get; set; }

    /// <summary>
    /// Unlike the money columns, decimal(18, 2) keeps only two decimal places.
    /// </summary>
    [Column(TypeName = "decimal(18, 2)")]
    public decimal? Rabattcodewert { get; set; }

    public int? Rabattcodetyp { get; set; }

    public int? RabattPartnerId { get; set; }

    [Column(TypeName = "money")]
    public decimal? FreundeRabattBetrag { get; set; }

    public float? FreundeRabattProzent { get; set; }

    /// <summary>
    /// The foreign key names both columns in one comma-separated string, in the same order as the
    /// composite key of StudentKur.
    /// </summary>
    [ForeignKey("STUDID, Kurskey")]
    [InverseProperty("StudentKursGebuehrs")]
    public virtual StudentKur StudentKur { get; set; }

    [ForeignKey("Studiengebuehr_Art")]
    [InverseProperty("StudentKursGebuehrs")]
    public virtual lst_StudiengebuehrArt Studiengebuehr_ArtNavigation { get; set; }

    [ForeignKey("ZahlformID")]
    [InverseProperty("StudentKursGebuehrs")]
    public virtual Zahlform Zahlform { get; set; }
}
