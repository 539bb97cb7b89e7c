/*
 * Pairs a course id with its optional display name.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels
{
    public class AnmeldungKursViewModel
    {
        public int Id { get; set; }
        public string? KursName { get; set; }
    }
}
