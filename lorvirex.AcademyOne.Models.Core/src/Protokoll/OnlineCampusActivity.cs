/*
 * One online campus activity, keyed by a Guid, recording a student id, course and programme keys,
 * session id, timestamp and optional area.
 */
using System;

namespace lorvirex.AcademyOne.Models.Core.Protokoll
{
    public class OnlineCampusActivity
    {
        public Guid ActivityId { get; set; }
        public int Studid { get; set; }
        public string Kurskey { get; set; }
        public DateTime TimeStamp { get; set; }
        public string SessionId { get; set; }
        public string StudgangKey { get; set; }
        public int? Bereich { get; set; }
    }
}
