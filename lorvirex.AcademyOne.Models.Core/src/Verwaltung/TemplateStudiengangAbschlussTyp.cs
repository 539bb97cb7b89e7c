/*
 * Maps table TemplateStudiengangAbschlussTyp, a row with name and description that
 * TemplateStudiengang entries reference through their nullable AbschlussTypId.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("TemplateStudiengangAbschlussTyp")]
public class TemplateStudiengangAbschlussTyp
{
    [Key]
    public int AbschlussTypId { get; set; }

    public string? Name { get; set; }

    public string? Beschreibung { get; set; }

    /// <summary>
    /// Inverse of TemplateStudiengang.AbschlussTyp, which starts empty until related rows are
    /// loaded.
    /// </summary>
    [InverseProperty("AbschlussTyp")]
    public virtual ICollection<TemplateStudiengang> TemplateStudiengangs { get; set; } = new List<TemplateStudiengang>();
}
