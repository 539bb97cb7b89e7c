/*
 * Maps the LZInhalt table: named, ranked entries, each of which may belong to one LZDetail through
 * LZDetailID and then appears in that detail's LZInhalts.
 */
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung
{
    [Table("LZInhalt")]
    [Index("ID", Name = "LZInhalt$ID1")]
    [Index("LZDetailID", Name = "LZInhalt$LZDetailLZInhalt")]
    [Index("LZDetailID", Name = "LZInhalt$LZID")]
    public partial class LZInhalt
    {
        [Key]
        public int ID { get; set; }
        public int? LZDetailID { get; set; }
        [StringLength(255)]
        public string Name { get; set; }
        /// <summary>
        /// Rank is nullable, so entries without a rank can occur when sorting by it.
        /// </summary>
        public int? Rank { get; set; }

        [ForeignKey("LZDetailID")]
        [InverseProperty("LZInhalts")]
        public virtual LZDetail LZDetail { get; set; }
    }
}
