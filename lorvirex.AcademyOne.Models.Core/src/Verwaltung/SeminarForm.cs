/*
 * Maps a SeminarForm with a required Bezeichnung and an optional Name. SeminarEinheit and Seminar
 * rows refer to it, and both collections start as empty lists on a new form.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung
{
    [Table("SeminarForm")]
    public class SeminarForm
    {
        [Key]
        public int IDSeminarForm { get; set; }
        [Required]
        [StringLength(100)]
        public string Bezeichnung { get; set; } = null!;
        [StringLength(100)]
        public string? Name { get; set; }

        [InverseProperty("SeminarForm")]
        public virtual ICollection<SeminarEinheit>? SeminarEinheits { get; set; } = new List<SeminarEinheit>();
        /// <summary>
        /// The Seminar navigation is spelled Seminarform with a lower-case f, and nameof keeps this
        /// link checked at compile time.
        /// </summary>
        [InverseProperty(nameof(Seminar.Seminarform))]
        public virtual ICollection<Seminar>? Seminars { get; set; } = new List<Seminar>();
    }
}
