/*
 * Lookup entity for the Etikettenmarke table that lists the Etiketteninfo rows referencing it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

#nullable disable

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("Etikettenmarke")]
[Index("idEtikettenmarke", Name = "Etikettenmarke$idEtikettenmarke")]
public class Etikettenmarke
{
	[Key]
	public int idEtikettenmarke { get; set; }

	/// <summary>
	/// The property cannot carry the class name, so Column maps Etikettenmarke1 to the
	/// Etikettenmarke column.
	/// </summary>
	[StringLength(125)]
	[Column("Etikettenmarke")]
	public string Etikettenmarke1 { get; set; }

	[InverseProperty("EtikettenmarkeNavigation")]
	public virtual ICollection<Etiketteninfo> Etiketteninfos { get; set; } = new List<Etiketteninfo>();
}
