/*
 * Maps pairs of KRLZID values with no navigations. The composite key lets one KRLZID take several
 * KRLZID_ReplaceWith values but stores each pair only once.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

#nullable disable
namespace lorvirex.AcademyOne.Models.Core.Verwaltung
{
    [Table("KursrichtlinieLZ_Replace")]
    [PrimaryKey(nameof(KRLZID), nameof(KRLZID_ReplaceWith))]
    public class KursrichtlinieLZ_Replace
    {
        [Key]
        public int KRLZID { get; set; }
        [Key]
        public int KRLZID_ReplaceWith { get; set; }
    }
}
