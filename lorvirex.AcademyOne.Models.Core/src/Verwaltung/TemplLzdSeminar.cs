/*
 * Row linking a template detail id to a seminar id, without navigations.
 */
namespace lorvirex.AcademyOne.Models.Core.Verwaltung
{
    public class TemplLzdSeminar
    {
        public int Id { get; set; }
        public int? TemplLzdid { get; set; }
        public int? Seminar { get; set; }
    }
}
