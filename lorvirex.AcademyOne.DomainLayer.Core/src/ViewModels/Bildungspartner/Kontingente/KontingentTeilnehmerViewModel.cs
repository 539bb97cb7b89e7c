/*
 * Holds a quota participant with contact data and the seminars and trainings attached to them.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Bildungspartner.Kontingente;

public class KontingentTeilnehmerViewModel
{
    public int STUDID { get; set; }
    public string? KURSKEY { get; set; }
    public string? Anrede { get; set; }
    public string? Vorname { get; set; }
    public string? Nachname { get; set; }
    public string? Email { get; set; }
    public DateTime? GeburtsDatum { get; set; }
    public List<KontingentSeminarViewModel>? Seminare { get; set; }
    public List<KontingentTrainingViewModel>? Trainings { get; set; }

    /// <summary>
    /// Joins the parts with single spaces, and null parts become empty, so a missing Anrede leaves
    /// a leading space.
    /// </summary>
    public string VollerName => $"{Anrede} {Vorname} {Nachname}" ;
}
