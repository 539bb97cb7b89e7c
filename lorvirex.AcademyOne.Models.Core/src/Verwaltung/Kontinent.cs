/*
 * Maps the Kontinent table, with a required name of at most 50 characters and the Land rows whose
 * Kontinent navigation points back here.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("Kontinent")]
public partial class Kontinent
{
    [Key]
    public int KontinentID { get; set; }

    [StringLength(50)]
    public string Name { get; set; } = null!;

    [InverseProperty("Kontinent")]
    public virtual ICollection<Land> Lands { get; set; } = new List<Land>();
}
