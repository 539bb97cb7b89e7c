/*
 * Describes one seminar date in a course schedule: venue, titles, ids, and either confirmed
 * From/To dates or a date estimated from the course start. Beginn decides which date applies, and
 * CalcDatum builds display text from it, so Kursbeginn, LfdNr and DatumBestaetigt must be set
 * before either one is read. Kursbeginn is NotMapped and therefore has to be filled by code rather
 * than by Entity Framework mapping.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Studienverlauf
{
    public class SeminarplanViewModel
    {
        /// <summary>
        /// A confirmed entry uses DatumVon. An unconfirmed entry with Kursbeginn set and LfdNr
        /// above 0 is estimated as Kursbeginn plus LfdNr minus 1 months, so LfdNr 3 gives
        /// Kursbeginn plus two months. In every other case, including a confirmed entry without
        /// DatumVon, the result is null.
        /// </summary>
        [NotMapped]
        public DateTime? Beginn
        {
            get
            {
                return this is { DatumBestaetigt: true, DatumVon: not null }
                    ? DatumVon
                    : this is { DatumBestaetigt: false, Kursbeginn: not null, LfdNr: > 0 }
                    ? Kursbeginn.Value.AddMonths(LfdNr - 1)
                    : default(DateTime?);
            }
        }

        /// <summary>
        /// Marked as the key through a data annotation, even though it is nullable.
        /// </summary>
        [Key]
        public int? KRLHID { get; set; }
        [NotMapped]
        public string? DateiPfadWegbeschreibung { get; set; }
        public bool DatumBestaetigt { get; set; }
        public DateTime? DatumBis { get; set; }
        public DateTime? DatumVon { get; set; }

        /// <summary>
        /// A confirmed entry with both dates shows as "dd. MMMM-dd. MMMM yyyy", with month names
        /// from the current culture. An unconfirmed entry shows the estimated Beginn as "MMM yy".
        /// Anything else yields an empty string.
        /// </summary>
        [NotMapped]
        public string CalcDatum
        {
            get {
                return this is { DatumBestaetigt: true, DatumVon: not null, DatumBis: not null }
                    ? $"{DatumVon:dd. MMMM}-{DatumBis:dd. MMMM yyyy}"
                    : this is { DatumBestaetigt: false, Beginn: not null, LfdNr: > 0 }
                    ? Beginn.Value.ToString("MMM yy")
                    : string.Empty;
            }
        }
        public DateTime? GebDat { get; set; }

        [NotMapped]
        public DateTime? Kursbeginn { get; set; }
        public string KURSKEY { get; set; }
        public string Land { get; set; }
        public int LfdNr { get; set; }
        public string Name { get; set; }
        public string NameExtern { get; set; }
        public string Ort { get; set; }

        public bool OrtBetaetigt { get; set; }
        public string PLZ { get; set; }

        public int? SemEinheitID { get; set; }
        public int? SeminarTemplateId { get; set; }
        public string Strasse { get; set; }
        public int STUDID { get; set; }
        public Guid? TeilnehmerModulId { get; set; }
        public string Titel { get; set; }

        [NotMapped]
        public bool ModulItem { get; set; }

        public string Seminarform { get; set; }
    }
}
