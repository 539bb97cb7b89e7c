/*
 * Holds one seminar entry of a participant's study plan with its status flags and ids, and decides
 * whether the entry may still be synchronized.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels
{
    public class StudiumSeminarViewModel
    {
        public bool Abgesagt { get; set; }
        public bool Bestaetigt { get; set; }
        public bool HasKlausurBuchung { get; set; }
        public bool Teilgenommen { get; set; }
        /// <summary>
        /// Only untouched entries may sync: a cancellation, attendance or exam booking each makes
        /// this false. Bestaetigt plays no part in the result.
        /// </summary>
        public bool CanSynchronize => !Abgesagt && !Teilgenommen && !HasKlausurBuchung;
        public bool? StudentSeminarBestaetigt { get; set; }
        public int? KursrichtlinieSeminarId { get; set; }
        public int StudiumSeminarId { get; set; }
        public int? SeminarTemplateId { get; set; }
        public int? StudentSeminarId { get; set; }
        public bool IsFromKursrichtline { get; set; }
        public int? SeminarDetailId { get; set; }
        public bool IsModularDurchbuchen { get; set; }
    }
}
