/*
 * Maps the Stundensatz rates of a SeminarDoz as SQL Server money values, one row per SeminarDozID
 * and GebuehrTyp pair, each linked back to its SeminarDoz.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

#nullable disable
namespace lorvirex.AcademyOne.Models.Core.Verwaltung
{
    [Table("SeminarDozStundenSatz")]
    [PrimaryKey("SeminarDozID", "GebuehrTyp")]
    public class SeminarDozStundenSatz
    {
        [Key]
        public int SeminarDozID { get; set; }
        [Key]
        public int GebuehrTyp { get; set; }
        [Column(TypeName = "money")]
        public decimal Stundensatz { get; set; }

        [ForeignKey("SeminarDozID")]
        [InverseProperty("SeminarDozStundenSatzs")]
        public virtual SeminarDoz SeminarDoz { get; set; }
    }
}
