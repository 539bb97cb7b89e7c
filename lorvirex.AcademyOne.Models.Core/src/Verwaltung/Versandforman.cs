/*
 * Carries a key, a Schluessel, a description, a maximum weight in kilograms and a price mapped to
 * SQL money. No Table attribute names its table.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

public class Versandforman
{
    [Key]
    public int VersandformId { get; set; }

    [StringLength(100)]
    public string Schluessel { get; set; }

    public string Beschreibung { get; set; }

    public double? MaxGewichtKg { get; set; }

    [Column(TypeName = "money")]
    public decimal? Preis { get; set; }
}
