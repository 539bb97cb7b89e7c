/*
 * Maps a Schwesterkur row that pairs two nullable course keys, KURSKEY and KURSKEY_S, each up to
 * 50 characters.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Index("id", Name = "Schwesterkurs$id")]
public partial class Schwesterkur
{
    [Key]
    public int id { get; set; }

    [StringLength(50)]
    public string? KURSKEY { get; set; }

    [StringLength(50)]
    public string? KURSKEY_S { get; set; }
}
