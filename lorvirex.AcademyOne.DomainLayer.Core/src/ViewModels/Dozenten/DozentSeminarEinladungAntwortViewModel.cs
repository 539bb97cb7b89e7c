/*
 * Holds a reply to an invitation: a remark plus any number of alternative slots, each defaulting
 * to today at midnight.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Dozenten;

public class DozentSeminarEinladungAntwortViewModel
{
	public class AlternativTermin
	{
		public DateTime Von { get; set; } = DateTime.Today;
		public DateTime Bis { get; set; } = DateTime.Today;
	}

	public string Bemerkung { get; set; } = "";
	public List<AlternativTermin> AlternativTermine { get; set; } = new();
}
