/*
 * Maps the LZ table for Entity Framework Core. Each row belongs to one LZForm row, may point to
 * one lst_Leistung row, and owns a list of LZDetail rows. The integer foreign keys hold the stored
 * IDs, and the virtual navigations hold the related objects once they are loaded.
 */
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung
{
    [Table("LZ")]
    [Index("ID", Name = "LZ$ID")]
    [Index("LZForm", Name = "LZ$LZFormLZ")]
    [Index("Leistungsart", Name = "LZ$lst_LeistungLZ")]
    public partial class LZ
    {
        public LZ()
        {
            // Starts with an empty list, so LZDetail rows can be added to a new LZ before it is
            // saved.
            LZDetails = new List<LZDetail>();
        }

        [Key]
        public int ID { get; set; }
        /// <summary>
        /// This key is not nullable, so every LZ must reference an LZForm row, and a new instance
        /// holds 0 until it is set.
        /// </summary>
        public int LZForm { get; set; }
        public int? erforderlich { get; set; }
        public bool? Endnote { get; set; }
        public int? Leistungsart { get; set; }
        public bool? KeineNote { get; set; }
        public bool? InklusiveNichtBestanden { get; set; }

        [ForeignKey("LZForm")]
        [InverseProperty("LZs")]
        public virtual LZForm LZFormNavigation { get; set; }
        [ForeignKey("Leistungsart")]
        [InverseProperty("LZs")]
        public virtual lst_Leistung LeistungsartNavigation { get; set; }
        [InverseProperty("LZ")]
        public virtual ICollection<LZDetail> LZDetails { get; set; }
    }
}
