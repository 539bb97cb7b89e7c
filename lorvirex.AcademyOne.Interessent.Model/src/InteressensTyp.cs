/*
 * Lookup entity with Bezeichnung and Beschreibung keyed by InteressensTypId; interessent rows
 * point to it through their own InteressensTypId and InteressensTyp navigation.
 */
using System.Collections.Generic;

namespace lorvirex.AcademyOne.Interessent.Model
{
    public partial class InteressensTyp
    {
        public InteressensTyp()
        {
            this.interessent = new HashSet<interessent>();
        }

        public int InteressensTypId { get; set; }
        public string Bezeichnung { get; set; }
        public string Beschreibung { get; set; }      

        public virtual ICollection<interessent> interessent { get; set; }
    }
}
