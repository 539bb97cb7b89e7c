/*
 * Entity for a Material with a name, an optional Kurzform and an Aktiv flag, plus the Studiengang
 * and Bereich rows that reference it.
 */
using System.Collections.Generic;

namespace lorvirex.AcademyOne.Interessent.Model
{
    public partial class Material
    { 
        public Material()
        {
            this.Studiengang = new HashSet<Studiengang>();
            this.Bereich = new HashSet<Bereich>();

        }
        public int Id { get; set; }
        public  bool Aktiv { get; set; }
        public string Name { get; set; }
        public string? Kurzform { get; set; }

        /// <summary>
        /// Declared nullable, yet the constructor always assigns empty sets, so these are null only
        /// after an explicit null assignment.
        /// </summary>
        public virtual ICollection<Studiengang>? Studiengang { get; set; }
        public virtual ICollection<Bereich>? Bereich { get; set; }
    }
}
