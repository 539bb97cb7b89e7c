/*
 * Records one scheduled teaching-unit shipment: guideline and optional template ids, planned and
 * actual dates, online flag and address.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels
{
    public class StudiumLhViewModel
    {
        public int KursrichtlinieLhId { get; set; }
        public int? TemplateLhId { get; set; }
        public DateTime VersandDatum { get; set; }

        public DateTime? VerschicktDatum { get; set; }
        public bool Online { get; set; }
        public int? AdressId { get; set; }
    }
}
