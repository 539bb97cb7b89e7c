/*
 * Maps the many-to-many link between LH and ThemenBereiche, with each row pairing one LHID and one
 * ThemenID. The composite primary key stores each pair at most once. Both key columns are
 * non-nullable ints, so both relationships are required.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

#nullable disable
namespace lorvirex.AcademyOne.Models.Core.Verwaltung
{

    [Table("LHThemenBereiche")]
    [PrimaryKey(nameof(LHID), nameof(ThemenID))]
    [Index(nameof(LHID), Name = "LHThemenBereiche$FK_LHThemenBereiche_LH")]
    [Index(nameof(ThemenID), Name = "LHThemenBereiche$FK_ThemenID_ThemenBereiche")]
    public class LHThemenBereiche
    {
        [Key]
        public int LHID { get; set; }
        [Key]
        public int ThemenID { get; set; }

        [ForeignKey(nameof(LHID))]
        [InverseProperty("LHThemenBereiches")]
        public virtual LH LH { get; set; }
        [ForeignKey(nameof(ThemenID))]
        [InverseProperty("LHThemenBereiches")]
        public virtual ThemenBereiche Themen { get; set; }
    }
}
