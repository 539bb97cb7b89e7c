/*
 * Holds a participant's profile settings: image path, description, and flags for community
 * features, alumni-only visibility and publishing address, email and phone. The nullable flags can
 * stay unset, apart from false.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Teilnehmer
{
    public class TeilnehmerProfilViewModel
    {
        public int STUDID { get; set; }
        public string KURSKEY { get; set; }
        public string? ImagePath { get; set; }
        public bool? CommunityFunktionen { get; set; }
        public bool PublishAdresse { get; set; }
        public bool PublishEmail { get; set; }
        public bool PublishTelefon { get; set; }
        public bool? AlumniVisibleOnly { get; set; }
        public string? Profilbeschreibung { get; set; }
    }
}
