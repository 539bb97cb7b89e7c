/*
 * Entity for one detail of a template, with weighting, rank, task and solution content, and five
 * navigation collections linking it to achievements, substitutes, content items and exam entries.
 * The constructor fills every collection with an empty HashSet, so code can add to a new instance
 * without null checks before Entity Framework Core loads anything.
 */
using System.Collections.Generic;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung
{
    public class TemplLzdetail
    {
        public TemplLzdetail()
        {
            TemplLzdetailAchievementIdleadsToAchieveLzdetailNavigation = new HashSet<TemplLzdetailAchievement>();
            TemplLzdetailAchievementIdtemplateLzdetailBaseNavigation = new HashSet<TemplLzdetailAchievement>();
            TemplLzdetailErsatz = new HashSet<TemplLzdetailErsatz>();
            TemplLzinhalt = new HashSet<TemplLzinhalt>();
            TemplateStudiengangPruefung = new HashSet<TemplateStudiengangPruefung>();
        }

        /// <summary>
        /// Id is the primary key by Entity Framework Core naming convention.
        /// </summary>
        public int Id { get; set; }
        public int? TemplLzid { get; set; }
        public int Gewichtung { get; set; }
        public int? Rank { get; set; }
        public int? VorschlagMonat { get; set; }
        public bool? Aktuell { get; set; }
        public int? Lh { get; set; }
        public string Bez { get; set; }
        public int? WebtestId { get; set; }
        public byte[] AufgabenStellung { get; set; }
        public bool? Freigegeben { get; set; }
        public byte[] MusterLoesung { get; set; }
        public bool? Lernblitz { get; set; }
        public string LernblitzKey { get; set; }

        public virtual TemplLz TemplLz { get; set; }
        /// <summary>
        /// Paired with the next collection: both hold TemplLzdetailAchievement rows, one for each
        /// of that class's two TemplLzdetail references.
        /// </summary>
        public virtual ICollection<TemplLzdetailAchievement> TemplLzdetailAchievementIdleadsToAchieveLzdetailNavigation { get; set; }
        public virtual ICollection<TemplLzdetailAchievement> TemplLzdetailAchievementIdtemplateLzdetailBaseNavigation { get; set; }
        public virtual ICollection<TemplLzdetailErsatz> TemplLzdetailErsatz { get; set; }
        public virtual ICollection<TemplLzinhalt> TemplLzinhalt { get; set; }
        public virtual ICollection<TemplateStudiengangPruefung> TemplateStudiengangPruefung { get; set; }
    }
}
