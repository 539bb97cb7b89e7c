/*
 * Lookup entity for Herkunft1 text keyed by HerkunftID, with a gesperrt flag and the interessent
 * rows whose HerkunftID points to it.
 */
using System.Collections.Generic;

namespace lorvirex.AcademyOne.Interessent.Model
{
    public partial class Herkunft
    {
        public Herkunft()
        {
            this.interessent = new HashSet<interessent>();
        }

        public int HerkunftID { get; set; }
        public string Herkunft1 { get; set; }
        public bool gesperrt { get; set; }

        public virtual ICollection<interessent> interessent { get; set; }
    }
}
