/*
 * Keyed country row with a unique Land name of up to 255 characters and two boolean flags, postEU
 * and bankEU.
 */
using System.ComponentModel.DataAnnotations;

#nullable disable

namespace lorvirex.AcademyOne.Models.Core.CommonData
{
    public class Laender
    {
        [Key]
        public int ID { get; set; }
        [StringLength(255)]
        public string Land { get; set; }
        public bool postEU { get; set; }
        public bool bankEU { get; set; }
    }
}
