/*
 * A status id for one student and course key, with an optional start time.
 */
using System;

namespace lorvirex.AcademyOne.Models.Core.Protokoll
{
    public class ScheduleStatusVerlauf
    {
        public int Studid { get; set; }
        public string Kurskey { get; set; }
        public string StatusId { get; set; }
        public DateTime? Beginn { get; set; }
    }
}
