/*
 * Describes one study document tied to a module teaching-unit template, with an optional file,
 * title, duration and position. KursDokId and ModulDokId are both nullable, and the Lernblitz flag
 * is stored apart from the optional LernblitzKey.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels
{
    public class StudiumDokumenteViewModel
    {
        public string? Datei { get; set; }
        public TimeSpan? Dauer { get; set; }
        public int DokumentenPoolTypId { get; set; }
        public int? KursDokId { get; set; }
        public bool Lernblitz { get; set; }
        public string? LernblitzKey { get; set; }
        public int? ModulDokId { get; set; }
        public Guid ModulLehreinheitTemplateId { get; set; }
        public TimeSpan? Position { get; set; }
        public int StudiumDokumentId { get; set; }
        public string? Titel { get; set; }
    }
}
