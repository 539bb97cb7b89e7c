namespace lorvirex.AcademyOne.DomainLayer.Core.MitarbeiterTrainer.Models
{
    /// <summary>
    /// One participant of a group booking with the personal link (Url, HashKey) to the course.
    /// </summary>
    public class TeilnehmerLinkView
    {
        public string Ort { get; set; }
        public string Email { get; set; }
        public string Url { get; set; }
        public string KursKey { get; set; }
        public string Teilnehmername { get; set; }
        public string HashKey { get; set; }
        public string Vertriebsverantwortlicher { get; set; }
        public string ZugriffKurs { get; set; }
    }
}
