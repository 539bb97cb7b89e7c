/*
 * One module teaching-unit template with its title, document type, Druckvorstufe text, both Guids
 * and the list of module documents that belong to it.
 */
using System;
using System.Collections.Generic;

namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels
{
    public class ModulLehreinheitenTemplateViewModel
    {
        public string Bezeichnung { get; set; }

        public string DokumentTyp { get; set; }
        public string Druckvorstufe { get; set; }

        public Guid IDModulLehreinheit { get; set; }
        public Guid ModulLehreinheitenTemplateId { get; set; }
        public List<ModulDokumenteViewModel> ModulDokumente { get; set; }
    }
}
