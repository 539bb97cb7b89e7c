/*
 * Exam and completion criteria of a study programme: minimum grades, payment and pass conditions,
 * and minimum attendance shares.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels
{
    public class PruefungskriterienViewModel
    {
        /// <summary>
        /// -1 marks a missing minimum, and any other value, 0 included, counts as set. The same
        /// rule holds for MitMindestNoteLeistung.
        /// </summary>
        public bool MitGesamtMindestNote { get { return MindestNote != -1; } }

        public float MindestNote { get; set; }

        public float ModulMindestNote { get; set; }

        public bool ZahlungKomplett { get; set; }

        public string StudiengangKey { get; set; }

        //EndNote-Part
        public bool AlleLeistungenBestanden {get; set; }

        public float MindestNotenLeistung { get; set; }

        

        public bool MitMindestNoteLeistung { get { return MindestNotenLeistung != -1; } }

        //Anwesenheit
        public float MindestSeminarTeilnahmeProzent { get; set; }

        public float MindestWebinarTeilnahmeProzent { get; set; }

    }
}
