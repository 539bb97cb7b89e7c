/*
 * Holds two question catalogue lists, a definition and a structure, both starting empty.
 */
using System.Collections.Generic;

namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Klausurgenerierung;

public class StrukturDefinitionViewModel
{
    public List<FragenKatalogViewModel> KlausurDefinition { get; set; } = [];
    public List<FragenKatalogViewModel> Klausurstruktur { get; set; } = [];
}
