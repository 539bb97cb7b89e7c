/*
 * Seminar attendance states with implicit values from zero, so KeinStatus is the default.
 */
namespace lorvirex.AcademyOne.Models.Core.Verwaltung.Wrapper
{
	public enum SeminarTeilnahmeStatus
	{
		KeinStatus,
		Angemeldet,
		Abgesagt,
		Teilgenommen,
	}
}
