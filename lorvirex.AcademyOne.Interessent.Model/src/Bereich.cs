/*
 * Entity for a Bereich: display name, image file name, six Anschreiben text fields, ranking and
 * flags, with the Studiengang rows that reference it and an optional Material reached through
 * MaterialId.
 */
using System;
using System.Collections.Generic;

namespace lorvirex.AcademyOne.Interessent.Model
{
    public partial class Bereich
    {
        public Bereich()
        {
            this.Studiengang = new HashSet<Studiengang>();
        }

        public int id { get; set; }
        public string Bereich1 { get; set; }
        public string Bilddateiname { get; set; }
        /// <summary>
        /// InstitutID and FakultaetsMappingId are plain ids; this class has no navigation property
        /// for either of them.
        /// </summary>
        public Nullable<int> InstitutID { get; set; }
        public string Anschreiben { get; set; }
        public string AnschreibenPersonalverantwortlich { get; set; }
        public string Anschreiben2 { get; set; }
        public string Anschreiben3 { get; set; }
        public string Anschreiben4 { get; set; }
        public string Anschreiben5 { get; set; }
        public string Anschreiben6 { get; set; }
        /// <summary>
        /// Ranking is a non-nullable int and defaults to 0 on a new instance.
        /// </summary>
        public int Ranking { get; set; }
        /// <summary>
        /// aktiv and NichtPriorisiert are nullable, so readers must treat null as a third state,
        /// neither true nor false.
        /// </summary>
        public Nullable<bool> aktiv { get; set; }
        public Nullable<bool> NichtPriorisiert { get; set; }
        public Nullable<int> MaterialId { get; set; }
        public Nullable<int> FakultaetsMappingId { get; set; }

        public virtual ICollection<Studiengang> Studiengang { get; set; }

        public virtual Material MaterialNavigation { get; set; }
    }
}
