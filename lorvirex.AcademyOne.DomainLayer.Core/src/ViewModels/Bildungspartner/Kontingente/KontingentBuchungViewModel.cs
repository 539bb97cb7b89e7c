/*
 * Identifies a participant, course, seminar unit, optional module and programme for a quota
 * booking.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Bildungspartner.Kontingente;

public class KontingentBuchungViewModel
{
    public int STUDID { get; set; }
    public string? KURSKEY { get; set; }
    public int SeminarEinheitId { get; set; }
    public Guid? ModulId { get; set; }
    public string? STUDGANGKEY { get; set; }
}
