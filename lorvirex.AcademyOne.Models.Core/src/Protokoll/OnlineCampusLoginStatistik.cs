/*
 * A login count per day and programme. It keeps Tag, Monat and Jahr as separate integers next to
 * Datum, and Anzahl may be null.
 */
using System;

namespace lorvirex.AcademyOne.Models.Core.Protokoll
{
    public class OnlineCampusLoginStatistik
    {
        public int Id { get; set; }
        public int Tag { get; set; }
        public int Monat { get; set; }
        public int Jahr { get; set; }
        public int? BereichId { get; set; }
        public string Bereich { get; set; }
        public string StudgangKey { get; set; }
        public string Studiengang { get; set; }
        public int? Anzahl { get; set; }
        public DateTime Datum { get; set; }
    }
}
