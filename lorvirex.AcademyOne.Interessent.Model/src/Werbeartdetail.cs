/*
 * Entity for a detail entry under one Werbeart, reached through WerbeID and the Werbe navigation,
 * with ranking, flags and the interessent rows that use it.
 */
using System;
using System.Collections.Generic;

namespace lorvirex.AcademyOne.Interessent.Model
{
    public partial class Werbeartdetail
    {
        public Werbeartdetail()
        {
            this.interessent = new HashSet<interessent>();
        }
        
        public int WerbedetailID { get; set; }
        /// <summary>
        /// This Werbeart property is a string, not the parent entity; the parent is reached through
        /// Werbe.
        /// </summary>
        public string Werbeart { get; set; }
        public Nullable<int> WerbeID { get; set; }
        public Nullable<short> Ranking { get; set; }
        public bool aktuell { get; set; }
        public bool online { get; set; }
        public bool WerbeartFreiText { get; set; }
        public Nullable<bool> AffiliateLead { get; set; }

        public virtual Werbeart Werbe { get; set; }
        public virtual ICollection<interessent> interessent { get; set; }
    }
}
