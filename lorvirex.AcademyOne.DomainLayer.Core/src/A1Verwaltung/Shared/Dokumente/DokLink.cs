namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Shared.Dokumente
{
    /// <summary>
    /// Link to a document, held by DokumenteViewModel.ADLink.
    /// </summary>
    public class DokLink
    {
    }
}
