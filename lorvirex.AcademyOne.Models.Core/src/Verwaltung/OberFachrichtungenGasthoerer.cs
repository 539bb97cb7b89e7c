/*
 * Maps a named parent category whose child FachrichtungenGasthoerer rows point back through their
 * Fachrichtung navigation.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("OberFachrichtungenGasthoerer")]
public partial class OberFachrichtungenGasthoerer
{
    [Key]
    public int FachrichtungID { get; set; }

    [StringLength(100)]
    public string Name { get; set; } = null!;

    /// <summary>
    /// Starts as an empty list, so children can be added to a new instance without a null check.
    /// </summary>
    [InverseProperty("Fachrichtung")]
    public virtual ICollection<FachrichtungenGasthoerer> FachrichtungenGasthoerers { get; set; } = new List<FachrichtungenGasthoerer>();
}
