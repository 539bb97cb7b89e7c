/*
 * Describes one curriculum variant of a study programme: its items, optional elective modules, the
 * programme key, variant name, code and optional id, and whether it is the standard variant.
 */
using System.Collections.Generic;

namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels
{
    public class LehrplanViewModel
    {
        public List<LehrplanItem> LehrplanItems { get; set; }

        public string STUDGANGKEY { get; set; }

        public string Variante { get; set; }

        public string VarianteCode { get; set; }

        public int? VariantenId { get; set; }
        public bool? IsStandard { get; set; }

        public List<WahlmodulItem> Wahlmodule { get; set; }
    }
}
