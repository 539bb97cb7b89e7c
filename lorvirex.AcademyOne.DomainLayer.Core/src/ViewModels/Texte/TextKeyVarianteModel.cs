/*
 * Pairs a text key with an optional variant ID.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Texte
{
    public class TextKeyVarianteModel
    {
        public string TextKey { get; set; }
        public int? VariantenId { get; set; }
    }
}
