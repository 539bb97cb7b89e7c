/*
 * One notification text with the deep link it opens.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels
{
    public class NotificationItemViewModel
    {
        public string Text { get; set; }
        public string DeepLink { get; set; }
    }
}
