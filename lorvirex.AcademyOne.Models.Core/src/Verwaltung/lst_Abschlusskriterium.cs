/*
 * EF Core entity for the lst_Abschlusskriterium table: a criterion with description and default
 * value, linked to ModulAbschlusskriterium rows.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("lst_Abschlusskriterium")]
public partial class lst_Abschlusskriterium
{
    /// <summary>
    /// The key is AbschlusskriteriumID, not ID as in the other lst_ entities.
    /// </summary>
    [Key]
    public int AbschlusskriteriumID { get; set; }

    public string Kriterium { get; set; }

    public string Beschreibung { get; set; }

    public string StandardWert { get; set; }

    [InverseProperty("KriteriumNavigation")]
    public virtual ICollection<ModulAbschlusskriterium> ModulAbschlusskriteria { get; set; } = new List<ModulAbschlusskriterium>();
}
