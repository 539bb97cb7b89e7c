/*
 * Template LZ entry that must reference one LZForm and may reference a lst_Leistung and a
 * TemplateStudiengang; it carries a label of up to 300 characters, an optional erforderlich number
 * and several nullable flags, and collects its templ_LZDetail rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("templ_LZ")]
[Index("ID", Name = "templ_LZ$ID")]
[Index("LZForm", Name = "templ_LZ$LZFormtempl_LZ")]
[Index("STUDGANGKEY", Name = "templ_LZ$LZSTUDGANGKEY")]
[Index("STUDGANGKEY", Name = "templ_LZ$TemplateStudiengangtempl_LZ")]
[Index("Leistungsart", Name = "templ_LZ$lst_Leistungtempl_LZ")]
public class templ_LZ
{
    [Key]
    public int ID { get; set; }

    /// <summary>
    /// Not marked Required, so an entry may exist without a TemplateStudiengang; two indexes cover
    /// this column.
    /// </summary>
    [StringLength(6)]
    public string STUDGANGKEY { get; set; }

    /// <summary>
    /// Non-nullable foreign key, making the LZForm relationship required.
    /// </summary>
    public int LZForm { get; set; }

    public int? erforderlich { get; set; }

    public bool? Endnote { get; set; }

    public bool? aktuell { get; set; }

    public int? Leistungsart { get; set; }

    [StringLength(300)]
    public string Bezeichnung { get; set; }

    public bool? KeineNote { get; set; }

    public bool? InklusiveNichtBestanden { get; set; }

    [ForeignKey("LZForm")]
    [InverseProperty("templ_LZs")]
    public virtual LZForm LZFormNavigation { get; set; } = null!;

    [ForeignKey("Leistungsart")]
    [InverseProperty("templ_LZs")]
    public virtual lst_Leistung LeistungsartNavigation { get; set; }

    [ForeignKey("STUDGANGKEY")]
    [InverseProperty("templ_LZs")]
    public virtual TemplateStudiengang STUDGANGKEYNavigation { get; set; }

    [InverseProperty("templ_LZ")]
    public virtual ICollection<templ_LZDetail> templ_LZDetails { get; set; } = new List<templ_LZDetail>();
}
