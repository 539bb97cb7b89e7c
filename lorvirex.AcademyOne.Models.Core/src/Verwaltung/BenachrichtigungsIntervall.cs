/*
 * Maps the BenachrichtigungsIntervall table: an integer key, a Name of at most 255 characters and
 * a nullable Aktiv flag.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung
{
    [Table("BenachrichtigungsIntervall")]
    public class BenachrichtigungsIntervall
    {
        [Key]
        public int BenachrichtigungsIntervallID { get; set; }
        [StringLength(255)]
        public string Name { get; set; }
        public bool? Aktiv { get; set; }
    }
}
