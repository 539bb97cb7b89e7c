/*
 * Payment methods; Keine is zero and the value two is skipped.
 */
namespace lorvirex.AcademyOne.Models.Core.Enums
{
	public enum Zahlformen
	{
		Keine = 0,
		Lastschrift = 1,
		Überweisung = 3,
		Bar = 4,
		PayPal = 5,
		Fremdgeldabrechnung = 6,
	}
}
