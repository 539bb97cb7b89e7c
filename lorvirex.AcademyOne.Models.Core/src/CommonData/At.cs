/*
 * Plain row type read from the keyless at table: place and region names as strings, plus optional
 * decimal latitude and longitude.
 */
#nullable disable

namespace lorvirex.AcademyOne.Models.Core.CommonData
{
    public class At
    {
        public string Land { get; set; }
        public string Plz { get; set; }
        public string Ort { get; set; }
        public string Gemeinde { get; set; }
        public string Bezirk { get; set; }
        public string Bundesland { get; set; }
        public decimal? Latitude { get; set; }
        public decimal? Longitude { get; set; }
    }
}
