/*
 * One push entry with its id and name.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels
{
    public class PushItemViewModel
    {
        public int PushId { get; set; }
        public string PushName { get; set; }
    }
}
