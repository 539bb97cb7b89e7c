/*
 * Maps the VoraussetzungenAbhaengigkeiten table. Each row links a field on one Voraussetzungen
 * row, the Ausloeser, to a field on another, the Ziel.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("VoraussetzungenAbhaengigkeiten")]
public class VoraussetzungenAbhaengigkeiten
{
    [Key]
    public int Id { get; set; }

    public int VoraussetzungAusloeserId { get; set; }

    [StringLength(255)]
    public string FeldAusloeser { get; set; }

    /// <summary>
    /// VoraussetzungZielId has no ForeignKey or navigation, so EF Core treats it as a plain int
    /// with no relationship.
    /// </summary>
    public int VoraussetzungZielId { get; set; }

    [StringLength(255)]
    public string FeldZiel { get; set; }

    [ForeignKey("VoraussetzungAusloeserId")]
    [InverseProperty("VoraussetzungenAbhaengigkeitens")]
    public virtual Voraussetzungen VoraussetzungAusloeser { get; set; }
}
