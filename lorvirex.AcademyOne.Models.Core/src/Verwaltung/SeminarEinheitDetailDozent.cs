/*
 * Maps one SeminarDoz assigned to one SeminarEinheitDetail for an optional Von to Bis span.
 * Through SEDOID the assignment can be grouped under a SeminarEinheitDozentOrg. Each assignment
 * owns a collection of SeminarDozArbeitsprotokoll rows. All three foreign keys are nullable, so a
 * row can exist with any of its links missing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

#nullable disable
namespace lorvirex.AcademyOne.Models.Core.Verwaltung
{
    /// <summary>
    /// SEDOID, SEDID and DozentID each carry two differently named indexes, and the key SEDDID one
    /// more.
    /// </summary>
    [Table("SeminarEinheitDetailDozent")]
    [Index("DozentID", Name = "SeminarEinheitDetailDozent$DozentID")]
    [Index("SEDOID", Name = "SeminarEinheitDetailDozent$FK_SemEinheitDetailDoz_SemEinheitDoz")]
    [Index("SEDDID", Name = "SeminarEinheitDetailDozent$SEDDID")]
    [Index("SEDOID", Name = "SeminarEinheitDetailDozent$SEDDOID")]
    [Index("SEDID", Name = "SeminarEinheitDetailDozent$SEDID")]
    [Index("DozentID", Name = "SeminarEinheitDetailDozent$SeminarDozSeminarEinheitDetailDozent")]
    [Index("SEDID", Name = "SeminarEinheitDetailDozent$SeminarEinheitDetailSeminarEinheitDetailDozent")]
    public class SeminarEinheitDetailDozent
    {
        /// <summary>
        /// Starts SeminarDozArbeitsprotokolls empty so entries can be added before the assignment
        /// is saved.
        /// </summary>
        public SeminarEinheitDetailDozent()
        {
            SeminarDozArbeitsprotokolls = new List<SeminarDozArbeitsprotokoll>();
        }

        [Key]
        public int SEDDID { get; set; }
        public int? SEDID { get; set; }
        public int? DozentID { get; set; }
        [Precision(0)]
        public DateTime? Von { get; set; }
        [Precision(0)]
        public DateTime? Bis { get; set; }
        public int? SEDOID { get; set; }

        [ForeignKey("DozentID")]
        [InverseProperty("SeminarEinheitDetailDozents")]
        public virtual SeminarDoz? Dozent { get; set; }
        [ForeignKey("SEDID")]
        [InverseProperty("SeminarEinheitDetailDozents")]
        public virtual SeminarEinheitDetail? SED { get; set; }
        /// <summary>
        /// One SeminarEinheitDozentOrg row can group many of these assignments through SEDO.
        /// </summary>
        [ForeignKey("SEDOID")]
        [InverseProperty("SeminarEinheitDetailDozents")]
        public virtual SeminarEinheitDozentOrg? SEDO { get; set; }
        [InverseProperty("SeminarEinheitDetailDozent")]
        public virtual ICollection<SeminarDozArbeitsprotokoll>? SeminarDozArbeitsprotokolls { get; set; }
    }
}
