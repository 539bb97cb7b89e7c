/*
 * Maps the Abschlusspruefung table, whose key is a required string of at most four characters. Two
 * optional text columns describe the entry, and an optional ArtID links it to a Studiumsart.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("Abschlusspruefung")]
public class Abschlusspruefung
{
    /// <summary>
    /// Non-nullable string initialised with null!, so EF Core treats the key as required and it
    /// must be set before saving.
    /// </summary>
    [Key]
    [StringLength(4)]
    public string AbschlusspruefungID { get; set; } = null!;

    [StringLength(300)]
    public string? Abschlussart { get; set; }

    [StringLength(300)]
    public string? Abschluss { get; set; }

    public int? ArtID { get; set; }

    [ForeignKey("ArtID")]
    [InverseProperty("Abschlusspruefungs")]
    public virtual Studiumsart? Art { get; set; }
}
