/*
 * Lookup entity naming a NotizTyp by idNotizTyp; InteressentNotizen rows refer to it through their
 * NotizTyp int and NotizTypNavigation.
 */
using System.Collections.Generic;

namespace lorvirex.AcademyOne.Interessent.Model
{
    public partial class NotizTyp
    {
        public NotizTyp()
        {
            this.InteressentNotizen = new HashSet<InteressentNotizen>();
        }

        public int idNotizTyp { get; set; }
        public string NotizTyp1 { get; set; }
        
        public virtual ICollection<InteressentNotizen> InteressentNotizen { get; set; }
    }
}
