/*
 * Two seminar invitation roles numbered one and two; zero matches neither.
 */
namespace lorvirex.AcademyOne.Models.Core.Enums
{
	public enum SeminarDozentEinladungTyp
    {
		Betreuer = 1,       //'Betreuer',
		Dozent = 2,         //'Dozent',
	}
}
