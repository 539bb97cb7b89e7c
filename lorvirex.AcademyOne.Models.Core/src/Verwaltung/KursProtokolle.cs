/*
 * Maps a log entry for a Kur, holding WertVorher and WertNachher as free text with Sachbearbeiter,
 * EintragDatum and ProtokollArt; the required KURSKEY makes the Kur link mandatory.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

#nullable disable

namespace lorvirex.AcademyOne.Models.Core.Verwaltung
{
    [Table("KursProtokolle")]
    public class KursProtokolle
    {
        [Key]
        public int KursProtokollId { get; set; }
        [Required]
        [StringLength(50)]
        public string KURSKEY { get; set; }
        /// <summary>
        /// These strings have no StringLength, so their columns have no length limit.
        /// </summary>
        public string Sachbearbeiter { get; set; }
        public DateTime? EintragDatum { get; set; }
        public string WertVorher { get; set; }
        public string WertNachher { get; set; }
        public int? ProtokollArt { get; set; }
        public string Sonstiges { get; set; }

        [ForeignKey(nameof(KURSKEY))]
        [InverseProperty("KursProtokolles")]
        public virtual Kur KURSKEYNavigation { get; set; }
    }
}
