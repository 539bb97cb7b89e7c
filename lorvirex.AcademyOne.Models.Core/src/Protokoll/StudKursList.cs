/*
 * Ties an optional student id to a course key under its own ID. The StudKursProtokoll collection
 * holds that pair's log rows and starts empty.
 */
using lorvirex.AcademyOne.Models.Core.Verwaltung;

namespace lorvirex.AcademyOne.Models.Core.Protokoll
{
    public class StudKursList
    {
        public StudKursList()
        {
            StudKursProtokoll = new HashSet<StudKursProtokoll>();
        }

        public int ID { get; set; }
        public int? STUDID { get; set; }
        public string Kurskey { get; set; }

        public virtual ICollection<StudKursProtokoll> StudKursProtokoll { get; set; }
    }
}
