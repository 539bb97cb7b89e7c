/*
 * Lookup entity for the EtikettenTyp table that lists the Etiketteninfo rows referencing it
 * through their EtikettenTyp column.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

#nullable disable

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("EtikettenTyp")]
[Index("TypID", Name = "EtikettenTyp$TypID")]
public class EtikettenTyp
{
	[Key]
	public int TypID { get; set; }

	/// <summary>
	/// A C# member may not share its enclosing class's name, so the property is EtikettenTyp1 and
	/// Column maps it back to the EtikettenTyp column.
	/// </summary>
	[StringLength(255)]
	[Column("EtikettenTyp")]
	public string EtikettenTyp1 { get; set; }

	[InverseProperty("EtikettenTypNavigation")]
	public virtual ICollection<Etiketteninfo> Etiketteninfos { get; set; } = new List<Etiketteninfo>();
}
