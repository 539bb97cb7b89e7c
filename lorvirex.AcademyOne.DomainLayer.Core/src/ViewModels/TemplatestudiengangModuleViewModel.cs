/*
 * Describes one module as it is assigned within a course template. It carries the module and an
 * optional version module, plus sets of related detail, document and seminar template IDs. It also
 * holds flags for locking, manual calculation and seminar booking, along with ordering and
 * validity values. The ID sets and the referenced Modul objects are all nullable, so readers must
 * handle them being unset.
 */
using lorvirex.AcademyOne.Models.Core.Verwaltung;

namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels
{
    public class TemplatestudiengangModuleViewModel
    {
        public Guid TemplateStudiengangModulId { get; set; }
        public Guid? ErsatzModul { get; set; }
        public bool Gesperrt { get; set; }
        public Modul? Modul { get; set; }
        public HashSet<int>? ModulLzDetailIds { get; set; }
        public HashSet<int>? ModulDokIds { get; set; }
        public Guid ModulId { get; set; }
        public HashSet<Guid>? ModulVersionenStammModul { get; set; }
        public HashSet<int>? ModulSeminarTemplateIds { get; set; }
        public int ModulTypId { get; set; }
        public bool BerechnungManuell { get; set; }
        public bool Praxisbericht { get; set; }
        public int? VarianteId { get; set; }
        /// <summary>
        /// VersionModulId and VersionModul are set independently, and nothing here keeps them
        /// consistent.
        /// </summary>
        public Guid? VersionModulId { get; set; }
        public Modul? VersionModul { get; set; }
        public int Ranking { get; set; }
        public bool SeminareBuchbar { get; set; }
        public bool SeminareDurchbuchen { get; set; }
        public int? GueltigkeitMonate { get; set; }
    }
}
