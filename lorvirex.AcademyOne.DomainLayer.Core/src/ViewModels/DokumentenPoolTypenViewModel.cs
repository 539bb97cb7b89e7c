/*
 * Describes one document-pool type: its name, an optional id and an optional organisation-document
 * flag.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels
{
    public class DokumentenPoolTypenViewModel
    {
        public string DokumentenTyp { get; set; }
        public bool? OrganisationsUnterlage { get; set; }
        public int? TypId { get; set; }
    }
}
