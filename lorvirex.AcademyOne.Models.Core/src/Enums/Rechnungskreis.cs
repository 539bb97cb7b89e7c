/*
 * Five invoice groups numbered one to five; a default value of zero matches none of them.
 */
namespace lorvirex.AcademyOne.Models.Core.Enums
{
	public enum Rechnungskreis
	{
		Allgemein = 1,
		Studiengebühr = 2,
		Prüfungsgebühr = 3,
		Trainingsgebühr = 4,
		Gutschrift = 5,
	}
}
