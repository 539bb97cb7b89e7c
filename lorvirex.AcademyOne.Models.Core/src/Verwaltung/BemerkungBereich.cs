/*
 * Maps the BemerkungBereich table: each row has an integer key and a required name of at most 200
 * characters, and collects the Bemerkung rows whose BemerkungBereichID refers to it.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung
{
    [Table("BemerkungBereich")]
    public class BemerkungBereich
    {
        public BemerkungBereich()
        {
            Bemerkungs = new List<Bemerkung>();
        }

        [Key]
        public int IDBereich { get; set; }
        [Required]
        [StringLength(200)]
        public string Bereichname { get; set; }

        [InverseProperty("BemerkungBereich")]
        public virtual ICollection<Bemerkung> Bemerkungs { get; set; }
    }
}
