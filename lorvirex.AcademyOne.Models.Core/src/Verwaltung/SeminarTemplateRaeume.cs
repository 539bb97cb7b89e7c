/*
 * Maps one row of a template's room assignments with only its key and the template link.
 * SeminarTemplateID is nullable, so a row can exist without a template, and SeminarTemplate then
 * stays null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

#nullable disable

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

/// <summary>
/// Room assignment of a seminar template, linked through SeminarTemplateID.
/// </summary>
[Table("SeminarTemplateRaeume")]
public partial class SeminarTemplateRaeume
{
    [Key]
    public int ID { get; set; }

    public int? SeminarTemplateID { get; set; }

    [ForeignKey("SeminarTemplateID")]
    [InverseProperty("SeminarTemplateRaeumes")]
    public virtual Seminar SeminarTemplate { get; set; }
}
