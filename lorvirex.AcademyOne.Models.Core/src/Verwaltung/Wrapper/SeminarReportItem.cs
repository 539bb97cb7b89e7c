
/*
 * One report row per seminar unit. Only SemEinheitId is numeric. Every other column, including the
 * participant count and the workshop times, is a preformatted string.
 */
namespace lorvirex.AcademyOne.Models.Core.Verwaltung.Wrapper
{
    public class SeminarReportItem
    {
        public string Datum { get; set; }
        public string Dozenten { get; set; }
        public string Kurskey { get; set; }
        public string Studiengaenge { get; set; }
        public string Raeume { get; set; }
        public string Ort { get; set; }
        public int SemEinheitId { get; set; }
        public string Teilnehmerzahl { get; set; }
        public string Titel { get; set; }
        public string Workshopzeiten { get; set; }
    }
}
