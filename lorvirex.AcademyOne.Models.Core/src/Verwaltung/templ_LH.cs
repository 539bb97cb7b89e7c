/*
 * Template LH belonging to a TemplateStudiengang through a six-character key, with a one-character
 * Lehrform id, a month and optional day, print-stage data, and optional weight, page count and
 * module template link. Its LHs and TemplateStudiengangDokumente collections point back to it and
 * start empty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("templ_LH")]
[Index("ID", Name = "templ_LH$LHID")]
[Index("LehrformID", Name = "templ_LH$Lehrformtempl_LH")]
[Index("STUDGANGKEY", Name = "templ_LH$TemplateStudiengangtempl_LH")]
public class templ_LH
{
    [Key]
    public int ID { get; set; }

    [Required]
    [StringLength(6)]
    public string STUDGANGKEY { get; set; } = null!;

    [Required]
    public string Bez { get; set; } = null!;

    [Required]
    [StringLength(1)]
    public string LehrformID { get; set; } = null!;

    public string Druckvorstufe { get; set; }

    /// <summary>
    /// Non-nullable, so an unset month is stored as 0.
    /// </summary>
    public short Monat { get; set; }

    public int? Tag { get; set; }

    public bool? Aktuell { get; set; }

    public bool? Deleted { get; set; }

    public int? Pages { get; set; }

    public string Druckvorstufe_Pfad { get; set; }

    public string Beschreibung { get; set; }

    public Guid? ModulLehreinheitTemplateID { get; set; }

    public int? GewichtInGramm { get; set; }

    public bool? Lernblitz { get; set; }

    [ForeignKey("LehrformID")]
    [InverseProperty("templ_LHs")]
    public virtual Lehrform Lehrform { get; set; } = null!;

    /// <summary>
    /// Optional relationship: a null ModulLehreinheitTemplateID leaves this navigation null.
    /// </summary>
    [ForeignKey("ModulLehreinheitTemplateID")]
    [InverseProperty("templ_LHs")]
    public virtual ModulLehreinheitTemplate ModulLehreinheitTemplate { get; set; }

    /// <summary>
    /// Although STUDGANGKEY is required, this navigation is declared nullable and stays null unless
    /// it is loaded.
    /// </summary>
    [ForeignKey("STUDGANGKEY")]
    [InverseProperty("templ_LHs")]
    public virtual TemplateStudiengang STUDGANGKEYNavigation { get; set; }

    [InverseProperty("templ_LH")]
    public virtual ICollection<LH> LHs { get; set; } = new List<LH>();

    [InverseProperty("LehreinheitTemplate")]
    public virtual ICollection<TemplateStudiengangDokumente> TemplateStudiengangDokumentes { get; set; } = new List<TemplateStudiengangDokumente>();
}
