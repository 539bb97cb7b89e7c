/*
 * Entity for one dated entry of the DozWerdegang table, tied to one SeminarDoz through SemDozID
 * and to one DozWerdegangTyp through WerdegangTyp. Both foreign keys have named indexes declared
 * on the class. Von is required, Bis may be null, and the description must be present and at most
 * 255 characters.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

#nullable disable

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("DozWerdegang")]
[Index("WerdegangTyp", Name = "DozWerdegang$FK1_DozWerdegang_DozWerdegangTyp")]
[Index("SemDozID", Name = "DozWerdegang$FK1_DozWerdegang_SeminarDoz")]
public class DozWerdegang
{
	[Key]
	public int WerdegangID { get; set; }

	public int SemDozID { get; set; }

	/// <summary>
	/// Precision(0) stores the value without fractional seconds.
	/// </summary>
	[Precision(0)]
	public DateTime Von { get; set; }

	[Precision(0)]
	public DateTime? Bis { get; set; }

	[Required]
	[StringLength(255)]
	public string WerdegangBeschreibung { get; set; }

	public int WerdegangTyp { get; set; }

	[ForeignKey("SemDozID")]
	[InverseProperty("DozWerdegangs")]
	public virtual SeminarDoz SemDoz { get; set; }

	[ForeignKey("WerdegangTyp")]
	[InverseProperty("DozWerdegangs")]
	public virtual DozWerdegangTyp WerdegangTypNavigation { get; set; }
}
