/*
 * Single item of a templ_LZ with weighting, rank, optional month, LH and webtest ids, binary task
 * and sample-solution content, and Lernblitz data. It is referenced by LZDetail rows,
 * TemplateStudiengangPruefung entries, substitutes and content items, and by achievement rows in
 * two roles.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("templ_LZDetail")]
[Index("templ_LZID", Name = "templ_LZDetail$FK_templLZDetail-templLZID_ON_templLZ-ID")]
[Index("ID", Name = "templ_LZDetail$ID2")]
[Index("templ_LZID", Name = "templ_LZDetail$LZID")]
public class templ_LZDetail
{
    [Key]
    public int ID { get; set; }

    /// <summary>
    /// Nullable, so a detail can exist without a parent templ_LZ; the templ_LZ navigation is then
    /// null.
    /// </summary>
    public int? templ_LZID { get; set; }

    public int Gewichtung { get; set; }

    /// <summary>
    /// Non-nullable, so an unset rank is stored as 0.
    /// </summary>
    public int Rank { get; set; }

    public int? VorschlagMonat { get; set; }

    public bool? aktuell { get; set; }

    /// <summary>
    /// LH and WebtestID are plain nullable ints with no navigation here.
    /// </summary>
    public int? LH { get; set; }

    [StringLength(255)]
    public string Bez { get; set; }

    public int? WebtestID { get; set; }

    public byte[] AufgabenStellung { get; set; }

    public bool? Freigegeben { get; set; }

    public byte[] MusterLoesung { get; set; }

    public bool? Lernblitz { get; set; }

    [StringLength(100)]
    public string LernblitzKey { get; set; }

    [ForeignKey("templ_LZID")]
    [InverseProperty("templ_LZDetails")]
    public virtual templ_LZ templ_LZ { get; set; }

    [InverseProperty("templ_LZDetail")]
    public virtual ICollection<LZDetail> LZDetails { get; set; } = new List<LZDetail>();

    [InverseProperty("LzDetail")]
    public virtual ICollection<TemplateStudiengangPruefung> TemplateStudiengangPruefungs { get; set; } = new List<TemplateStudiengangPruefung>();

    [InverseProperty("templ_LZD")]
    public virtual ICollection<templ_LZDetailErsatz> templ_LZDetailErsatzs { get; set; } = new List<templ_LZDetailErsatz>();

    /// <summary>
    /// Achievement rows where this detail is the IDLeadsToAchieveLZDetail target; the next
    /// collection holds rows where it is the IDTemplateLZDetailBase.
    /// </summary>
    [InverseProperty("IDLeadsToAchieveLZDetailNavigation")]
    public virtual ICollection<templ_LZDetail_Achievement> templ_LZDetail_AchievementIDLeadsToAchieveLZDetailNavigations { get; set; } = new List<templ_LZDetail_Achievement>();

    [InverseProperty("IDTemplateLZDetailBaseNavigation")]
    public virtual ICollection<templ_LZDetail_Achievement> templ_LZDetail_AchievementIDTemplateLZDetailBaseNavigations { get; set; } = new List<templ_LZDetail_Achievement>();

    [InverseProperty("templ_LZDetail")]
    public virtual ICollection<templ_LZInhalt> templ_LZInhalts { get; set; } = new List<templ_LZInhalt>();
}
