/*
 * Directed link between two templ_LZDetail rows, keyed by the pair of their ids, with an optional
 * comment.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

/// <summary>
/// Composite key, so each base and target pair occurs once; for example row (5, 7) appears in
/// detail 5's base collection and in detail 7's target collection.
/// </summary>
[PrimaryKey("IDTemplateLZDetailBase", "IDLeadsToAchieveLZDetail")]
[Table("templ_LZDetail_Achievement")]
public class templ_LZDetail_Achievement
{
    [Key]
    public int IDTemplateLZDetailBase { get; set; }

    [Key]
    public int IDLeadsToAchieveLZDetail { get; set; }

    [Unicode(false)]
    public string Comment { get; set; }

    [ForeignKey("IDLeadsToAchieveLZDetail")]
    [InverseProperty("templ_LZDetail_AchievementIDLeadsToAchieveLZDetailNavigations")]
    public virtual templ_LZDetail IDLeadsToAchieveLZDetailNavigation { get; set; }

    [ForeignKey("IDTemplateLZDetailBase")]
    [InverseProperty("templ_LZDetail_AchievementIDTemplateLZDetailBaseNavigations")]
    public virtual templ_LZDetail IDTemplateLZDetailBaseNavigation { get; set; }
}
