/*
 * Lookup entity with a Bezeichnung and an optional Verkaufschance number keyed by idPrio;
 * interessent rows refer to it through Prioritaet and PrioritaetNavigation.
 */
using System;
using System.Collections.Generic;

namespace lorvirex.AcademyOne.Interessent.Model
{
    public partial class Prioritaet
    {
        public Prioritaet()
        {
            this.interessent = new HashSet<interessent>();
        }

        public int idPrio { get; set; }
        public string Bezeichnung { get; set; }
        public Nullable<int> Verkaufschance { get; set; }

        public virtual ICollection<interessent> interessent { get; set; }
    }
}
