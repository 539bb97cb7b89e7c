/*
 * Academic titles, with Leer as zero so a default value means no title.
 */
namespace lorvirex.AcademyOne.Models.Core.Enums
{
	public enum Titel
	{
		Leer = 0,
		Dr = 1,
		ProfDr = 2,
		DiplomIng = 3,
	}
}
