/*
 * A status id for one student and course key pair.
 */
namespace lorvirex.AcademyOne.Models.Core.Protokoll
{
    public class ScheduleStatus
    {
        public int Studid { get; set; }
        public string Kurskey { get; set; }
        public string StatusId { get; set; }
    }
}
