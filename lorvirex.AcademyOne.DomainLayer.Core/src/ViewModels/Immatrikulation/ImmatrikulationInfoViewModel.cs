/*
 * Identifies a student and course with a semester date and a flag for English.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Immatrikulation;

public class ImmatrikulationInfoViewModel
{
    public int STUDID { get; set; }
    public string? KURSKEY { get; set; }
    public DateTime Semester { get; set; }
    public bool IsEnglisch { get; set; }
}
