/*
 * Pairs a calendar id and name with a System.Drawing color.
 */
using System.Drawing;

namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels
{
    public class CalendarViewModel
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public Color Color { get; set; }
    }
}
