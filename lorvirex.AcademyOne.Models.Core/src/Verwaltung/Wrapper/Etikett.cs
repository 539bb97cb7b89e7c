/*
 * Holds three strings for one label, with no logic and no checks on their content.
 */
namespace lorvirex.AcademyOne.Models.Core.Verwaltung.Wrapper
{
    public class Etikett
    {
        public string AdressEtikett { get; set; }
        public string Teilnehmerkennung { get; set; }
        public string BereichAbsender { get; set; }
    }
}
