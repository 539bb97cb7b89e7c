/*
 * EF Core entity for table Fakultaeten with key IdFakultaet, a name of up to 200 characters and a
 * colour string of up to 20.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("Fakultaeten")]
public class Fakultaeten
{
    [Key]
    public int IdFakultaet { get; set; }

    [StringLength(200)]
    public string? Name { get; set; }

    [StringLength(20)]
    public string? Farbe { get; set; }

    /// <summary>
    /// Starts as an empty list, so it is non-null on new instances.
    /// </summary>
    [InverseProperty("IdFakultaetNavigation")]
    public virtual ICollection<TemplateStudiengang> TemplateStudiengangs { get; set; } = new List<TemplateStudiengang>();
}
