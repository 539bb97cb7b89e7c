/*
 * Maps a seminar entry of a Kursrichtlinie. It can be tied to a Kur, a KursrichtlinieLH, a
 * SeminarEinheit and a Seminar template. All four foreign keys are nullable, so each of these
 * relationships is optional. StudiumSem rows point back to it through their KRSEM navigation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

#nullable disable

namespace lorvirex.AcademyOne.Models.Core.Verwaltung
{
    [Table("KursrichtlinieSem")]
    [Index(nameof(KURSKEY), Name = "KursrichtlinieSem$KursKursrichtlinieSem")]
    [Index(nameof(SeminarEinheit), Name = "KursrichtlinieSem$SemID")]
    [Index(nameof(SeminarEinheit), Name = "KursrichtlinieSem$SeminarEinheitKursrichtlinieSem")]
    [Index(nameof(KRSEMID), Name = "KursrichtlinieSem$KREAID")]
    [Index(nameof(KRLHID), Name = "KursrichtlinieSem$FK1_KursrichtlinieSem_KursrichtlinieLH")]
    public class KursrichtlinieSem
    {
        [Key]
        public int KRSEMID { get; set; }
        [StringLength(50)]
        public string KURSKEY { get; set; }
        public int? LfdNr { get; set; }
        /// <summary>
        /// The foreign key already uses the name SeminarEinheit, so the navigation to that type is
        /// called SeminarEinheitNavigation. Its InverseProperty pairs it with SeminarEinheit's
        /// KursrichtlinieSems collection.
        /// </summary>
        public int? SeminarEinheit { get; set; }
        public bool? Aktuell { get; set; }
        public int? KRLHID { get; set; }
        public int? SeminarTemplateID { get; set; }
        public bool? Durchbuchen { get; set; }
        /// <summary>
        /// Stored as a plain Guid column; no navigation is declared for it here.
        /// </summary>
        public Guid? TemplateStudiengangModulId { get; set; }

        [ForeignKey(nameof(KRLHID))]
        [InverseProperty("KursrichtlinieSems")]
        public virtual KursrichtlinieLH KRLH { get; set; }
        [ForeignKey(nameof(KURSKEY))]
        [InverseProperty("KursrichtlinieSems")]
        public virtual Kur KURSKEYNavigation { get; set; }
        [ForeignKey(nameof(SeminarEinheit))]
        [InverseProperty("KursrichtlinieSems")]
        public virtual SeminarEinheit SeminarEinheitNavigation { get; set; }
        [ForeignKey(nameof(SeminarTemplateID))]
        [InverseProperty("KursrichtlinieSems")]
        public virtual Seminar SeminarTemplate { get; set; }
        [InverseProperty("KRSEM")]
        public virtual ICollection<StudiumSem> StudiumSems { get; set; } = new List<StudiumSem>();
    }
}
