/*
 * Lookup entity with an int key and a required name of up to 255 characters. It lists the
 * DozWerdegang rows whose WerdegangTyp points at it.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

#nullable disable

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("DozWerdegangTyp")]
public class DozWerdegangTyp
{
	[Key]
	public int WerdegangTypID { get; set; }

	[Required]
	[StringLength(255)]
	public string WerdegangTypBezeichnung { get; set; }

	[InverseProperty("WerdegangTypNavigation")]
	public virtual ICollection<DozWerdegang> DozWerdegangs { get; set; } = new List<DozWerdegang>();
}
