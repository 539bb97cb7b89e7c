/*
 * Plain data holder for one personal forum message: sender and recipient each as an id plus a name
 * string, with a date, subject, text and forum id.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Nachrichten;

public class ForumPersonalMessageViewModel
{
    public int MessageId { get; set; }
    public bool IsNew { get; set; }
    public int FromUserId { get; set; }
    public string FromUser { get; set; }
    public int ToUserId { get; set; }
    public string ToUser { get; set; }
    public DateTime DatumVon { get; set; }
    public string Betreff { get; set; }
    public string Nachricht { get; set; }
    public int TeilnehmerForumId { get; set; }
}
