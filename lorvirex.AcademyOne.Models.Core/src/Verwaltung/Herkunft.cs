/*
 * Lookup entity for table Herkunft: a HerkunftID key plus a label of up to 30 characters.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("Herkunft")]
[Index("HerkunftID", Name = "Herkunft$HerkunftHerkunftID")]
public class Herkunft
{
    [Key]
    public int HerkunftID { get; set; }

    /// <summary>
    /// Named Herkunft1 because a C# member cannot share its class's name; the column stays
    /// Herkunft.
    /// </summary>
    [Column("Herkunft")]
    [StringLength(30)]
    public string? Herkunft1 { get; set; }
}
