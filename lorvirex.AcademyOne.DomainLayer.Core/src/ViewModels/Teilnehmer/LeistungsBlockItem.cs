/*
 * Describes one learning-goal block with its required count, weighting and pass state, and renders
 * it as text through ToString, which Beschreibung exposes as a property. Grades shown in that text
 * go through Notenberechnung for rounding and for conversion to a grade label.
 */
using lorvirex.AcademyOne.DomainLayer.Core.Common;
using lorvirex.AcademyOne.Models.Core.Enums;

namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Teilnehmer
{
    public class LeistungsBlockItem
    {
        public string Beschreibung
        {
            get
            {
                return ToString();
            }
        }

        public override string ToString()
        {
            // The Block form prints only LZID and Erforderlich. Any other form also adds the
            // provisional Bewertung rounded by RoundNote, plus the grade text computed from that
            // same rounded value.
            return Lernzielform == Lernzielform.Block
                ? $"Lernzielblock [{LZID}]: Erforderlich: {Erforderlich}"
                : $"Lernzielblock {Lernzielform} [{LZID}]: Erforderlich: {Erforderlich} | vorläufige Bewertung: {Notenberechnung.RoundNote(Bewertung)} ({Notenberechnung.GetSchulNoteTextFromErgebnis(Notenberechnung.RoundNote(Bewertung))})";
        }

        public bool Bestanden { get; set; }

        public float Bewertung { get; set; }

        public bool IsBewertungLeer { get; set; }

        public bool InklusiveNichtBestandene { get; set; }

        public int Erforderlich { get; set; }

        public int Gewichtung { get; set; }

        public Lernzielform Lernzielform { get; set; }

        public int LZID { get; set; }
    }
}
