/*
 * Plain data holder for one seminar unit, combining dates, confirmation flags and place data with
 * the full SeminarEinheit object and its list of PruefungsWorkShopItem entries.
 */
using System;
using System.Collections.Generic;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung.Wrapper
{
    public class PruefungsSeminarItem
    {
        public int SemEinheitID { get; set; }
        public DateTime? DatumVon { get; set; }
        public DateTime? DatumBis { get; set; }
        public bool? OrtBestaetigt { get; set; }
        /// <summary>
        /// The place appears three ways here: the SeminarOrt object, the Ort string and the
        /// SemOrtID key. Nothing in this class keeps them in step.
        /// </summary>
        public  SeminarOrt SeminarOrt { get; set; }
        public string Ort { get; set; }

        // id des zugehörigen Ortes
        public int? SemOrtID { get; set; }
        public bool? DatumBestaetigt { get; set; }
        public string SeminarTitel { get; set; }
        public bool? Pruefungseinheit { get; set; }
        public bool? PruefungVoll { get; set; }
        public bool? TerminBestaetigt { get; set; }

        public string Beschreibung { get; set; }
        // Anzahl der Tage in der die Anmeldefrist vorbei ist.
        public int? AnzahlTageBisAnmeldefristVorbei { get; set; }
        public SeminarEinheit SeminarEinheitInstanz { get; set; }

        /// <summary>
        /// Not initialised, so it stays null until a caller assigns a list.
        /// </summary>
        public List<PruefungsWorkShopItem> Workshops { get; set; }
    }
}
