/*
 * Data for an exmatriculation record: student id, course key, start and issue dates, degree text
 * and a numeric reason code.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Immatrikulation;

public class ExmatrikulationInfoViewModel
{
    public int STUDID { get; set; }
    public string KURSKEY { get; set; } = string.Empty;
    public DateTime StartDatum { get; set; }
    public string Abschluss { get; set; } = string.Empty;
    public DateTime AusstellungDatum { get; set; }
    public int Grund { get; set; }
}
