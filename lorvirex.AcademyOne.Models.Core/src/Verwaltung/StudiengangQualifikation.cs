/*
 * Maps an assignment of a lst_Qualifikation entry to a TemplateStudiengang, keyed by its own ID
 * and carrying a nullable Gruppe number. Both foreign keys are nullable, so a row can exist
 * without a qualification or a program.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("StudiengangQualifikation")]
[Index("Qualifikation", Name = "StudiengangQualifikation$FK_StudgangQualifikation-Qualifikation_ON_lstQualifikation-ID")]
[Index("Studgangkey", Name = "StudiengangQualifikation$TemplateStudiengangStudiengangQualifikation")]
[Index("ID", Name = "StudiengangQualifikation$ID")]
public partial class StudiengangQualifikation
{
    [Key]
    public int ID { get; set; }

    /// <summary>
    /// This foreign key maps to a six-character column, far shorter than the 50 used for KURSKEY
    /// elsewhere in this namespace, so a longer value is rejected by the database on save.
    /// </summary>
    [StringLength(6)]
    public string Studgangkey { get; set; }

    public int? Qualifikation { get; set; }

    /// <summary>
    /// Gruppe has no foreign key or navigation in this mapping.
    /// </summary>
    public int? Gruppe { get; set; }

    [ForeignKey("Qualifikation")]
    [InverseProperty("StudiengangQualifikations")]
    public virtual lst_Qualifikation QualifikationNavigation { get; set; }

    [ForeignKey("Studgangkey")]
    [InverseProperty("StudiengangQualifikations")]
    public virtual TemplateStudiengang StudgangkeyNavigation { get; set; }
}
