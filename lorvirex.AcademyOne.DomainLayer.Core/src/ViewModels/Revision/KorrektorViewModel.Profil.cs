/*
 * Holds the korrektor profile returned by the current-korrektor and login calls: identity, name,
 * company, education type and optional grade scale. Unlike the document model, KorrekturBegin here
 * is a non-nullable DateTime.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Revision;
public class KorrektorViewModel : AblaufInfoBaseViewModel
{
    public int KorrektorId { get; set; }
    public Guid KorrektorGuid { get; set; }
    public string Anrede { get; set; }
    public string Titel { get; set; }
    public string Vorname { get; set; }
    public string Nachname { get; set; }
    public string Firma { get; set; }
    public string Bildungsart { get; set; }
    public int? Notenskala { get; set; }
    public DateTime KorrekturBegin { get; set; }
    public string MailAnsprechpartner { get; set; }
    public DateTime Geburtsdatum { get; set; }

    public KorrektorViewModel() : base(){}
    public KorrektorViewModel(string asdf) : base() { }
}
