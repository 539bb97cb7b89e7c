/*
 * Links one module teaching unit to its template by Guid, with an optional month.
 */
using System;

namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels
{
    public class ModulLehreineheitenViewModel
    {
        public Guid ModulLehreinheitId { get; set; }
        public Guid ModulLehreinheitTemplateId { get; set; }
        public int? Monat { get; set; }
    }
}
