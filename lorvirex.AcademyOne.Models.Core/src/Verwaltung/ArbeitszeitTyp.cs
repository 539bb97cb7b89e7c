/*
 * Maps the ArbeitszeitTyp table: each type has a required name, a free description and two flags,
 * and lists the Arbeitszeiten rows that use it through their ArbeitszeitTypID.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung
{
    [Table("ArbeitszeitTyp")]
    public class ArbeitszeitTyp
    {
        public ArbeitszeitTyp()
        {
            Arbeitszeitens = new List<Arbeitszeiten>();
        }

        [Key]
        public int IDArbeitszeitTyp { get; set; }
        /// <summary>
        /// Required makes the column non-nullable in the EF Core model; StringLength caps it at 250
        /// characters.
        /// </summary>
        [Required]
        [StringLength(250)]
        public string ArbeitszeitTypBezeichnung { get; set; }
        public string Beschreibung { get; set; }
        public bool IsVortragenErlaubt { get; set; }
        public bool IsDefault { get; set; }

        [InverseProperty("ArbeitszeitTyp")]
        public virtual ICollection<Arbeitszeiten> Arbeitszeitens { get; set; }
    }
}
