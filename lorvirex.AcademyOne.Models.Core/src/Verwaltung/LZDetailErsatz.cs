/*
 * Maps the LZDetailErsatz table, where each row links two LZDetail rows: one through LZDID and
 * LZD, the other through ErsatzID and Ersatz. Both keys are nullable, so either side may be empty.
 */
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung
{
    [Table("LZDetailErsatz")]
    [Index("ID", Name = "LZDetailErsatz$ID")]
    [Index("LZDID", Name = "LZDetailErsatz$LZDID")]
    [Index("ErsatzID", Name = "LZDetailErsatz$LZDID1")]
    [Index("LZDID", Name = "LZDetailErsatz$LZDetailLZDetailErsatz")]
    [Index("ErsatzID", Name = "LZDetailErsatz$LZDetailLZDetailErsatz1")]
    [Index("ErsatzID", Name = "LZDetailErsatz$LZDetailLZDetailErsatz2")]
    public partial class LZDetailErsatz
    {
        [Key]
        public int ID { get; set; }
        public int? LZDID { get; set; }
        public int? ErsatzID { get; set; }

        /// <summary>
        /// Both navigations target LZDetail, so InverseProperty is needed on each; without it EF
        /// Core could not tell the two relationships apart.
        /// </summary>
        [ForeignKey("ErsatzID")]
        [InverseProperty("LZDetailErsatzErsatzs")]
        public virtual LZDetail Ersatz { get; set; }
        [ForeignKey("LZDID")]
        [InverseProperty("LZDetailErsatzLZDs")]
        public virtual LZDetail LZD { get; set; }
    }
}
