/*
 * Maps the LZDetail table. Each detail may sit under one LZ row through LZID and under one
 * templ_LZDetail row through templ_LZDetailID, and it carries a name, a weight and a rank. Four
 * dependent collections refer back to it, and two of them both hold LZDetailErsatz rows.
 */
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung
{
    [Table("LZDetail")]
    [Index("ID", Name = "LZDetail$ID2")]
    [Index("LZID", Name = "LZDetail$LZID")]
    [Index("LZID", Name = "LZDetail$LZLZDetail")]
    [Index("templ_LZDetailID", Name = "LZDetail$templ_LZDetailID")]
    public partial class LZDetail
    {
        public LZDetail()
        {
            KursrichtlinieLZs = new List<KursrichtlinieLZ>();
            LZDetailErsatzErsatzs = new List<LZDetailErsatz>();
            LZDetailErsatzLZDs = new List<LZDetailErsatz>();
            LZInhalts = new List<LZInhalt>();
        }

        [Key]
        public int ID { get; set; }
        public int? LZID { get; set; }
        public int? Gewichtung { get; set; }
        public int? Rank { get; set; }
        public int? templ_LZDetailID { get; set; }
        [StringLength(255)]
        public string Bez { get; set; }

        [ForeignKey("LZID")]
        [InverseProperty("LZDetails")]
        public virtual LZ LZ { get; set; }
        [ForeignKey("templ_LZDetailID")]
        [InverseProperty("LZDetails")]
        public virtual templ_LZDetail templ_LZDetail { get; set; }
        [InverseProperty("LZDetail")]
        public virtual ICollection<KursrichtlinieLZ> KursrichtlinieLZs { get; set; }
        /// <summary>
        /// Both LZDetailErsatz collections target the same type, so each InverseProperty names the
        /// navigation it pairs with; this one holds the rows whose Ersatz is this detail.
        /// </summary>
        [InverseProperty("Ersatz")]
        public virtual ICollection<LZDetailErsatz> LZDetailErsatzErsatzs { get; set; }
        /// <summary>
        /// Holds the LZDetailErsatz rows whose LZD is this detail.
        /// </summary>
        [InverseProperty("LZD")]
        public virtual ICollection<LZDetailErsatz> LZDetailErsatzLZDs { get; set; }
        [InverseProperty("LZDetail")]
        public virtual ICollection<LZInhalt> LZInhalts { get; set; }
    }
}
