/*
 * Extends the shared training list fields with one seminar's dates, free places, place and form,
 * plus a link path and a display date derived from them.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Landaza
{
    public class SeminarListViewModel : TrainingListViewModel
    {
        public int SeminarID { get; set; }

        public int? SeminarEinheitId { get; set; }

        public DateTime? DatumVon { get; set; }

        public DateTime? DatumBis { get; set; }

        public int FreiePlaetze { get; set; }

        public List<string> Themen { get; set; }

        public string Ort { get; set; }

        public string Strasse { get; set; }

        public int AnzahlSeminarEinheiten { get; set; }

        public string SeminarForm { get; set; }

        public string WebinarUrl { get; set; }

        /// <summary>
        /// Uses the same slug rules as the module list link but is keyed by SeminarID, and a null
        /// Titel throws here too.
        /// </summary>
        public string NavigateUrl => "/training/" + SeminarID.ToString() + "/" + Titel.Replace(" ", "-").Replace("(", "").Replace(")", "").Replace("&", "-und-").Replace("/", "-");

        public string DatumVonOrDefault
        {
            get
            {
                // With no start date the fixed text "Kein Termin" is shown. Otherwise the short
                // date is formatted in the current culture.
                if (!DatumVon.HasValue)
                {
                    return "Kein Termin";
                }
                return DatumVon.Value.ToShortDateString();
            }
        }
    }
}
