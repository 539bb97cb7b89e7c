/*
 * Maps a gallery entry with a Rang, image and thumbnail paths and a description. KursKey is only a
 * plain column here, because no navigation or ForeignKey attribute ties it to Kur.
 */
namespace lorvirex.AcademyOne.Models.Core.Verwaltung
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using Microsoft.EntityFrameworkCore;

    [Table("KursGalerie")]
    [Index(nameof(ID), Name = "KursGalerie$ID")]
    public class KursGalerie
    {
        [Key]
        public int ID { get; set; }
        [StringLength(50)]
        public string KursKey { get; set; }
        public int? Rang { get; set; }
        [StringLength(255)]
        public string Bild { get; set; }
        [StringLength(255)]
        public string Thumbnail { get; set; }
        [StringLength(255)]
        public string Beschreibung { get; set; }
    }
}
