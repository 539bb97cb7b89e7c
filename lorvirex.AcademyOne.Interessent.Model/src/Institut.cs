/*
 * Entity for an Institut: a name, several Anschreiben texts with per-text settings, an
 * AddDaysCRMMailing count and five nullable Etikett flags. It also holds the
 * IndividuelleAnschreiben, Studiengang and Werbeart rows that reference it.
 */
using System.Collections.Generic;

namespace lorvirex.AcademyOne.Interessent.Model
{
    public partial class Institut
    {
        public Institut()
        {
            this.IndividuelleAnschreiben = new HashSet<IndividuelleAnschreiben>();
            this.Studiengang = new HashSet<Studiengang>();
            this.Werbeart = new HashSet<Werbeart>();
        }

        public int INSTITUTID { get; set; }
        public string Institut1 { get; set; }
        public string Anschreiben { get; set; }
        public string AnschreibenPersonalverantwortlich { get; set; }
        public string LBAnschreiben { get; set; }
        /// <summary>
        /// Each of Anschreiben2 through Anschreiben6 comes as a triple: the text, an AddDays int
        /// and a Use bool. The ints are non-nullable and default to 0, and the bools default to
        /// false, so a new instance has all five switched off.
        /// </summary>
        public string Anschreiben2 { get; set; }
        public int AddDaysAnschreiben2 { get; set; }
        public bool UseAnschreiben2 { get; set; }
        public string Anschreiben3 { get; set; }
        public int AddDaysAnschreiben3 { get; set; }
        public bool UseAnschreiben3 { get; set; }
        public string Anschreiben4 { get; set; }
        public int AddDaysAnschreiben4 { get; set; }
        public bool UseAnschreiben4 { get; set; }
        public string Anschreiben5 { get; set; }
        public int AddDaysAnschreiben5 { get; set; }
        public bool UseAnschreiben5 { get; set; }
        public string Anschreiben6 { get; set; }
        public int AddDaysAnschreiben6 { get; set; }
        public bool UseAnschreiben6 { get; set; }
        public int AddDaysCRMMailing { get; set; }
        /// <summary>
        /// The five IsErinnerungEtikett flags are nullable, so null is a state distinct from false.
        /// </summary>
        public bool? IsErinnerung1Etikett { get; set; }
        public bool? IsErinnerung2Etikett { get; set; }
        public bool? IsErinnerung3Etikett { get; set; }
        public bool? IsErinnerung4Etikett { get; set; }
        public bool? IsErinnerung5Etikett { get; set; }

        public virtual ICollection<IndividuelleAnschreiben> IndividuelleAnschreiben { get; set; }
        public virtual ICollection<Studiengang> Studiengang { get; set; }
        public virtual ICollection<Werbeart> Werbeart { get; set; }
    }
}
