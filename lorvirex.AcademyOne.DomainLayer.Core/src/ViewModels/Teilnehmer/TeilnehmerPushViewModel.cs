/*
 * Carries one push message for a participant: title, text, an optional deep link and an optional
 * message id.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Teilnehmer;

public class TeilnehmerPushViewModel
{
    public int STUDID { get; set; }
    public string KURSKEY { get; set; }
    public string? Titel { get; set; }
    public string? Message { get; set; }
    public string? Deeplink { get; set; }
    public int? MessageId { get; set; }
}
