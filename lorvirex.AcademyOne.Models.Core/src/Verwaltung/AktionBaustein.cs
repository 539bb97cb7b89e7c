/*
 * Maps the AktionBaustein table: name and value text pairs that each belong to exactly one
 * Aktionen row through the required AktionId.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("AktionBaustein")]
public class AktionBaustein
{
    [Key]
    public int AktionBausteinId { get; set; }

    public int AktionId { get; set; }

    [StringLength(255)]
    public string? Name { get; set; }

    public string? Wert { get; set; }

    [ForeignKey("AktionId")]
    [InverseProperty("AktionBausteins")]
    public virtual Aktionen Aktion { get; set; } = null!;
}
