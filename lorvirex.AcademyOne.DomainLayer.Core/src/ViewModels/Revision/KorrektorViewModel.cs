/*
 * Identifies a Korrektor by Id and name, together with a Token and a SessionId.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Revision
{
    public class KorrektorViewModel
    {
        public int Id { get; set; }
        public string Token { get; set; }
        public string SessionId { get; set; }
        public string Vorname { get; set; }
        public string Nachname { get; set; }
    }
}
