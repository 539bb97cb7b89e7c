/*
 * Maps a PruefungTyp lookup row with a name and description, and lists the
 * TemplateStudiengangPruefung rows that reference it through TypNavigation.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("PruefungTyp")]
public partial class PruefungTyp
{
    [Key]
    public int idTyp { get; set; }

    [StringLength(500)]
    public string Typ { get; set; } = null!;

    /// <summary>
    /// Both strings are non-nullable, so EF treats them as required and a new instance must set
    /// them before saving.
    /// </summary>
    [StringLength(1000)]
    public string Beschreibung { get; set; } = null!;

    [InverseProperty("TypNavigation")]
    public virtual ICollection<TemplateStudiengangPruefung> TemplateStudiengangPruefungs { get; set; } = new List<TemplateStudiengangPruefung>();
}
