/*
 * Records one partial amount of a Zahlung, linked by the required ZahlungsID, together with its
 * date and a gebucht flag.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("TeilZahlungen")]
[Index("ZahlungsID", Name = "TeilZahlungen$FK1_TeilZahlungen_Zahlung")]
public partial class TeilZahlungen
{
    [Key]
    public int TeilZahlungID { get; set; }

    public int ZahlungsID { get; set; }

    [Column(TypeName = "money")]
    public decimal Zahlungsbetrag { get; set; }

    /// <summary>
    /// Precision 0 keeps no fractional seconds in the column.
    /// </summary>
    [Precision(0)]
    public DateTime Zahlungsdatum { get; set; }

    public bool gebucht { get; set; }

    [ForeignKey("ZahlungsID")]
    [InverseProperty("TeilZahlungens")]
    public virtual Zahlung Zahlungs { get; set; } = null!;
}
