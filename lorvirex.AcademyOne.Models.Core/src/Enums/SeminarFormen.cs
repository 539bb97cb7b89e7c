/*
 * Seminar forms, with Keine as zero so a default value means no form. Display attributes give
 * labels where the member name is not used as is, and the numbering skips 17 and 18.
 */
using System.ComponentModel.DataAnnotations;

namespace lorvirex.AcademyOne.Models.Core.Enums
{
	public enum SeminarFormen
	{
		Keine = 0,
		Seminar = 1,
		Webinar = 2,
		[Display(Name = "Prüfung")]
		Prüfung = 3,
		/// <summary>
		/// Prüfung2 to Prüfung4 share the Display name of Prüfung and differ only by their
		/// ShortName.
		/// </summary>
		[Display(Name = "Prüfung", ShortName = "P2")]
		Prüfung2 = 4,
		[Display(Name = "Prüfung", ShortName = "P3")]
		Prüfung3 = 5,
		[Display(Name = "Prüfung", ShortName = "P4")]
		Prüfung4 = 6,
		[Display(Name = "Online Tutorium")]
		OnlineTutorium = 7,
		[Display(Name = "Lernzielprüfung")]
		Lernzielprüfung = 8,
		[Display(Name = "Abschlussprüfung")]
		Abschlussprüfung = 9,
		[Display(Name = "Digitales Seminar")]
		DigitalesSeminar = 10,
		Online = 11,
		OnlineSpezial = 12,
		OnlineIntern = 13,
		Hybrid = 14,
		Webcast = 15,
		Praesenz = 16,
		OnlineSeminar = 19,
		Workshop_inVerbund = 20,
		Seminar_inBlock = 21,
		Workshop_inSkillsLab = 22
	}
}
