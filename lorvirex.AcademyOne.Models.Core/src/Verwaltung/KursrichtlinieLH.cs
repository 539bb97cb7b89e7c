/*
 * Maps the assignment of one LH to one Kur, with both links required through KURSKEY and LHID.
 * KursrichtlinieSem and StudiumLH rows hang off an assignment through their KRLH navigations. As a
 * result, each Kur-to-LH link carries its own seminar rows and study records, and regVersanddatum
 * is stored in whole seconds.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

#nullable disable

namespace lorvirex.AcademyOne.Models.Core.Verwaltung
{
    [Table("KursrichtlinieLH")]
    [Index(nameof(KURSKEY), Name = "KursrichtlinieLH$KURSID")]
    [Index(nameof(KRLHID), Name = "KursrichtlinieLH$KRID")]
    [Index(nameof(KURSKEY), Name = "KursrichtlinieLH$KursKursrichtlinieLH")]
    [Index(nameof(LHID), Name = "KursrichtlinieLH$LHKursrichtlinieLH")]
    [Index(nameof(LHID), Name = "KursrichtlinieLH$KursrichtlinieLHLHID")]
    public class KursrichtlinieLH
    {
        [Key]
        public int KRLHID { get; set; }
        [Required]
        [StringLength(50)]
        public string KURSKEY { get; set; }
        /// <summary>
        /// Non-nullable int, so the LH relationship is required by EF convention.
        /// </summary>
        public int LHID { get; set; }
        [Precision(0)]
        public DateTime regVersanddatum { get; set; }

        [ForeignKey(nameof(KURSKEY))]
        [InverseProperty("KursrichtlinieLHs")]
        public virtual Kur KURSKEYNavigation { get; set; }
        [ForeignKey(nameof(LHID))]
        [InverseProperty("KursrichtlinieLHs")]
        public virtual LH LH { get; set; }
        [InverseProperty("KRLH")]
        public virtual ICollection<KursrichtlinieSem> KursrichtlinieSems { get; set; } = new List<KursrichtlinieSem>();
        [InverseProperty("KRLH")]
        public virtual ICollection<StudiumLH> StudiumLHs { get; set; } = new List<StudiumLH>();
    }
}
