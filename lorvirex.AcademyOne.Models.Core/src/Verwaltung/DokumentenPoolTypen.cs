/*
 * Lookup entity for the DokumentenPoolTypen table, keyed by int typId, with a name of up to 75
 * characters and a nullable flag. Five collections list rows of other entities that point back at
 * a type; each InverseProperty names the navigation on the other side. Each collection starts as
 * an empty List, so rows can be added without a null check.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

#nullable disable

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("DokumentenPoolTypen")]
public class DokumentenPoolTypen
{
	[Key]
	public int typId { get; set; }

	[StringLength(75)]
	public string DokumentenTyp { get; set; }

	public bool? OrganisationsUnterlage { get; set; }

	[InverseProperty("DokumentenTypNavigation")]
	public virtual ICollection<KursDokumente> KursDokumentes { get; set; } = new List<KursDokumente>();

	[InverseProperty("DokumentenTypNavigation")]
	public virtual ICollection<ModulDokumente> ModulDokumentes { get; set; } = new List<ModulDokumente>();

	/// <summary>
	/// On Studienmaterial the reverse navigation is named DokumentenTyp, not
	/// DokumentenTypNavigation as on the other four entities.
	/// </summary>
	[InverseProperty("DokumentenTyp")]
	public virtual ICollection<Studienmaterial> Studienmaterials { get; set; } = new List<Studienmaterial>();

	[InverseProperty("DokumentenTypNavigation")]
	public virtual ICollection<StudiumDokumente> StudiumDokumentes { get; set; } = new List<StudiumDokumente>();

	[InverseProperty("DokumentenTypNavigation")]
	public virtual ICollection<TemplateStudiengangDokumente> TemplateStudiengangDokumentes { get; set; } = new List<TemplateStudiengangDokumente>();
}
