/*
 * Maps the Zulassungswege table: an ID, an optional name of at most 200 characters and a
 * description with no length limit. Four collections hold the rows that refer to each entry and
 * start empty on a new object.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("Zulassungswege")]
public partial class Zulassungswege
{
    [Key]
    public int Id { get; set; }

    [StringLength(200)]
    public string Bezeichnung { get; set; }

    public string Beschreibung { get; set; }

    /// <summary>
    /// The InverseProperty names differ by target. Person and Voraussetzungen point back through
    /// ZulassungswegNavigation, and the two template types through Zulassungsweg. Each name must
    /// match the navigation on that type.
    /// </summary>
    [InverseProperty("ZulassungswegNavigation")]
    public virtual ICollection<Person> People { get; set; } = new List<Person>();

    [InverseProperty("Zulassungsweg")]
    public virtual ICollection<TemplateStudiengangDokumente> TemplateStudiengangDokumentes { get; set; } = new List<TemplateStudiengangDokumente>();

    [InverseProperty("Zulassungsweg")]
    public virtual ICollection<TemplateStudiengangVoraussetzungen> TemplateStudiengangVoraussetzungens { get; set; } = new List<TemplateStudiengangVoraussetzungen>();

    [InverseProperty("ZulassungswegNavigation")]
    public virtual ICollection<Voraussetzungen> Voraussetzungens { get; set; } = new List<Voraussetzungen>();
}
