/*
 * Groups a study module with the seminar templates that belong to it. Each template lists its
 * possible dates and keeps the ID of the one the user picked.
 */
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Teilnehmer;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Veranstaltung;

namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Landaza
{
    public class StudiengangModulVeranstaltungViewModel
    {
        public TemplateStudiengangModulViewModel ModulViewModel { get; set; }

        public List<int> SeminarTemplateIds { get; set; }

        public List<StudiengangModulVeranstaltungTemplate> Seminare { get; set; }
    }

    public class StudiengangModulVeranstaltungTemplate
    {
        public int SeminarTemplateId { get; set; }

        public string SeminarTitel { get; set; }

        public int? SelectedSeminarEinheitId { get; set; }

        /// <summary>
        /// Looks the pick up in Termine on each read. A null SelectedSeminarEinheitId, or an ID
        /// that is not in the list, gives null, and Termine itself must not be null.
        /// </summary>
        public SeminarEinheitViewModel SelectedSeminarEinheit => Termine.FirstOrDefault(a => a.SeminarEinheitId == SelectedSeminarEinheitId);

        public List<SeminarEinheitViewModel> Termine { get; set; }
    }
}
