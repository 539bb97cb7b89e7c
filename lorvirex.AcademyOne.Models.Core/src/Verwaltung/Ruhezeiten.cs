/*
 * Maps a period with Beginn and Ende for one student and course key, stored to whole seconds, with
 * separate indexes on StudID, KursKey and ID.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung
{
    [Table("Ruhezeiten")]
    [Index("ID", Name = "Ruhezeiten$ID")]
    [Index("KursKey", Name = "Ruhezeiten$RuhezeitenKURSKEY")]
    [Index("StudID", Name = "Ruhezeiten$StudID")]

    public partial class Ruhezeiten
    {
        [Key]
        public int ID { get; set; }

        public int StudID { get; set; }

        [Required]
        [StringLength(50)]
        public string KursKey { get; set; } = null!;

        /// <summary>
        /// Both ends are non-nullable, and nothing here checks that Beginn comes before Ende.
        /// </summary>
        [Precision(0)]
        public DateTime Beginn { get; set; }

        [Precision(0)]
        public DateTime Ende { get; set; }
    }
}
