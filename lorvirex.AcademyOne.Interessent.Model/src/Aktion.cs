/*
 * Entity holding one Aktion: an active flag, a name and description, an optional e-mail subject
 * and body, and two stored command strings. It links to an optional AktionSchedule and to
 * collections of attachments, Baustein name/value pairs and per-interessent records.
 */
using System.Collections.Generic;

namespace lorvirex.AcademyOne.Interessent.Model
{
    public partial class Aktion
    {
        public Aktion()
        {
            // The constructor fills all three collections with empty HashSets, so callers can add
            // to a new instance without null checks.
            InteressentAktions = new HashSet<InteressentAktion>();
            AktionAnhaenge = new HashSet<AktionAnhang>();
            AktionBausteine = new HashSet<AktionBaustein>();
        }

        public int AktionId { get; set; }
        public int? AktionSchduleId { get; set; }
        public bool Aktiv { get; set; }
        public string Name { get; set; }
        public string Beschreibung { get; set; }
        public bool SendEMail { get; set; }
        public string EMailBetreff { get; set; }
        public string EMailText { get; set; }
        /// <summary>
        /// SQLCommand and LINQCommand hold command text as plain strings; nothing in this class
        /// runs them.
        /// </summary>
        public string SQLCommand { get; set; }
        public string LINQCommand { get; set; }

        public virtual AktionSchedule AktionSchedule { get; set; }
        public virtual ICollection<InteressentAktion> InteressentAktions { get; set; }
        public virtual ICollection<AktionAnhang> AktionAnhaenge { get; set; }
        public virtual ICollection<AktionBaustein> AktionBausteine { get; set; }        
    }
}
