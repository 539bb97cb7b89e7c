/*
 * An address row keyed by Aid, tied optionally to a student, course and Pid. It has a role, a
 * main-address flag and postal and company fields, all nullable.
 */
namespace lorvirex.AcademyOne.Models.Core.Protokoll
{
    public class ScheduleAdresse
    {
        public int Aid { get; set; }
        public int? StudId { get; set; }
        public string KursKey { get; set; }
        public int? Pid { get; set; }
        public int? Rolle { get; set; }
        public bool? Haupt { get; set; }
        public string Postfach { get; set; }
        public string Strasse { get; set; }
        public string Plz { get; set; }
        public string Ort { get; set; }
        public string Land { get; set; }
        public string Firma1 { get; set; }
        public string Firma2 { get; set; }
        public string Zusatz { get; set; }
    }
}
