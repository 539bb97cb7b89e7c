/*
 * Describes the exam criteria for one course of study, identified by StudiengangKey: minimum
 * grades, payment and coursework completion, and minimum seminar and webinar attendance
 * percentages; all values are set only from inside the class.
 */
using lorvirex.AcademyOne.Models.Core.Repositories;
using lorvirex.AcademyOne.Models.Core.Verwaltung;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Lernziele
{
    public class Pruefungskriterien
    {
        public float MindestNote { get; private set; }

        public bool ZahlungKomplett { get; private set; }
        
        public string StudiengangKey { get; private set; }
        
        public bool AlleLeistungenBestanden { get; private set; }

        public float MindestNotenLeistung { get; private set; }

        public float MindestSeminarTeilnahmeProzent { get; private set; }

        public float MindestWebinarTeilnahmeProzent { get; private set; }

        /// <summary>
        /// -1 means there is no overall minimum grade: a MindestNote of -1f gives false, and 2.5f
        /// gives true.
        /// </summary>
        public bool MitGesamtMindestNote => this.MindestNote != -1f;

        /// <summary>
        /// Uses the same -1 convention for the minimum grade per piece of coursework.
        /// </summary>
        public bool MitMindestNoteLeistung => this.MindestNotenLeistung != -1f;

        public float ModulMindestNote { get; private set; }

        public Pruefungskriterien(string studiengangKey, IVerwaltungRepository repositories)
        {
            
        }
    }
}
