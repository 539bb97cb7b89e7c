/*
 * Entity with only an ID, an optional STUDGANGKEY and an optional Rabatt. It has no navigation, so
 * no relationship to TemplateStudiengang comes from this class.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("TemplateStudiengangRabatt")]
[Index("ID", Name = "TemplateStudiengangRabatt$ID")]
public partial class TemplateStudiengangRabatt
{
    [Key]
    public int ID { get; set; }

    /// <summary>
    /// This key is allowed 50 characters and is nullable, unlike the six-character STUDGANGKEY
    /// foreign keys elsewhere.
    /// </summary>
    [StringLength(50)]
    public string? STUDGANGKEY { get; set; }

    public int? Rabatt { get; set; }
}
