/*
 * Five resource kinds numbered one to five; a value of zero matches no member.
 */
namespace lorvirex.AcademyOne.Models.Core.Enums
{
	public enum RessourceTyp
	{
		OnlineCampus = 1,
		AutoMailTexte = 2,
		OnlineAnmeldung = 3,
		BildungspartnerCampus = 4,
		AzubiCampus = 5
	}
}
