/*
 * The shared lookup of log categories. BildungspartnerProtokoll, Seminar, StudKursProtokoll and
 * NotizenProtokoll point to it. The constructor starts all four collections empty so they are
 * never null on a new instance.
 */
using System.Collections.Generic;

namespace lorvirex.AcademyOne.Models.Core.Protokoll
{
    public class ProtokollArt
    {
        public ProtokollArt()
        {
            BildungspartnerProtokoll = new HashSet<BildungspartnerProtokoll>();
            Seminar = new HashSet<Seminar>();
            StudKursProtokoll = new HashSet<StudKursProtokoll>();
            NotizenProtokoll = new HashSet<NotizenProtokoll>();
        }

        public int ArtID { get; set; }
        public string Art { get; set; }
        /// <summary>
        /// Optional link to a Bereich row through BereichNavigation.
        /// </summary>
        public int? Bereich { get; set; }

        public virtual Bereich BereichNavigation { get; set; }
        public virtual ICollection<BildungspartnerProtokoll> BildungspartnerProtokoll { get; set; }
        public virtual ICollection<Seminar> Seminar { get; set; }
        public virtual ICollection<StudKursProtokoll> StudKursProtokoll { get; set; }
        public virtual ICollection<NotizenProtokoll> NotizenProtokoll { get; set; }
    }
}
