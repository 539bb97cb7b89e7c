/*
 * Assigns a Benutzer as Betreuer to a study programme, with an optional Ranking. Both references
 * can be navigated, one to Benutzer and one to TemplateStudiengang.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

#nullable disable

using Microsoft.EntityFrameworkCore.Design;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung
{
    [Table("BetreuerStudgang")]
    [Index(nameof(BetreuerID), Name = "BetreuerStudgang$BenutzerBetreuerStudgang")]
    [Index(nameof(BetreuerID), Name = "BetreuerStudgang$BetreuerID")]
    [Index(nameof(ID), Name = "BetreuerStudgang$ID")]
    public class BetreuerStudgang
    {
        [Key]
        public int ID { get; set; }
        public int? BetreuerID { get; set; }
        /// <summary>
        /// Six-character string used as the foreign key to TemplateStudiengang; it has the same
        /// length as the STUDGANGKEY columns in the Bildungspartner tables.
        /// </summary>
        [StringLength(6)]
        public string Studiengang { get; set; }
        public int? Ranking { get; set; }

        [ForeignKey(nameof(BetreuerID))]
        [InverseProperty(nameof(Benutzer.BetreuerStudgangs))]
        public virtual Benutzer Betreuer { get; set; }
        [ForeignKey(nameof(Studiengang))]
        [InverseProperty(nameof(TemplateStudiengang.BetreuerStudgangs))]
        public virtual TemplateStudiengang StudiengangNavigation { get; set; }
    }
}
