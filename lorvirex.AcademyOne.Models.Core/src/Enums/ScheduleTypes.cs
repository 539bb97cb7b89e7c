/*
 * Schedule intervals numbered from one; the Display attribute gives only the fourth member a
 * custom label.
 */
using System.ComponentModel.DataAnnotations;

namespace lorvirex.AcademyOne.Models.Core.Enums
{
	public enum ScheduleTypes
	{
		Taeglich = 1,
		Woechentlich = 2,
		Monatlich = 3,
		[Display(Name = "Monatlich (2. Charge)")]
		Monatlich2 = 4,
	}
}
