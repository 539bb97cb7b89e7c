/*
 * Pairs a module, by id and name, with an optional seminar template id.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Teilnehmer
{
    public class ModulSeminareViewModel
    {
        public int? SeminarTemplateId { get; set; }

        public Guid ModulId { get; set; }

        public string Modul { get; set; }

    }
}
