using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

#nullable disable
namespace lorvirex.AcademyOne.Models.Core.Verwaltung
{

    /// <summary>
    /// Maps a lookup row with a name and several long text blocks; TemplateStudiengang references
    /// it through LehrgangsformNavigation.
    /// </summary>
    [Table("Lehrgangsform")]
    [Index(nameof(id), Name = "Lehrgangsform$id")]
    [Index(nameof(InstitutID), Name = "Lehrgangsform$InstitutID")]
    public class Lehrgangsform
    {
        [Key]
        public int id { get; set; }
        /// <summary>
        /// Named Lehrgangsform1 because a member cannot share its class's name; Column restores the
        /// column name.
        /// </summary>
        [Column("Lehrgangsform")]
        [StringLength(50)]
        public string Lehrgangsform1 { get; set; }
        /// <summary>
        /// These text columns carry no StringLength, so their length is unbounded.
        /// </summary>
        public string Einleitung { get; set; }
        public string Studienverlauf { get; set; }
        public string Einsendearbeit { get; set; }
        public string Kontaktdaten { get; set; }
        /// <summary>
        /// Indexed but without a navigation, so no relationship is declared for it here.
        /// </summary>
        public int? InstitutID { get; set; }
        public bool? Aktuell { get; set; }
        public string Willkommenstext { get; set; }

        [InverseProperty("LehrgangsformNavigation")]
        public virtual ICollection<TemplateStudiengang> TemplateStudiengangs { get; set; } = new List<TemplateStudiengang>();
    }
}
