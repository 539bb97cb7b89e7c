/*
 * Maps one row of the BLZ table as an EF Core entity with no navigations. Every column is
 * nullable, each text column is capped at 255 characters, and only Bankleitzahl_löschung and
 * Merkmal are numeric doubles.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("BLZ")]
public partial class BLZ
{
    [Key]
    public int BLZID { get; set; }

    /// <summary>
    /// C# forbids a member with the same name as its enclosing class, so the property is called
    /// BLZ1 and the Column attribute maps it back to the BLZ column.
    /// </summary>
    [Column("BLZ")]
    [StringLength(255)]
    public string? BLZ1 { get; set; }

    [StringLength(255)]
    public string? BTX { get; set; }

    [StringLength(255)]
    public string? PLZ { get; set; }

    [StringLength(255)]
    public string? Ort { get; set; }

    [StringLength(255)]
    public string? Kurzbezeichnung { get; set; }

    [StringLength(255)]
    public string? PAN { get; set; }

    [StringLength(255)]
    public string? BIC { get; set; }

    [Column("Prüfziffer-berechnungs-methode")]
    [StringLength(255)]
    public string? Prüfziffer_berechnungs_methode { get; set; }

    [Column("Datensatz-nummer")]
    [StringLength(255)]
    public string? Datensatz_nummer { get; set; }

    [Column("Änderungs-kennzeichen")]
    [StringLength(255)]
    public string? Änderungs_kennzeichen { get; set; }

    [Column("Bankleitzahl-löschung")]
    public double? Bankleitzahl_löschung { get; set; }

    [Column("Nachfolge-Bankleitzahl")]
    [StringLength(255)]
    public string? Nachfolge_Bankleitzahl { get; set; }

    public double? Merkmal { get; set; }
}
