/*
 * Row type for the keyless de table: postcode, several place-name parts, Kreis, Landratsamt and
 * Bundesland text, a nullable Postfach number and optional coordinates stored as decimal(13, 7).
 */
#nullable disable

namespace lorvirex.AcademyOne.Models.Core.CommonData
{
    public class De
    {
        public string Land { get; set; }
        public string Plz { get; set; }
        public string Ort { get; set; }
        public string Ortsname { get; set; }
        public string Ortsnamezusatz { get; set; }
        public string Ortsteil { get; set; }
        public string Kreis { get; set; }
        public string Landratsamt { get; set; }
        public string Bundesland { get; set; }
        public int? Postfach { get; set; }
        public decimal? Latitude { get; set; }
        public decimal? Longitude { get; set; }
    }
}
