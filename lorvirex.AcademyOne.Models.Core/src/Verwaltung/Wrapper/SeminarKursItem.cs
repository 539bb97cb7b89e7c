/*
 * Flat row for one seminar unit or course entry: keys, titles, place and lecturer names, date
 * range and confirmation flags. It has no logic of its own.
 */
using System;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung.Wrapper
{
    public class SeminarKursItem
    {
        /// <summary>
        /// The participant count is kept as a string, so no arithmetic is done on it in this class.
        /// </summary>
        public string AnzahlTeilnehmer { get; set; }
        public int? LfdNr  { get; set; }
        /// <summary>
        /// Datum is a preformatted string kept beside DatumVon and DatumBis. Nothing here derives
        /// one from the other, so they can disagree.
        /// </summary>
        public string Datum  { get; set; }
        public string Titel  { get; set; }
        public bool? DatumBestaetigt { get; set; }
        public DateTime? DatumBis { get; set; }
        public DateTime? DatumVon { get; set; }
        public string DozentName { get; set; }
        public string KURSKEY { get; set; }
        public bool? OrtBestaetigt { get; set; }
        public string OrtName { get; set; }
        public int SemEinheitID { get; set; }
        public int? SemID { get; set; }
        public bool? TerminBestaetigt { get; set; }

        public string OrtExtern { get; set; }
        public string OrtKurz { get; set; }
        public string NrBez { get; set; }
        public DateTime? Beginn { get; set; }
        public string Studgangbez { get; set; }
        public string Standort { get; set; }

        public string Beschreibung { get; set; }

        public int? Monat { get; set; }

        public int? Ranking { get; set; }

        public string SeminarForm { get; set; }

        public bool? IsPublishWebseite { get; set; }

        public string TitelVorlage { get; set; }
    }
}
