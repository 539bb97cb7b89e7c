/*
 * Maps the dates VorabAnfrage, Einladung and Bestaetigung and a Bestaetigt flag, all shared by a
 * group of SeminarEinheitDetailDozent rows that point here through SEDOID.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

#nullable disable
namespace lorvirex.AcademyOne.Models.Core.Verwaltung
{
    [Table("SeminarEinheitDozentOrg")]
    [Index("SEDOID", Name = "SeminarEinheitDozentOrg$SEDDOID")]
    public class SeminarEinheitDozentOrg
    {
        /// <summary>
        /// The collection starts empty, and EF Core fills it with rows whose SEDOID equals this key
        /// when they are loaded.
        /// </summary>
        public SeminarEinheitDozentOrg()
        {
            SeminarEinheitDetailDozents = new List<SeminarEinheitDetailDozent>();
        }

        [Key]
        public int SEDOID { get; set; }
        [Precision(0)]
        public DateTime? VorabAnfrage { get; set; }
        [Precision(0)]
        public DateTime? Einladung { get; set; }
        [Precision(0)]
        public DateTime? Bestaetigung { get; set; }
        public bool? Bestaetigt { get; set; }

        [InverseProperty("SEDO")]
        public virtual ICollection<SeminarEinheitDetailDozent>? SeminarEinheitDetailDozents { get; set; }
    }
}
