/*
 * Maps the Abschluss table, keyed by PruefungID, with an optional name of up to 300 characters and
 * the Hochschulzugangsberechtigung rows that point back to it through their Pruefung navigation.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("Abschluss")]
public class Abschluss
{
    [Key]
    public int PruefungID { get; set; }

    [StringLength(300)]
    public string? Name { get; set; }
    [InverseProperty("Pruefung")]
    public virtual ICollection<Hochschulzugangsberechtigung> Hochschulzugangsberechtigungs { get; set; } = new List<Hochschulzugangsberechtigung>();
}
