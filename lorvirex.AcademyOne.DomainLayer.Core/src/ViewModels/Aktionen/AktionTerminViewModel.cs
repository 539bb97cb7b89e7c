
/*
 * Carries an action's publish headline and text, a booked flag and its appointment list, and
 * formats the earliest dated appointment for display in two variants.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Aktionen
{
    public class AktionTerminViewModel
    {
        public int IDAktion { get; set; }
        public string PublishHeadline { get; set; }
        public string PublishText { get; set; }
        public bool IstGebucht {  get; set; } = false;
        public List<TerminViewModel> Termine { get; set; }
        /// <summary>
        /// Throws when Termine is null or has no entry with a TerminBeginn.
        /// Entries without TerminBeginn are skipped.
        /// </summary>
        public string GetErstenTermin
        {
            get
            {
                // OrderBy on the nullable begin sorts ascending, so First yields the earliest
                // date; Zeit is appended as stored, so a null Zeit leaves the string ending in the
                // break tag.
                TerminViewModel t = Termine.Where(s => s.TerminBeginn.HasValue).OrderBy(s => s.TerminBeginn).First();
                return t.TerminBeginn.Value.ToShortDateString() + "<br/>" + t.Zeit;
            }
        }
        /// <summary>
        /// Same selection and throwing cases as GetErstenTermin, but the date and Zeit are joined
        /// by a single space instead of a line break.
        /// </summary>
        public string GetErstenTerminNoBreak
        {
            get
            {
                TerminViewModel t = Termine.Where(s => s.TerminBeginn.HasValue).OrderBy(s => s.TerminBeginn).First();
                return t.TerminBeginn.Value.ToShortDateString() + " " + t.Zeit;
            }
        }
    }
}
