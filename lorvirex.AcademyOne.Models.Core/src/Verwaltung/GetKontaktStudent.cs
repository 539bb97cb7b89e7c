/*
 * Carries contact data for one student by Studid and Pid: day and evening phone, plus private and
 * business mobile, fax, email and URL, all optional strings.
 */
namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

public class GetKontaktStudent
{
    public int Studid { get; set; }
    public int Pid { get; set; }
    public string? TelTag { get; set; }
    public string? TelAbend { get; set; }
    public string? MobilPriv { get; set; }
    public string? MobilGes { get; set; }
    public string? FaxPriv { get; set; }
    public string? FaxGes { get; set; }
    public string? EmailPriv { get; set; }
    public string? EmailGes { get; set; }
    public string? UrlPriv { get; set; }
    public string? UrlGes { get; set; }
}
