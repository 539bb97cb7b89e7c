/*
 * Maps the binary Anhang of a ModulPruefung in a table whose key is that ModulPruefung's id,
 * giving a one-to-one link.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("ModulPruefungAnhang")]
public class ModulPruefungAnhang
{
    [Key]
    public int ModulPruefungId { get; set; }

    public byte[] Anhang { get; set; }

    [ForeignKey("ModulPruefungId")]
    [InverseProperty("ModulPruefungAnhang")]
    public virtual ModulPruefung ModulPruefung { get; set; }
}
