/*
 * Maps SeminarDozArbeitsprotokoll rows. Each row ties one SeminarDoz to a GebuehrArt and a
 * Zahlform, with hours, a rate, an amount owed, an amount paid and a billing period, and can point
 * at one SeminarEinheitDetailDozent. The three non-nullable foreign keys make those relationships
 * required, so each must reference an existing row when the entry is saved.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("SeminarDozArbeitsprotokoll")]
public partial class SeminarDozArbeitsprotokoll
{
    [Key]
    public int IDArbeitsprotokoll { get; set; }

    public int SeminarDozID { get; set; }

    public int GebuehrArtID { get; set; }

    public int ZahlformID { get; set; }

    /// <summary>
    /// AnzahlStunden is double while the money columns are decimal, and C# has no implicit
    /// conversion between the two types. A product such as 1.5 hours times 80.00 therefore needs an
    /// explicit cast, as in (decimal)AnzahlStunden * Stundensatz.
    /// </summary>
    public double AnzahlStunden { get; set; }

    [Column(TypeName = "money")]
    public decimal Stundensatz { get; set; }

    public DateTime DatumVerbindlichkeit { get; set; }

    [Column(TypeName = "money")]
    public decimal Verbindlichkeit { get; set; }

    public DateTime? DatumZahlung { get; set; }

    [Column(TypeName = "money")]
    public decimal Zahlung { get; set; }

    public int? SeminarEinheitDetailDozentID { get; set; }

    /// <summary>
    /// Both period bounds are NOT NULL, and the class does not check that Von precedes Bis.
    /// </summary>
    public DateTime AbrechnungszeitraumVon { get; set; }

    public DateTime AbrechnungszeitraumBis { get; set; }

    [ForeignKey("GebuehrArtID")]
    [InverseProperty("SeminarDozArbeitsprotokolls")]
    public virtual GebuehrArt GebuehrArt { get; set; } = null!;

    [ForeignKey("SeminarDozID")]
    [InverseProperty("SeminarDozArbeitsprotokolls")]
    public virtual SeminarDoz SeminarDoz { get; set; } = null!;

    [ForeignKey("SeminarEinheitDetailDozentID")]
    [InverseProperty("SeminarDozArbeitsprotokolls")]
    public virtual SeminarEinheitDetailDozent? SeminarEinheitDetailDozent { get; set; }

    [ForeignKey("ZahlformID")]
    [InverseProperty("SeminarDozArbeitsprotokolls")]
    public virtual Zahlform Zahlform { get; set; } = null!;
}
