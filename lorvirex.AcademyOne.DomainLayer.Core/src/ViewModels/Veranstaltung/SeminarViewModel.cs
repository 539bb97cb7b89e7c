/*
 * Holds one seminar's ID, title and type, plus a list of TeilnehmerSeminarEinheitViewModel entries
 * that starts empty.
 */
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Teilnehmer;

namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Veranstaltung
{
    public class SeminarViewModel
    {
        public int SeminarId { get; set; }

        public string Titel { get; set; }

        public string Typ { get; set; }

        public int TypId { get; set; }

        public List<TeilnehmerSeminarEinheitViewModel> TeilnehmerSeminareinheiten { get; set; } = new();
    }
}
