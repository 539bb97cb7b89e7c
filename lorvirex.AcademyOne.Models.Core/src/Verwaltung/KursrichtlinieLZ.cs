/*
 * Maps the link between a Kur and an LZDetail, with a PruefDatum and the Ersatz and aktuell flags.
 * Every foreign key here is nullable, so both relationships are optional and a row may have
 * neither set. StudiumLZ rows point back to it through their KRLZ navigation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

#nullable disable

namespace lorvirex.AcademyOne.Models.Core.Verwaltung
{
    [Table("KursrichtlinieLZ")]
    [Index(nameof(KURSKEY), Name = "KursrichtlinieLZ$KursKursrichtlinieLZ")]
    [Index(nameof(LZDetailID), Name = "KursrichtlinieLZ$LZDetailID")]
    [Index(nameof(LZDetailID), Name = "KursrichtlinieLZ$LZDetailKursrichtlinieLZ")]
    [Index(nameof(KRLZID), Name = "KursrichtlinieLZ$KRLZID1")]
    public class KursrichtlinieLZ
    {
        [Key]
        public int KRLZID { get; set; }
        [StringLength(50)]
        public string KURSKEY { get; set; }
        public int? LZDetailID { get; set; }
        [Precision(0)]
        public DateTime? PruefDatum { get; set; }
        public bool? Ersatz { get; set; }
        public bool? aktuell { get; set; }
        /// <summary>
        /// A plain nullable int with the same name as the KursrichtlinieLH class; no navigation is
        /// attached to it here.
        /// </summary>
        public int? KursrichtlinieLH { get; set; }

        [ForeignKey(nameof(KURSKEY))]
        [InverseProperty("KursrichtlinieLZs")]
        public virtual Kur KURSKEYNavigation { get; set; }
        [ForeignKey(nameof(LZDetailID))]
        [InverseProperty("KursrichtlinieLZs")]
        public virtual LZDetail LZDetail { get; set; }
        [InverseProperty("KRLZ")]
        public virtual ICollection<StudiumLZ> StudiumLZs { get; set; } = new List<StudiumLZ>();
    }
}
