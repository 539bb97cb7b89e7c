/*
 * Stores one quota entry at Bildungspartner level, with a required BPID parent and an amount kept
 * as decimal(18, 2), so it has at most two digits after the point. Unlike the contact-level entry,
 * it has no type.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("BildungspartnerKontingente")]
public partial class BildungspartnerKontingente
{
    [Key]
    public int BildungspartnerKontingentId { get; set; }

    public int BPID { get; set; }

    [Column(TypeName = "decimal(18, 2)")]
    public decimal? KontingentWert { get; set; }

    public DateTime? EintragDatum { get; set; }

    public string? Beschreibung { get; set; }

    [ForeignKey("BPID")]
    [InverseProperty("BildungspartnerKontingentes")]
    public virtual Bildungspartner BP { get; set; } = null!;
}
