/*
 * Maps the VersandArt lookup table of named entries, each listing the TeilnehmerAnschreiben rows
 * that point to it through their VersandArt navigation.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("VersandArt")]
public class VersandArt
{
    [Key]
    public int VersandArtId { get; set; }

    [StringLength(255)]
    public string Name { get; set; }

    [InverseProperty("VersandArt")]
    public virtual ICollection<TeilnehmerAnschreiben> TeilnehmerAnschreibens { get; set; } = new List<TeilnehmerAnschreiben>();
}
