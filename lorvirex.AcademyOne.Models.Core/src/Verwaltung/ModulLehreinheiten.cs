/*
 * Maps a link between a Modul and a ModulLehreinheitTemplate with an optional Monat, keyed by its
 * own Guid.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("ModulLehreinheiten")]
public class ModulLehreinheiten
{
    public Guid ModulID { get; set; }

    /// <summary>
    /// The key is this Guid rather than the module-template pair, so the key alone does not stop
    /// the same pair from appearing twice.
    /// </summary>
    [Key]
    public Guid ModulLehreinheitID { get; set; }

    public Guid ModulLehreinheitTemplateID { get; set; }

    public int? Monat { get; set; }

    [ForeignKey("ModulID")]
    [InverseProperty("ModulLehreinheitens")]
    public virtual Modul Modul { get; set; } = null!;

    [ForeignKey("ModulLehreinheitTemplateID")]
    [InverseProperty("ModulLehreinheitens")]
    public virtual ModulLehreinheitTemplate ModulLehreinheitTemplate { get; set; } = null!;
}
