/*
 * Maps the ZahlungsDokumente table. Each row records a numbered document for one student and
 * course, with its type, date, handler and optional file path and payment.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("ZahlungsDokumente")]
public partial class ZahlungsDokumente
{
    [Key]
    public int IdZahlungsDokument { get; set; }

    public int STUDID { get; set; }

    [Required]
    [StringLength(50)]
    public string KURSKEY { get; set; }

    public DateTime Datum { get; set; }

    public int Typ { get; set; }

    [Required]
    [StringLength(200)]
    public string Nummer { get; set; }

    [StringLength(500)]
    public string FilePath { get; set; }

    /// <summary>
    /// Nullable, so a document can exist without a link to a Zahlung.
    /// </summary>
    public int? ZahlungID { get; set; }

    [StringLength(255)]
    public string Sachbearbeiter { get; set; }

    /// <summary>
    /// Composite foreign key: STUDID and KURSKEY together, in this order, must match the key of
    /// StudentKur.
    /// </summary>
    [ForeignKey("STUDID, KURSKEY")]
    [InverseProperty("ZahlungsDokumentes")]
    public virtual StudentKur StudentKur { get; set; }

    /// <summary>
    /// Typ is a required int, so every document must reference an existing ZahlungsDokTyp row.
    /// </summary>
    [ForeignKey("Typ")]
    [InverseProperty("ZahlungsDokumentes")]
    public virtual ZahlungsDokTyp TypNavigation { get; set; }

    [ForeignKey("ZahlungID")]
    [InverseProperty("ZahlungsDokumentes")]
    public virtual Zahlung Zahlung { get; set; }
}
