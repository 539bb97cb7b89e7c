/*
 * Maps activity records with a required name; each Arbeitszeiten row linked through its Taetigkeit
 * navigation appears in Arbeitszeitens.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("Taetigkeit")]
public partial class Taetigkeit
{
    [Key]
    public int IDTaetigkeit { get; set; }

    [Required]
    [StringLength(250)]
    public string TaetigkeitBezeichnung { get; set; } = null!;

    public string? Beschreibung { get; set; }

    [InverseProperty("Taetigkeit")]
    public virtual ICollection<Arbeitszeiten> Arbeitszeitens { get; set; } = new List<Arbeitszeiten>();
}
