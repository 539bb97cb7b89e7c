/*
 * Pairs a payment form ID with its display name.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Zahlungen
{
    public class ZahlformViewModel
    {
        public int ZahlformId { get; set; }
        public string Zahlform { get; set; }
}
}
