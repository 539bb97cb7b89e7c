/*
 * Assigns a Benutzer as Betreuer to a course identified by the string Kurs, with an optional
 * Ranking. It carries no Table attribute, so its table name comes from the context's conventions
 * or configuration.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

#nullable disable

using Microsoft.EntityFrameworkCore.Design;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung
{
    [Index(nameof(BetreuerID), Name = "BetreuerKurs$BenutzerBetreuerKurs")]
    [Index(nameof(BetreuerID), Name = "BetreuerKurs$BetreuerID")]
    [Index(nameof(ID), Name = "BetreuerKurs$ID")]
    public class BetreuerKur
    {
        [Key]
        public int ID { get; set; }
        public int? BetreuerID { get; set; }
        /// <summary>
        /// Kurs is a free string of up to 50 characters with no navigation property.
        /// </summary>
        [StringLength(50)]
        public string Kurs { get; set; }
        public int? Ranking { get; set; }

        [ForeignKey(nameof(BetreuerID))]
        [InverseProperty(nameof(Benutzer.BetreuerKurs))]
        public virtual Benutzer Betreuer { get; set; }
    }
}
