/*
 * Holds the print dates of a participant's final documents, one nullable date per document kind. A
 * null date means no print date is recorded.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels
{
    public class TeilnehmerNoteViewModel
    {
        public DateTime? PrintDiplom { get; set; }
        public DateTime? PrintZeugnis { get; set; }
        public DateTime? PrintZertifikat { get; set; }
        public DateTime? PrintLizenz { get; set; }
        public DateTime? PrintAbschiedsbrief { get; set; }
        public DateTime? PrintAbschluss { get; set; }
    }
}
