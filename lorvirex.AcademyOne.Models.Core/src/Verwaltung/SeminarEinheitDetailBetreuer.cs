/*
 * Maps the assignment of one SeminarDoz as Betreuer to one SeminarEinheitDetail through two
 * required ints. Each row also holds a Bestaetigt flag and an optional Bestaetigung timestamp.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

#nullable disable
namespace lorvirex.AcademyOne.Models.Core.Verwaltung
{
    [Table("SeminarEinheitDetailBetreuer")]
    public class SeminarEinheitDetailBetreuer
    {
        [Key]
        public int SEDBID { get; set; }
        public int SEDID { get; set; }
        public int BetreuerId { get; set; }
        public DateTime? Bestaetigung { get; set; }
        /// <summary>
        /// Bestaetigt and Bestaetigung are separate columns, and nothing here keeps the flag and
        /// the timestamp in step.
        /// </summary>
        public bool Bestaetigt { get; set; }

        [ForeignKey("BetreuerId")]
        [InverseProperty("SeminarEinheitDetailBetreuers")]
        public virtual SeminarDoz Betreuer { get; set; }
        [ForeignKey("SEDID")]
        [InverseProperty("SeminarEinheitDetailBetreuers")]
        public virtual SeminarEinheitDetail SED { get; set; }
    }
}
