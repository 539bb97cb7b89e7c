/*
 * Carries one contract document type as an id and name pair.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Bildungspartner;

public class BildungspartnerVertragTypViewModel
{
    public int DokumentTypId { get; set; }
    public string? Name { get; set; }
}
