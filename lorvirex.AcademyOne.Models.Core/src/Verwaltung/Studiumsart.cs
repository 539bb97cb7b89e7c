/*
 * Names a kind of study under ArtID and lists the Abschlusspruefung rows whose Art navigation
 * points to it.
 */
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("Studiumsart")]
public class Studiumsart
{
    [Key]
    public int ArtID { get; set; }

    [StringLength(100)]
    public string? ArtName { get; set; }

    /// <summary>
    /// Starts as an empty list on a new object.
    /// </summary>
    [InverseProperty("Art")]
    public virtual ICollection<Abschlusspruefung> Abschlusspruefungs { get; set; } = new List<Abschlusspruefung>();
}
