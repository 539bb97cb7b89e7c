/*
 * Maps a link row between a ModulPruefungKlausur and a SeminarEinheitDetail, keyed by its own int
 * Id.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("ModulPruefungKlausurSemEinheit")]
public class ModulPruefungKlausurSemEinheit
{
    [Key]
    public int Id { get; set; }

    /// <summary>
    /// Both foreign keys are nullable, so a row may have one side unset. The surrogate key alone
    /// does not rule out a repeated pair.
    /// </summary>
    public Guid? ModulPruefungKlausurId { get; set; }

    public int? SemEinheitId { get; set; }

    [ForeignKey("ModulPruefungKlausurId")]
    [InverseProperty("ModulPruefungKlausurSemEinheits")]
    public virtual ModulPruefungKlausur ModulPruefungKlausur { get; set; }

    [ForeignKey("SemEinheitId")]
    [InverseProperty("ModulPruefungKlausurSemEinheits")]
    public virtual SeminarEinheitDetail SemEinheit { get; set; }
}
