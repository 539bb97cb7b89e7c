/*
 * Records one quota entry for a contact, with an optional amount, a type and an entry date.
 * Required foreign keys tie it to BildungspartnerKontakte and BildungspartnerKontingentTyp.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("BildungspartnerKontaktKontingente")]
public partial class BildungspartnerKontaktKontingente
{
    [Key]
    public int BildungspartnerKontaktKontingentId { get; set; }

    public int BPKID { get; set; }

    /// <summary>
    /// Stored as decimal(18, 2), which allows up to 16 digits before the point and 2 after it.
    /// </summary>
    [Column(TypeName = "decimal(18, 2)")]
    public decimal? KontingentWert { get; set; }

    public int KontingentTyp { get; set; }

    public DateTime? EintragDatum { get; set; }

    public string? Beschreibung { get; set; }

    [ForeignKey("BPKID")]
    [InverseProperty("BildungspartnerKontaktKontingentes")]
    public virtual BildungspartnerKontakte BPK { get; set; } = null!;

    [ForeignKey("KontingentTyp")]
    [InverseProperty("BildungspartnerKontaktKontingentes")]
    public virtual BildungspartnerKontingentTyp KontingentTypNavigation { get; set; } = null!;
}
