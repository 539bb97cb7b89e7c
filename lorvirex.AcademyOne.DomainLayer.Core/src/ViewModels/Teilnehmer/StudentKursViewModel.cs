/*
 * Holds one course of a student with its status and its contract and supervision date ranges.
 * IsOnlineCampusZugangsberechtigt returns true for every instance, whatever the dates.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Teilnehmer;
public class StudentKursViewModel
{
    public string KursKey { get; set; }

    public string StatusId { get; set; }

    public DateTime? Vertragbeginn { get; set; }

    public DateTime? Vertragende { get; set; }

    public DateTime? BetreuungBeginn { get; set; }

    public DateTime? BetreuungEnde { get; set; }

    public bool IsOnlineCampusZugangsberechtigt
    {
        get
        {
            return true;
        }
    }
}
