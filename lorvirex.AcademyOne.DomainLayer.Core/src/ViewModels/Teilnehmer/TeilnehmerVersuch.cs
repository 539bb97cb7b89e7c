/*
 * Records one attempt at a piece of work: the entry date, the attempt id and number, an optional
 * score, the grading scale id and document links. Note turns the score into display text.
 */
using lorvirex.AcademyOne.DomainLayer.Core.Common;
using System;

namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Teilnehmer
{
    public class TeilnehmerVersuch
    {
        public DateTime Eintragsdatum { get; set; }

        public int IdVersuch { get; set; }

        public double? Bewertung { get; set; }

        public int NotenschluesselId { get; set; }

        public int? StudentSeminarId { get; set; }

        public int Versuch { get; set; }

        public int? VersuchIdForDocument { get; set; }

        /// <summary>
        /// NotenschluesselId 1 turns the score into school grade text. Any other id converts it as
        /// points to a university grade shown with one decimal in the current culture. The score is
        /// cut to an int first, so 7.9 counts as 7. A null score gives an empty string.
        /// </summary>
        public string Note
        {
            get
            {
                string erg;

                if (NotenschluesselId == 1)
                {
                    erg = Bewertung.HasValue ? Notenberechnung.GetSchulNoteTextFromErgebnis((int)Bewertung.Value) : string.Empty;
                }
                else
                {
                    erg = Bewertung.HasValue ? Notenberechnung.GetHochschulNoteFromPunkte((int)Bewertung.Value).ToString("F1") : string.Empty;
                }

                return erg;
            }
        }
    }
}
