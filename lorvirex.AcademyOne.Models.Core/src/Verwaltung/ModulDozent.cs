/*
 * Maps the assignment of a SeminarDoz to a Modul, with nullable ModulVerantwortlicher and
 * ModulPruefer flags and an optional Rank.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("ModulDozent")]
public class ModulDozent
{
    [Key]
    public int ModulDozentId { get; set; }

    public int SemDozId { get; set; }

    public Guid ModulId { get; set; }

    /// <summary>
    /// This is a nullable bool, so code reading it has to treat null separately from false.
    /// </summary>
    public bool? ModulVerantwortlicher { get; set; }

    public int? Rank { get; set; }

    public bool? ModulPruefer { get; set; }

    [ForeignKey("ModulId")]
    [InverseProperty("ModulDozents")]
    public virtual Modul Modul { get; set; }

    [ForeignKey("SemDozId")]
    [InverseProperty("ModulDozents")]
    public virtual SeminarDoz SemDoz { get; set; } = null!;
}
