/*
 * Maps table TemplateRabattsystem as a standalone entity with no navigation properties. InstitutID
 * is only indexed and is not set up as a foreign key, so EF Core enforces no link to any table.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("TemplateRabattsystem")]
[Index("ID", Name = "TemplateRabattsystem$ID")]
[Index("InstitutID", Name = "TemplateRabattsystem$InstitutID")]
public class TemplateRabattsystem
{
    [Key]
    public int ID { get; set; }

    public int? InstitutID { get; set; }

    [StringLength(255)]
    public string? Name { get; set; }

    public bool? Aktuell { get; set; }

    public bool? Deleted { get; set; }

    /// <summary>
    /// Each nullable float amount is stored apart from the bool? flag next to it, and nothing in
    /// this class ties the two, so one can be null while the other is set.
    /// </summary>
    public float? Rabatt { get; set; }

    public bool? RabattIstProzent { get; set; }

    public float? Erfolgspraemie { get; set; }

    public bool? ErfolgspraemieIstProzent { get; set; }

    public string? Beschreibung { get; set; }

    public bool? Kurs2Rabatt { get; set; }
}
