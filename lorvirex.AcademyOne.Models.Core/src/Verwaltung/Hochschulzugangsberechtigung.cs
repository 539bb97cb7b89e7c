/*
 * Maps the Hochschulzugangsberechtigung table. Each row belongs to one Abschluss through
 * PruefungID, and that Abschluss lists its rows in its Hochschulzugangsberechtigungs collection.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("Hochschulzugangsberechtigung")]
public partial class Hochschulzugangsberechtigung
{
    [Key]
    public int BerechtigungID { get; set; }

    [StringLength(250)]
    public string? Schulart { get; set; }

    [StringLength(500)]
    public string? Erlaeuterung { get; set; }

    /// <summary>
    /// Non-nullable, so the link to Abschluss is required and a row cannot be saved without a
    /// matching Abschluss key.
    /// </summary>
    public int PruefungID { get; set; }

    [ForeignKey("PruefungID")]
    [InverseProperty("Hochschulzugangsberechtigungs")]
    public virtual Abschluss Pruefung { get; set; } = null!;
}
