/*
 * Lookup entity for Kursart1 keyed by id; Studiengang rows refer to it through their own id value
 * and idNavigation.
 */
using System.Collections.Generic;

namespace lorvirex.AcademyOne.Interessent.Model
{
    public partial class Kursart
    {
        public Kursart()
        {
            this.Studiengang = new HashSet<Studiengang>();
        }

        public int id { get; set; }
        public string Kursart1 { get; set; }
               
        public virtual ICollection<Studiengang> Studiengang { get; set; }
    }
}
