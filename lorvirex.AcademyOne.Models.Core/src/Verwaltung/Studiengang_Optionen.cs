/*
 * Maps one option value for a course template to a parameter entry, for Entity Framework Core.
 * Each row links an optional STUDGANGKEY to TemplateStudiengang and an optional ParamsID to
 * lst_Param, and stores the chosen value as text.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("Studiengang_Optionen")]
[Index("ID", Name = "Studiengang_Optionen$ID")]
[Index("ParamsID", Name = "Studiengang_Optionen$ParamsID")]
[Index("STUDGANGKEY", Name = "Studiengang_Optionen$TemplateStudiengangStudiengang_Optionen")]
[Index("ParamsID", Name = "Studiengang_Optionen$lst_ParamsStudiengang_Optionen")]
public class Studiengang_Optionen
{
    [Key]
    public int ID { get; set; }

    [StringLength(6)]
    public string? STUDGANGKEY { get; set; }

    /// <summary>
    /// Nullable, so the link to lst_Param is optional and a row can be saved without one.
    /// </summary>
    public int? ParamsID { get; set; }

    [StringLength(255)]
    public string? ParamValue { get; set; }

    [ForeignKey("ParamsID")]
    [InverseProperty("Studiengang_Optionens")]
    public virtual lst_Param? Params { get; set; }

    [ForeignKey("STUDGANGKEY")]
    [InverseProperty("Studiengang_Optionens")]
    public virtual TemplateStudiengang? STUDGANGKEYNavigation { get; set; }
}
