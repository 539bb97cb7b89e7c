/*
 * Holds an e-mail to send: department, sender, recipient, subject, body, and attachments keyed by
 * string with their bytes.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.DMS;

public class EMailViewModel
{
    public string? Fachbereich { get; set; }
    public string? From { get; set; }
    public string? To { get; set; }
    public string? Subject { get; set; }
    public string? Body { get; set; }
    public Dictionary<string, byte[]>? Attachments { get; set; }
}
