/*
 * Maps one course filter on a SeminarEinheit. Each row names a Kur by its string key KURSKEY and
 * carries an IsGesperrt flag, and both foreign keys are required.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung
{
    [Table("SeminarEinheitKursFilter")]
    public class SeminarEinheitKursFilter
    {
        [Key]
        public int SeminarEinheitKursFilterId { get; set; }

        public int SeminarEinheitId { get; set; }

        [Required]
        [StringLength(50)]
        public string KURSKEY { get; set; } = null!;

        public bool IsGesperrt { get; set; }

        /// <summary>
        /// KURSKEY is a string foreign key of at most 50 characters that points at the key of Kur.
        /// </summary>
        [ForeignKey("KURSKEY")]
        [InverseProperty("SeminarEinheitKursFilters")]
        public virtual Kur KURSKEYNavigation { get; set; } = null!;
        [ForeignKey("SeminarEinheitId")]
        [InverseProperty("SeminarEinheitKursFilters")]
        public virtual SeminarEinheit SeminarEinheit { get; set; } = null!;
    }
}
