/*
 * Join row linking one SeminarEinheitDetail (int SEDID) to one Modul (Guid ModulID), with its own
 * surrogate key ID.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

#nullable disable
namespace lorvirex.AcademyOne.Models.Core.Verwaltung
{
    [Table("SeminarEinheitDetailModul")]
    public class SeminarEinheitDetailModul
    {
        [Key]
        public int ID { get; set; }
        /// <summary>
        /// SEDID and ModulID are non-nullable, which makes both relationships required.
        /// </summary>
        public int SEDID { get; set; }
        public Guid ModulID { get; set; }

        [ForeignKey("ModulID")]
        [InverseProperty("SeminarEinheitDetailModuls")]
        public virtual Modul Modul { get; set; }
        [ForeignKey("SEDID")]
        [InverseProperty("SeminarEinheitDetailModuls")]
        public virtual SeminarEinheitDetail SED { get; set; }
    }
}
