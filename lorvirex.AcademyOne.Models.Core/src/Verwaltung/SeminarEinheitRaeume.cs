/*
 * Join row placing one SeminarRaum (RaumID) in one SeminarEinheit (SeminarEinheitID), keyed by its
 * own SeminarEinheitRaumID.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung
{
    [Table("SeminarEinheitRaeume")]
    public class SeminarEinheitRaeume
    {
        /// <summary>
        /// Both ints are non-nullable, so each row must reference an existing unit and an existing
        /// room.
        /// </summary>
        public int SeminarEinheitID { get; set; }
        public int RaumID { get; set; }
        [Key]
        public int SeminarEinheitRaumID { get; set; }

        [ForeignKey("RaumID")]
        [InverseProperty("SeminarEinheitRaeumes")]
        public virtual SeminarRaum Raum { get; set; }
        [ForeignKey("SeminarEinheitID")]
        [InverseProperty("SeminarEinheitRaeumes")]
        public virtual SeminarEinheit SeminarEinheit { get; set; }
    }
}
