/*
 * Reports the outcome of synchronizing one participant, keyed by student id and course key, with a
 * success flag and an Exception field.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels
{
    public class TeilnehmerSynchronizationResult
    {
        public int Studid { get; set; }
        public string KursKey { get; set; }
        public bool Success { get; set; }
        public Exception Exception { get; set; }
    }
}
