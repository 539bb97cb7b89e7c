/*
 * Links two Zahlung rows through two required foreign keys, ZahlungID and BezugZahlungID. The
 * distinct InverseProperty names pair each key with its own collection on Zahlung. EF Core cannot
 * infer that pairing alone when one type references another twice.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("ZahlungRL")]
[Index("BezugZahlungID", Name = "ZahlungRL$BezugZahlungID")]
[Index("ID", Name = "ZahlungRL$ID")]
[Index("ZahlungID", Name = "ZahlungRL$ZahlungID")]
public partial class ZahlungRL
{
    /// <summary>
    /// ID is the key and is also indexed separately under its own index name.
    /// </summary>
    [Key]
    public int ID { get; set; }

    public int ZahlungID { get; set; }

    public int BezugZahlungID { get; set; }

    [ForeignKey("BezugZahlungID")]
    [InverseProperty("ZahlungRLBezugZahlungs")]
    public virtual Zahlung BezugZahlung { get; set; }

    [ForeignKey("ZahlungID")]
    [InverseProperty("ZahlungRLZahlungs")]
    public virtual Zahlung Zahlung { get; set; }
}
