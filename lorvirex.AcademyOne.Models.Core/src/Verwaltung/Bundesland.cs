/*
 * Lookup of federal states by LandID, with an optional name of up to 100 characters. Each Stadt
 * whose Land navigation points to a state appears in its Stadts collection.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("Bundesland")]
public partial class Bundesland
{
    [Key]
    public int LandID { get; set; }

    [StringLength(100)]
    public string? Name { get; set; }

    [InverseProperty("Land")]
    public virtual ICollection<Stadt> Stadts { get; set; } = new List<Stadt>();
}
