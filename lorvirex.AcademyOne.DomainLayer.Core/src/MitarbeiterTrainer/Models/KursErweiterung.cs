namespace lorvirex.AcademyOne.DomainLayer.Core.MitarbeiterTrainer.Models
{
    /// <summary>
    /// Course number and title that a group booking adds to the course.
    /// </summary>
    public class KursErweiterung
    {
        public int? KursNr { get; set; }
        public string Bez { get; set; }
    }
}
