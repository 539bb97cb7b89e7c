/*
 * Maps a discount amount for one Institut. The required Institut id is both the foreign key and an
 * indexed column.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("Rabatthoehe")]
[Index("Institut", Name = "Rabatthoehe$FK1_Rabatthoehe_Institut")]
public partial class Rabatthoehe
{
    [Key]
    public int ID { get; set; }

    public int Institut { get; set; }

    /// <summary>
    /// Stored as a float, so it needs a cast when combined with decimal amounts.
    /// </summary>
    public float Hoehe { get; set; }

    [ForeignKey("Institut")]
    [InverseProperty("Rabatthoehes")]
    public virtual Institut InstitutNavigation { get; set; } = null!;
    
}
