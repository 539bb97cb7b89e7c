/*
 * Adds a module ID, a seminar count, a duration and a derived link path to the shared training
 * list fields.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Landaza
{
    public class ModulListViewModel : TrainingListViewModel
    {
        public Guid ModulID { get; set; }

        public int Seminare { get; set; }

        public int? Dauer { get; set; }

        /// <summary>
        /// Titel must not be null or this throws. The replacements run in order, so "A &amp; B (C)"
        /// becomes "A--und--B-C": spaces turn into hyphens before the ampersand is replaced, giving
        /// /training/{ModulID}/A--und--B-C.
        /// </summary>
        public string NavigateUrl => "/training/" + ModulID.ToString() + "/" + Titel.Replace(" ", "-").Replace("(", "").Replace(")", "").Replace("&", "-und-").Replace("/", "-");
    }
}
