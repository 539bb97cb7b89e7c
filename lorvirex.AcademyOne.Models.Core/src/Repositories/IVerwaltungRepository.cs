/*
 * Contract with one member, SaveSettings, which takes no input and returns nothing.
 */
namespace lorvirex.AcademyOne.Models.Core.Repositories
{
	public interface IVerwaltungRepository
	{
		void SaveSettings();
	}
}
