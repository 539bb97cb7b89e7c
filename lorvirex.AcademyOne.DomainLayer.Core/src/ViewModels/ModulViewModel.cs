/*
 * Holds a module with its description, title, ECTS and programme key, plus its documents, teaching
 * units, study teaching units and lecturer documents.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels
{
    public class ModulViewModel
    {
        public string Beschreibung { get; set; }

        public HashSet<int> ModulDokIds { get; set; }
        public Guid ModulId { get; set; }

        public List<ModulDokumenteViewModel> ModulDokumente { get; set; }


        /// <summary>
        /// Rebuilt on every read from ModulLehreinheiten, so changes to that list show up at once.
        /// A null list gives an empty set, and repeated template Guids collapse to one entry.
        /// </summary>
        public HashSet<Guid> ModulLehreinheitTemplateIds => this.ModulLehreinheiten == null ? new HashSet<Guid>() : this.ModulLehreinheiten.Select(m => m.ModulLehreinheitTemplateId).ToHashSet();

        public List<ModulLehreineheitenViewModel> ModulLehreinheiten { get; set; }

        public List<StudiumLhModulViewModel> StudiumLehreinheiten { get; set; }

        public List<ModulDozentDokumenteViewModel> DozentDokumente { get; set; }

        public double? ECTS { get; set; }
        public bool? IsModulVerantwortlicher { get; set; }

        public string StudiengangKey { get; set; }

        public string Titel { get; set; }
    }
}
