/*
 * Maps one script entry for a SeminarEinheit: a required Titel, a Skript string, an optional
 * SeminarDoz, and the nullable settings Bereitstellung, Status, AusgabeVorher, TageVorher and
 * Gesperrt.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

#nullable disable
namespace lorvirex.AcademyOne.Models.Core.Verwaltung
{
    [Table("SeminarEinheitSkript")]
    [Index("SemEinheitID", Name = "SeminarEinheitSkript$FK1_SeminarEinheitSkript_SeminarEinheit")]
    public class SeminarEinheitSkript
    {
        [Key]
        public int SkriptID { get; set; }
        [StringLength(255)]
        public string Skript { get; set; }
        public int? Bereitstellung { get; set; }
        public int? Status { get; set; }
        public bool? AusgabeVorher { get; set; }
        /// <summary>
        /// SemEinheitID is required and indexed but has no navigation on this class, so the unit is
        /// reached only by this id.
        /// </summary>
        public int SemEinheitID { get; set; }
        public int? TageVorher { get; set; }
        [Required]
        [StringLength(255)]
        public string Titel { get; set; }
        public bool? Gesperrt { get; set; }
        public int? DozentId { get; set; }

        [ForeignKey("DozentId")]
        [InverseProperty("SeminarEinheitSkripts")]
        public virtual SeminarDoz Dozent { get; set; }
    }
}
