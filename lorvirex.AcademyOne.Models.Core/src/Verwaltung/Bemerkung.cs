/*
 * Maps one Bemerkung entry: text, entry date, a required Sachbearbeiter name, an Erledigt flag and
 * an optional attachment and Kommentar, filed under exactly one BemerkungBereich and linked to
 * TeilnehmerBemerkungen rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung
{
    [Table("Bemerkung")]
    public class Bemerkung
    {
        public Bemerkung()
        {
            TeilnehmerBemerkungens = new List<TeilnehmerBemerkungen>();
        }

        /// <summary>
        /// The key is a 64-bit long, unlike the int keys of the related tables, so code holding its
        /// value must not narrow it to int.
        /// </summary>
        [Key]
        public long IDBemerkung { get; set; }
        [Required]
        public string BemerkungText { get; set; }
        public DateTime EintragDatum { get; set; }
        [Required]
        [StringLength(150)]
        public string Sachbearbeiter { get; set; }
        public int BemerkungBereichID { get; set; }
        public bool Erledigt { get; set; }
        public string BemerkungDateiAnhang { get; set; }
        public string Kommentar { get; set; }

        [ForeignKey("BemerkungBereichID")]
        [InverseProperty("Bemerkungs")]
        public virtual BemerkungBereich BemerkungBereich { get; set; }
        [InverseProperty("Bemerkung")]
        public virtual ICollection<TeilnehmerBemerkungen> TeilnehmerBemerkungens { get; set; }
    }
}
