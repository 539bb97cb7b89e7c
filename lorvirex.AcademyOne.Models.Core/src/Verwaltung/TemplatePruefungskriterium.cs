/*
 * Maps table TemplatePruefungskriterium: each row pairs an optional TemplateStudiengang, found by
 * its six-character key, with an optional lst_Pruefungskriterium, found by int id, and stores a
 * value of up to 50 characters. Either link can be null.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("TemplatePruefungskriterium")]
[Index("Kriterium", Name = "TemplatePruefungskriterium$FK_TemplPruefKriterium-Kriterium_ON_lstPruefKrit-ID")]
[Index("ID", Name = "TemplatePruefungskriterium$ID")]
[Index("STUDGANGKEY", Name = "TemplatePruefungskriterium$TemplateStudiengangTemplatePruefungskriterium")]
public class TemplatePruefungskriterium
{
    [Key]
    public int ID { get; set; }

    /// <summary>
    /// The limit of 6 equals the key length of TemplateStudiengang, so any longer value could never
    /// match a parent row.
    /// </summary>
    [StringLength(6)]
    public string? STUDGANGKEY { get; set; }

    public int? Kriterium { get; set; }

    [StringLength(50)]
    public string? KriteriumWert { get; set; }

    [ForeignKey("Kriterium")]
    [InverseProperty("TemplatePruefungskriteria")]
    public virtual lst_Pruefungskriterium? KriteriumNavigation { get; set; }

    [ForeignKey("STUDGANGKEY")]
    [InverseProperty("TemplatePruefungskriteria")]
    public virtual TemplateStudiengang? STUDGANGKEYNavigation { get; set; }
}
