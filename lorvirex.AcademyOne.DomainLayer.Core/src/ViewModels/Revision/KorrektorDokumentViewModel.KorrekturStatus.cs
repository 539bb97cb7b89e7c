/*
 * Describes one document under correction as listed by the revision client, with its type, status,
 * optional grade, processing time, completion and start times, contact mail and the assigned
 * korrektor.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Revision;
public class KorrektorDokumentViewModel: AblaufInfoBaseViewModel
{
    public int Id { get; set; }
    public int RevisionID { get; set; }
    public DocumentType Type { get; set; }
    public KorrekturStatus Status { get; set; }
    public int? Bewertung { get; set; }
    public TimeSpan BearbeitungsDauer { get; set; }
    public DateTime? Abgeschlossen {  get; set; }
    public DateTime? KorrekturBegin { get; set; }
    public string MailAnsprechpartner { get; set; }
    public string Firma { get; set; }

    public KorrektorViewModel Korrektor { get; set; }

}
