/*
 * Collects the inputs for booking a module for a participant; AddZahlung starts true, so a payment
 * is included unless a caller clears it.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Teilnehmer;
public class TeilnehmerModulbuchenViewModel
{
    public bool AddZahlung { get; set; } = true;
    public bool AutoMail { get; set; }
    public int Studid { get; set; }
    public string KursKey { get; set; }
    public Guid? TemplateStudiengangModulId { get; set; }
    public DateTime? StartDatum { get; set; }
    public DateTime? DatumErsteRate { get; set; }
    public int ModulTyp { get; set; }
}
