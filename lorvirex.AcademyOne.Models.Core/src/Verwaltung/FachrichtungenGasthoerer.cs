/*
 * EF Core entity for table FachrichtungenGasthoerer: a label of up to 250 characters, tied to one
 * OberFachrichtungenGasthoerer through FachrichtungID.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("FachrichtungenGasthoerer")]
public class FachrichtungenGasthoerer
{
    [Key]
    public int FachID { get; set; }

    [StringLength(250)]
    public string? Bezeichnung { get; set; }

    public int FachrichtungID { get; set; }

    /// <summary>
    /// FachrichtungID is a non-nullable int, so this link is required.
    /// </summary>
    [ForeignKey("FachrichtungID")]
    [InverseProperty("FachrichtungenGasthoerers")]
    public virtual OberFachrichtungenGasthoerer Fachrichtung { get; set; } = null!;
}
