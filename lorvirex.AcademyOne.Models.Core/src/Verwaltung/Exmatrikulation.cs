/*
 * Entity for the Exmatrikulation table with an int key, a reason of up to 300 characters and a
 * description of up to 1000.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

#nullable disable

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("Exmatrikulation")]
public class Exmatrikulation
{
	[Key]
	public int ExmatrikulationID { get; set; }

	[StringLength(300)]
	public string Grund { get; set; }

	[StringLength(1000)]
	public string Beschreibung { get; set; }
}
