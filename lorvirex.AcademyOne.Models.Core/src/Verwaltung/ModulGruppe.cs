/*
 * Maps a named module group with a Ranking and a Beschreibung, plus the TemplateStudiengangModule
 * rows assigned to it through their ModulGruppe navigation.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("ModulGruppe")]
public class ModulGruppe
{
    [Key]
    public int Id { get; set; }

    /// <summary>
    /// A non-nullable int, so every group has a ranking, which is 0 on a new instance that never
    /// sets it.
    /// </summary>
    public int Ranking { get; set; }

    [StringLength(255)]
    public string Name { get; set; }

    public string Beschreibung { get; set; }

    [InverseProperty("ModulGruppe")]
    public virtual ICollection<TemplateStudiengangModule> TemplateStudiengangModules { get; set; } = new List<TemplateStudiengangModule>();
}
