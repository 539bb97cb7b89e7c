/*
 * Pairs a student id with a course key to identify one participant.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels
{
    public class TeilnehmerKey
    {
        public int Studid { get; set; }
        public string KursKey { get; set; }
    }
}
