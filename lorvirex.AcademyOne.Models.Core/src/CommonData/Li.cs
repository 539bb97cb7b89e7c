/*
 * Smallest keyless place row, read from the li table: postcode, place name and optional
 * coordinates.
 */
#nullable disable

namespace lorvirex.AcademyOne.Models.Core.CommonData
{
    public class Li
    {
        public string Land { get; set; }
        public string Plz { get; set; }
        public string Ort { get; set; }
        public decimal? Latitude { get; set; }
        public decimal? Longitude { get; set; }
    }
}
