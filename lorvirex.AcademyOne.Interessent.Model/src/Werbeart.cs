/*
 * Entity for a Werbeart with ranking, flags and an optional Institut, holding its Werbeartdetail
 * rows and the interessent rows that reference it.
 */
using System;
using System.Collections.Generic;

namespace lorvirex.AcademyOne.Interessent.Model
{
    public partial class Werbeart
    {
        public Werbeart()
        {
            this.Werbeartdetail = new HashSet<Werbeartdetail>();
            this.interessent = new HashSet<interessent>();
        }

        public int WerbeID { get; set; }
        public string Werbeart1 { get; set; }
        /// <summary>
        /// Ranking is a nullable short, not an int, so values outside the Int16 range cannot be
        /// stored.
        /// </summary>
        public Nullable<short> Ranking { get; set; }
        public bool aktiv { get; set; }
        public bool WerbeartFreiText { get; set; }
        public Nullable<int> Institut { get; set; }
        public Nullable<bool> AffiliateLead { get; set; }

        public virtual Institut InstitutNavigation { get; set; }
        public virtual ICollection<Werbeartdetail> Werbeartdetail { get; set; }
        public virtual ICollection<interessent> interessent { get; set; }
    }
}
