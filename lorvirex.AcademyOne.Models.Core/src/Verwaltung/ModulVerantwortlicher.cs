/*
 * Maps a link between a Modul and a SeminarDoz. Both foreign keys are nullable, so either side can
 * be missing.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("ModulVerantwortlicher")]
public class ModulVerantwortlicher
{
    [Key]
    public int ModulVerantwortlicherId { get; set; }

    public Guid? ModulId { get; set; }

    public int? DozentId { get; set; }

    /// <summary>
    /// DozentId points at SeminarDoz, the same type that ModulDozent reaches through SemDozId.
    /// </summary>
    [ForeignKey("DozentId")]
    [InverseProperty("ModulVerantwortlichers")]
    public virtual SeminarDoz Dozent { get; set; }

    [ForeignKey("ModulId")]
    [InverseProperty("ModulVerantwortlichers")]
    public virtual Modul Modul { get; set; }
}
