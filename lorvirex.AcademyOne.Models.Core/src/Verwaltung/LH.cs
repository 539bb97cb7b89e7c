/*
 * Maps an LH record with a required Bez and a required one-character LehrformID. It references a
 * Lehrform and, optionally, a ModulLehreinheitTemplate and a templ_LH. It is referenced through
 * four collections: Kur documents, Kur assignments, topic links and study documents. KursDokumente
 * reaches it through a navigation named Lehreinheit, while KursrichtlinieLH and LHThemenBereiche
 * use LH.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

#nullable disable

namespace lorvirex.AcademyOne.Models.Core.Verwaltung
{
    [Table("LH")]
    [Index(nameof(LehrformID), Name = "LH$LehrformLH")]
    [Index(nameof(LHID), Name = "LH$LHID")]
    [Index(nameof(templ_LHID), Name = "LH$templ_LHID")]
    public class LH
    {
        [Key]
        public int LHID { get; set; }
        [Required]
        [StringLength(100)]
        public string Bez { get; set; }
        /// <summary>
        /// A required string key into Lehrform, whose LehrformID is also one character, so every LH
        /// needs an existing Lehrform row.
        /// </summary>
        [Required]
        [StringLength(1)]
        public string LehrformID { get; set; }
        [StringLength(500)]
        public string Druckvorstufe { get; set; }
        [StringLength(50)]
        public string DruckvorstufeALT { get; set; }
        public bool? Aktuell { get; set; }
        /// <summary>
        /// Nullable, so the link to templ_LH is optional; the matching index serves lookups by
        /// template.
        /// </summary>
        public int? templ_LHID { get; set; }
        [StringLength(255)]
        public string Druckvorstufe_Pfad { get; set; }
        public Guid? ModulLehreinheitTemplateID { get; set; }
        public bool? Lernblitz { get; set; }

        [ForeignKey(nameof(LehrformID))]
        [InverseProperty("LHs")]
        public virtual Lehrform Lehrform { get; set; }
        [ForeignKey(nameof(ModulLehreinheitTemplateID))]
        [InverseProperty("LHs")]
        public virtual ModulLehreinheitTemplate ModulLehreinheitTemplate { get; set; }
        [ForeignKey(nameof(templ_LHID))]
        [InverseProperty("LHs")]
        public virtual templ_LH templ_LH { get; set; }
        [InverseProperty("Lehreinheit")]
        public virtual ICollection<KursDokumente> KursDokumentes { get; set; } = new List<KursDokumente>();
        [InverseProperty("LH")]
        public virtual ICollection<KursrichtlinieLH> KursrichtlinieLHs { get; set; } = new List<KursrichtlinieLH>();
        [InverseProperty("LH")]
        public virtual ICollection<LHThemenBereiche> LHThemenBereiches { get; set; } = new List<LHThemenBereiche>();
        [InverseProperty("LH")]
        public virtual ICollection<StudiumDokumente> StudiumDokumentes { get; set; } = new List<StudiumDokumente>();
    }
}
