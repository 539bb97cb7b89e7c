/*
 * A person row keyed by Pid with optional title and salutation codes, first and last name and
 * birth date.
 */
using System;

namespace lorvirex.AcademyOne.Models.Core.Protokoll
{
    public class SchedulePerson
    {
        public int Pid { get; set; }
        public int? Titel { get; set; }
        public int? Anrede { get; set; }
        public string Vorname { get; set; }
        public string Nachname { get; set; }
        public DateTime? GebDat { get; set; }
    }
}
