/*
 * Holds course template settings: the kind and day count of the submission deadline, and whether
 * the care period applies.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels
{
    public class TemplateStudiengangViewModel
    {
        public int EinsendearbeitFristArt { get; set; }
        public int EinsendeArbeitenFristTage { get; set; }

        public bool UseBetreuungszeitraum { get; set; }
    }
}
