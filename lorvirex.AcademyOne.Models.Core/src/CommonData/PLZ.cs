/*
 * Keyed postcode row; PLZ1 maps to the column PLZ because C# forbids a member named like its
 * enclosing class.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

#nullable disable

namespace lorvirex.AcademyOne.Models.Core.CommonData
{
    public class PLZ
    {
        [Key]
        public int ID { get; set; }
        [Column("PLZ")]
        [StringLength(6)]
        public string PLZ1 { get; set; }
        [StringLength(50)]
        public string Ort { get; set; }
    }
}
