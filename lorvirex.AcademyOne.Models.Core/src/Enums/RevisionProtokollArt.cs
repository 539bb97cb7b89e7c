/*
 * Seven kinds of revision log entry numbered one to seven; the default zero names none.
 */
namespace lorvirex.AcademyOne.Models.Core.Enums
{
	public enum RevisionProtokollArt
	{
		Zuweisung = 1,
		RevisionClientLogin = 2,
		RevisionAbschluss = 3,
		FristDatumAenderung = 4,
		WiederfreigabeKorrektur = 5,
		EinsendearbeitGeloescht = 6,
		Abgelehnt = 7
	}
}
