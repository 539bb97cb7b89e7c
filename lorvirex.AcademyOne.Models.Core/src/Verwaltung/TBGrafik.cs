/*
 * Stand-alone record with no relationships, holding a Pfad of up to 255 characters, a Name of up
 * to 50, and nullable float Width and Height.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("TBGrafik")]
[Index("ID", Name = "TBGrafik$ID")]
public partial class TBGrafik
{
    [Key]
    public int ID { get; set; }

    [StringLength(255)]
    public string? Pfad { get; set; }

    [StringLength(50)]
    public string? Name { get; set; }

    public float? Width { get; set; }

    public float? Height { get; set; }
}
