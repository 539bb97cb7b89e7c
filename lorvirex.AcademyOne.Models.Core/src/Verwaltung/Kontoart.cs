/*
 * Maps the Kontoart table, whose rows Konten.KontoArt refers to. A member cannot share its class's
 * name, so the name property is Kontoart1, and Column maps it back to the Kontoart column.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("Kontoart")]
public partial class Kontoart
{
    [Key]
    public int kontoArtId { get; set; }

    [Required]
    [Column("Kontoart")]
    [StringLength(100)]
    public string Kontoart1 { get; set; } = null!;

    [InverseProperty("KontoArtNavigation")]
    public virtual ICollection<Konten> Kontens { get; set; } = new List<Konten>();
}
