/*
 * Maps a ModulAbschlusskriterium row for Entity Framework Core, pairing a module with one
 * lst_Abschlusskriterium entry and a free-text value for that entry.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("ModulAbschlusskriterium")]
public class ModulAbschlusskriterium
{
    [Key]
    public int ModulAbschlusskriteriumID { get; set; }

    public Guid? ModulId { get; set; }

    public int? Kriterium { get; set; }

    public string KriteriumWert { get; set; }

    /// <summary>
    /// Kriterium is the foreign key for this navigation. Because it is nullable, like ModulId, a
    /// row can exist without either link.
    /// </summary>
    [ForeignKey("Kriterium")]
    [InverseProperty("ModulAbschlusskriteria")]
    public virtual lst_Abschlusskriterium KriteriumNavigation { get; set; }

    [ForeignKey("ModulId")]
    [InverseProperty("ModulAbschlusskriteria")]
    public virtual Modul Modul { get; set; }
}
