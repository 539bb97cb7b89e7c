/*
 * Row type for the keyless ch table: postcode, place and regional names, short code fields and
 * optional coordinates; Id is nullable and does not act as a key.
 */
#nullable disable

namespace lorvirex.AcademyOne.Models.Core.CommonData
{
    public class Ch
    {
        public int? Id { get; set; }
        public string Land { get; set; }
        public string Sprache { get; set; }
        public string Plz { get; set; }
        public string Ort { get; set; }
        public string District { get; set; }
        public string Commune { get; set; }
        public string Kanton { get; set; }
        public string Kantoniso { get; set; }
        public decimal? Latitude { get; set; }
        public decimal? Longitude { get; set; }
    }
}
