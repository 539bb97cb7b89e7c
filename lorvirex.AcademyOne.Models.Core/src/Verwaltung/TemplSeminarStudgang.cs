/*
 * Assigns a seminar to a TemplateStudiengang by its string key, with a month, an optional day and
 * an optional id that has no navigation.
 */
namespace lorvirex.AcademyOne.Models.Core.Verwaltung
{
    public class TemplSeminarStudgang
    {
        public int Id { get; set; }
        public int? Seminar { get; set; }
        public string Studgangkey { get; set; }
        public short Monat { get; set; }
        public int? Tag { get; set; }
        public int? TemplLhid { get; set; }

        public virtual Seminar SeminarNavigation { get; set; }
        public virtual TemplateStudiengang StudgangkeyNavigation { get; set; }
    }
}
