/*
 * Study types whose values skip four to seven; Display attributes give the last three members
 * their labels.
 */
using System.ComponentModel.DataAnnotations;

namespace lorvirex.AcademyOne.Models.Core.Enums
{
	public enum StudienTyp
	{
		Studiengang = 1,
		Kompaktkurs = 2,
		Aufbaumodul = 3,

		[Display(Name = "Vollzeitstudium 2 Semester")]
		Vollzeitstudium = 8,

		[Display(Name = "Teilzeitstudium 4 Semester")]
		Teilzeitstudium = 9,

		[Display(Name = "Duales Studium")]
		DualesStudium = 10,
	}
}
