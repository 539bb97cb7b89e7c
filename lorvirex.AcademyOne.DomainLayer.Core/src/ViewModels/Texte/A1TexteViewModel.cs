/*
 * Holds one stored text entry: its key, description, optional platform and variant numbers, the
 * text itself, and optional HTML and public flags.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Texte
{
    public class A1TexteViewModel
    {
        public Guid Id { get; set; }
        public string TextKey { get; set; }
        public string Beschreibung { get; set; }
        public int? Plattform { get; set; }
        public int? Variante { get; set; }
        public string Text { get; set; }
        public bool? IsHtml { get; set; }
        public bool? IsPublic { get; set; }
    }
}
