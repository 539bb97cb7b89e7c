/*
 * Maps a Kur row for Entity Framework Core and is the principal side of most Kur-related tables.
 * Dependents such as KursDokumente, Kursbuch and the Kursrichtlinie classes store its KURSKEY, and
 * each collection here is paired through InverseProperty with their KURSKEYNavigation reference.
 * Two optional references lead outward: to TemplateStudiengang via STUDGANGKEY and to
 * AnsprechpartnerStandort via StandortId.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

#nullable disable

namespace lorvirex.AcademyOne.Models.Core.Verwaltung
{
    [Index(nameof(STUDGANGKEY), Name = "Kurs$STUDGANGID")]
    [Index(nameof(STUDGANGKEY), Name = "Kurs$TemplateStudiengangKurs")]
    public class Kur
    {
        /// <summary>
        /// EF Core generates no values for string keys, so callers must set KURSKEY before
        /// inserting; its 50-character limit matches the dependents' KURSKEY columns.
        /// </summary>
        [Key]
        [StringLength(50)]
        public string KURSKEY { get; set; }
        [Precision(0)]
        public DateTime? Beginn { get; set; }
        [Precision(0)]
        public DateTime? Ende { get; set; }
        [StringLength(1)]
        public string NRBez { get; set; }
        /// <summary>
        /// Nullable, so the TemplateStudiengang relationship is optional; values longer than 6
        /// characters do not fit.
        /// </summary>
        [StringLength(6)]
        public string STUDGANGKEY { get; set; }
        public short? DauerMonate { get; set; }
        [StringLength(255)]
        public string Studgangbez { get; set; }
        public int? Institut { get; set; }
        public bool? Ruhezeit { get; set; }
        public int? RuhezeitMaxMonate { get; set; }
        public int? RuhezeitMaxAnzahl { get; set; }
        public bool? Aktiv { get; set; }
        /// <summary>
        /// Unlike the other flags this bool is not nullable, so the column is required and new
        /// instances start as false.
        /// </summary>
        public bool UseModules { get; set; }

        [StringLength(100)]
        public string Buchhaltungskonto { get; set; }
        public int? Kostenstelle { get; set; }
        public int? Kostentraeger { get; set; }
        public int? StandortId { get; set; }

        [ForeignKey(nameof(STUDGANGKEY))]
        [InverseProperty("Kurs")]
        public virtual TemplateStudiengang STUDGANGKEYNavigation { get; set; }
        [ForeignKey(nameof(StandortId))]
        [InverseProperty("Kurs")]
        public virtual AnsprechpartnerStandort Standort { get; set; }
        /// <summary>
        /// Every collection starts as an empty list, so dependents can be added to a new Kur
        /// without a null check.
        /// </summary>
        [InverseProperty("KURSKEYNavigation")]
        public virtual ICollection<KursDokumente> KursDokumentes { get; set; } = new List<KursDokumente>();
        [InverseProperty("KURSKEYNavigation")]
        public virtual ICollection<KursProtokolle> KursProtokolles { get; set; } = new List<KursProtokolle>();
        [InverseProperty("KURSKEYNavigation")]
        public virtual ICollection<Kursbuch> Kursbuches { get; set; } = new List<Kursbuch>();
        [InverseProperty("KURSKEYNavigation")]
        public virtual ICollection<KursrichtlinieLH> KursrichtlinieLHs { get; set; } = new List<KursrichtlinieLH>();
        [InverseProperty("KURSKEYNavigation")]
        public virtual ICollection<KursrichtlinieLZ> KursrichtlinieLZs { get; set; } = new List<KursrichtlinieLZ>();
        [InverseProperty("KURSKEYNavigation")]
        public virtual ICollection<KursrichtlinieSem> KursrichtlinieSems { get; set; } = new List<KursrichtlinieSem>();
        [InverseProperty("KURSKEYNavigation")]
        public virtual ICollection<SeminarEinheitKursFilter> SeminarEinheitKursFilters { get; set; } = new List<SeminarEinheitKursFilter>();
        [InverseProperty("KURSKEYNavigation")]
        public virtual ICollection<StudentKur> StudentKurs { get; set; } = new List<StudentKur>();
    }
}
