/*
 * Lookup entity whose key is a single-character string. Unicode(false) maps that key to a
 * non-Unicode column type. The required EinreichName is paired with the StudiumLZDatum and
 * StudiumLZModule rows that point back at this type.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

#nullable disable

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("EinreichungArt")]
public class EinreichungArt
{
	[Key]
	[StringLength(1)]
	[Unicode(false)]
	public string IDEinreichArt { get; set; }

	[Required]
	public string EinreichName { get; set; }

	[InverseProperty("EinreichungTypNavigation")]
	public virtual ICollection<StudiumLZDatum> StudiumLZData { get; set; } = new List<StudiumLZDatum>();

	/// <summary>
	/// The inverse navigation on StudiumLZModule is spelled EinrechungTyp and must stay spelled
	/// that way to match.
	/// </summary>
	[InverseProperty("EinrechungTyp")]
	public virtual ICollection<StudiumLZModule> StudiumLZModules { get; set; } = new List<StudiumLZModule>();
}
