/*
 * Holds one study-plan row as a flat record of the participant's address, the study letter or
 * seminar entry and its dates, with read-only display strings computed from those values on every
 * read. The [NotMapped] properties are left out of database mapping, so the computed ones always
 * reflect the stored fields. CalcDatumAbweichend is the one [NotMapped] property that is settable,
 * and it only takes effect when code assigns it before CalcDatum is read.
 */
using lorvirex.AcademyOne.Models.Core;
using lorvirex.AcademyOne.Models.Core.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Studienverlauf
{
    /// <summary>
    /// Row of a study plan, combining study letters and seminars with the participant's address.
    /// </summary>
    public class StudienplanViewModel
    {
        public int? Adr_AID { get; set; }
        public string adr_Anrede { get; set; }
        public string Adr_Firma1 { get; set; }
        public string Adr_Firma2 { get; set; }
        public string Adr_Land { get; set; }
        public string Adr_Nachname { get; set; }
        public string Adr_Ort { get; set; }
        public int? Adr_PID { get; set; }
        public string Adr_Plz { get; set; }
        public string Adr_Postfach { get; set; }
        public int? Adr_Rolle { get; set; }
        public string Adr_Strasse { get; set; }
        public string Adr_Titel { get; set; }
        public string Adr_Vorname { get; set; }
        public string Adr_Zusatz { get; set; }
        public DateTime? Datum { get; set; }

        /// <summary>
        /// Set by calling code; it is never loaded from the database and overrides CalcDatum
        /// whenever it holds visible text.
        /// </summary>
        [NotMapped]
        public string CalcDatumAbweichend { get; set; }

        [NotMapped]
        public string CalcDatum
        {
            get
            {
                // A non-blank override text wins over the dispatch date; whitespace alone counts
                // as no override.
                if (!string.IsNullOrWhiteSpace(CalcDatumAbweichend))
                {
                    return CalcDatumAbweichend;
                }
                else if (Versanddatum.HasValue)
                {
                    // Formats with the current culture's abbreviated month name and a two-digit
                    // year, so the result depends on the thread culture, for example "Mar 23"
                    // under an English culture.
                    return Versanddatum.Value.ToString("MMM yy");
                }
                // Reached when there is no override text and no dispatch date, so the column shows
                // blank.
                return string.Empty;
            }
        }

        public int? KRLHID { get; set; }
        public Guid? ModulLehreinheitTemplateId { get; set; }
        public string KURSKEY { get; set; }
        public string Lehrform { get; set; }
        public int? Leistungsart { get; set; }
        public string LHBezeichnung { get; set; }
        public string LHBeschreibung { get; set; }
        public int LHID { get; set; }
        public string LZ_Name { get; set; }
        public bool ModulItem { get; set; }
        public bool online { get; set; }
        public int PID { get; set; }
        public int? SeminarTemplateId { get; set; }
        public int? SeminarEinheitId { get; set; }
        public string seminarDatum { get; set; }
        public DateTime? seminarDatumValue { get; set; }
        public DateTime Student_GebDat { get; set; }
        public string Student_Titel { get; set; }
        public int STUDID { get; set; }
        public DateTime? Versanddatum { get; set; }
        public DateTime? verschicktDat { get; set; }
        public short? Monat { get; set; }
        public string Seminar { get; set; }

        [NotMapped]
        public string Studienheft
        {
            get
            {
                // Only entries with the exact form "Lehrheft" show a study-letter title or month;
                // any other form, null included, gives an empty string.
                return Lehrform != "Lehrheft" ? string.Empty : LHBezeichnung;
            }
        }

        [NotMapped]
        public string MonatLehrbrief
        {
            get
            {
                // A missing month shows as 1.
                return Lehrform != "Lehrheft" ? string.Empty : (Monat.GetValueOrDefault(1)).ToString();
            }
        }

        public int? Ranking { get; set; }
        public Guid? TeilnehmerModulId { get; set; }
        public bool Selected { get; set; }

        [NotMapped]
        public string AnschriftKurz
        {
            get
            {
                // Null parts become empty, so the result can hold stray spaces.
                return $"{Adr_Strasse} {Adr_Plz} {Adr_Ort}";
            }
        }
    }
}
