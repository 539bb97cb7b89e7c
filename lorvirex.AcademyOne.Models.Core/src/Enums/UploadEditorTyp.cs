/*
 * Ways to submit or edit a file, each with a Display label; None is zero, so an unset value means
 * no choice was made.
 */
using System.ComponentModel.DataAnnotations;

namespace lorvirex.AcademyOne.Models.Core.Enums
{
	public enum UploadEditorTyp
	{
		[Display(Name = "Keine Auswahl")]
		None = 0,

		[Display(Name = "Datei hochladen")]
		Upload = 1,

		[Display(Name = "Mehrere Dateien hochladen")]
		MultiUpload = 2,

		[Display(Name = "Online Editor")]
		OnlineEditor = 3,

		[Display(Name = "Online Editor (mit Offline-Hinweis)")]
		OnlineEditorMitOfflineHinweis = 4,
	}
}
