/*
 * Describes one document attached to a seminar place. Titel shows the description and falls back
 * to the file name when the description is null, empty or whitespace.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Veranstaltung
{
    public class SeminarOrtDokumenteViewModel
    {
        public string Beschreibung { get; set; }

        public string Datei { get; set; }

        public int Id { get; set; }

        public int? DokTyp { get; set; }

        public string Titel
        {
            get
            {
                if (string.IsNullOrWhiteSpace(Beschreibung))
                {
                    return Datei;
                }

                return Beschreibung;
            }
        }

        public string Typ { get; set; }
    }
}
