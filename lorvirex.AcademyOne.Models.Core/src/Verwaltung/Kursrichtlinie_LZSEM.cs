/*
 * Maps rows that link a KRSEMID to a KRLZID under their own int ID. No navigation or unique index
 * is declared, so one pair can appear in several rows.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

#nullable disable
namespace lorvirex.AcademyOne.Models.Core.Verwaltung
{
    [Table("Kursrichtlinie_LZSEM")]
    public class Kursrichtlinie_LZSEM
    {
        [Key]
        public int ID { get; set; }
        public int KRSEMID { get; set; }
        public int KRLZID { get; set; }
    }
}
