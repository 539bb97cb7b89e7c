/*
 * Join row between two TemplLzdetail entries, each referenced by id and navigation, with an
 * optional comment.
 */
namespace lorvirex.AcademyOne.Models.Core.Verwaltung
{
    public class TemplLzdetailAchievement
    {
        public int IdtemplateLzdetailBase { get; set; }
        public int IdleadsToAchieveLzdetail { get; set; }
        public string Comment { get; set; }

        public virtual TemplLzdetail IdleadsToAchieveLzdetailNavigation { get; set; }
        public virtual TemplLzdetail IdtemplateLzdetailBaseNavigation { get; set; }
    }
}
