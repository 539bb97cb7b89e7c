/*
 * Entity for a Studiengang with a name, ranking, flags and Anschreiben text. It links to Bereich,
 * Institut, Material and Kursart, and to the intDet rows that tie it to interessent records.
 */
using System;
using System.Collections.Generic;

namespace lorvirex.AcademyOne.Interessent.Model
{
    public partial class Studiengang
    {
        public Studiengang()
        {
            this.intDet = new HashSet<intDet>();
        }

        public int STUDGANGID { get; set; }
        public Nullable<int> STUDGANGID_OLD { get; set; }
        public string Studiengang1 { get; set; }
        /// <summary>
        /// Institut, Bereich and Material are nullable int ids that sit beside navigations with the
        /// same base name. In the same way, id sits beside idNavigation to Kursart, so null ids
        /// leave those links empty.
        /// </summary>
        public Nullable<int> Institut { get; set; }
        public Nullable<int> Ranking { get; set; }
        public Nullable<int> id { get; set; }
        public Nullable<int> Bereich { get; set; }
        public bool aktiv { get; set; }
        public bool Kursbeschreibung { get; set; }
        public string Anschreiben { get; set; }
        public Nullable<bool> online { get; set; }
        public Nullable<int> Fakultaet { get; set; }
        public Nullable<int> Material { get; set; }
        public Nullable<bool> NichtPriorisiert { get; set; }

        public virtual Bereich BereichNavigation { get; set; }
        public virtual Institut InstitutNavigation { get; set; }
        public virtual Material? MaterialNavigation { get; set; }
        public virtual Kursart idNavigation { get; set; }
        public virtual ICollection<intDet> intDet { get; set; }
    }
}
