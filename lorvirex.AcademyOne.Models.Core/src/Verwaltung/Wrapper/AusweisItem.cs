/*
 * Plain carrier of one card record with no behaviour: integer and course keys, names, the birth
 * date held both as a DateTime and as a string, and validity bounds as strings.
 */
using System;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung.Wrapper
{
    public class AusweisItem
    {
        public int PID { get; set; }
        public int STUDID { get; set; }
        public string KURSKEY { get; set; }
        public string StudentVorname { get; set; }
        public string StudentNachname { get; set; }
        public DateTime StudentGebDat { get; set; }
        public string StudentGeb { get; set; }
        public string StudentGueltigVon { get; set; }
        public string StudentGueltigBis { get; set; }
        public string StudentBild { get; set; }
        /// <summary>
        /// Nullable, unlike the birth date, so a record can exist before any print date is set.
        /// </summary>
        public DateTime? Druckdatum { get; set; }
    }
}
