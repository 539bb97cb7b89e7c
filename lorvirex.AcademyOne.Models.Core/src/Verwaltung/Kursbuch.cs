/*
 * Maps a journal entry bound to one Kur through its required KURSKEY, with a required title,
 * author name and HTML body.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

#nullable disable

namespace lorvirex.AcademyOne.Models.Core.Verwaltung
{
    [Table("Kursbuch")]
    public class Kursbuch
    {
        [Key]
        public int IDKursBuchEintrag { get; set; }
        [Required]
        [StringLength(50)]
        public string KURSKEY { get; set; }
        /// <summary>
        /// Unlike most dates in these classes, DatumEintrag has no Precision attribute, so the
        /// provider's default precision applies.
        /// </summary>
        public DateTime DatumEintrag { get; set; }
        [Required]
        [StringLength(150)]
        public string SachbearbeiterName { get; set; }
        [Required]
        [StringLength(200)]
        public string EintragTitel { get; set; }
        [Required]
        public string EintragTextHTML { get; set; }

        [ForeignKey(nameof(KURSKEY))]
        [InverseProperty("Kursbuches")]
        public virtual Kur KURSKEYNavigation { get; set; }
    }
}
