/*
 * Maps the Anmeldung_Seminar table: each row has a date range, place and optional country, refers
 * to a TemplateStudiengang through the string key STUDGANGKEY, and owns the Anmeldung rows whose
 * Anmeldung_SemID points to it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung
{
    [Table("Anmeldung_Seminar")]
    public class Anmeldung_Seminar
    {
        /// <summary>
        /// Starting with an empty list lets new seminars take Anmeldung entries before anything is
        /// loaded, without a null check.
        /// </summary>
        public Anmeldung_Seminar()
        {
            Anmeldungs = new List<Anmeldung>();
        }

        [Key]
        public int ID { get; set; }
        [StringLength(6)]
        public string STUDGANGKEY { get; set; }
        [Precision(0)]
        public DateTime? Datum_Von { get; set; }
        [Precision(0)]
        public DateTime? Datum_bis { get; set; }
        [StringLength(100)]
        public string Ort { get; set; }
        public int? Land { get; set; }

        [ForeignKey("Land")]
        [InverseProperty("Anmeldung_Seminars")]
        public virtual Laender LandNavigation { get; set; }
        [ForeignKey("STUDGANGKEY")]
        [InverseProperty("Anmeldung_Seminars")]
        public virtual TemplateStudiengang STUDGANGKEYNavigation { get; set; }
        [InverseProperty("Anmeldung_Sem")]
        public virtual ICollection<Anmeldung> Anmeldungs { get; set; }
    }
}
