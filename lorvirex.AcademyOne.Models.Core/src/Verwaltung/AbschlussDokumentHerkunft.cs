/*
 * Maps the AbschlussDokumentHerkunft lookup table: an integer key, an optional label of up to 500
 * characters, and the StudentKursAbschlussDokumente rows that reference it through
 * HerkunftNavigation.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("AbschlussDokumentHerkunft")]
public class AbschlussDokumentHerkunft
{
    [Key]
    public int Id { get; set; }

    [StringLength(500)]
    public string? Bezeichnung { get; set; }
    [InverseProperty("HerkunftNavigation")]
    public virtual ICollection<StudentKursAbschlussDokumente> StudentKursAbschlussDokumentes { get; set; } = new List<StudentKursAbschlussDokumente>();
}
