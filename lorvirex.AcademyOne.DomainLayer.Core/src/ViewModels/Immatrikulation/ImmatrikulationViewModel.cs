/*
 * Flat set of a student's enrolment data. It holds status, personal details, postal address,
 * current semester and listener status, contract dates, programme and degree, semester counts and
 * current leave state.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Immatrikulation;

public class ImmatrikulationViewModel
{
    public int STUDID { get; set; }
    public string? StatusID { get; set; }
    public string? Anrede { get; set; }
    public string? Vorname { get; set; }
    public string? Nachname { get; set; }
    public DateTime? GebDat { get; set; }
    public string? AdresseStrasse { get; set; }
    public string? AdressePLZ { get; set; }
    public string? AdresseOrt { get; set; }
    public string? AdresseLand { get; set; }
    public string? AktuellesSemester { get; set; }
    public string? HoererStatus { get; set; }
    /// <summary>
    /// Contract start exists both as free text here and as a date below. Nothing in this class
    /// keeps the two in step.
    /// </summary>
    public string? Vertragsbeginn { get; set; }
    public DateTime? VertragsbeginnDatum { get; set; }
    public DateTime? VertragsendeDatum { get; set; }
    public DateTime? KuendigungDatum { get; set; }
    public string? Studiengang { get; set; }
    public string? Studienabschluss { get; set; }
    public string? Studientyp { get; set; }
    public int AnzahlSemester { get; set; }
    public int UrlaubsSemester { get; set; }
    public bool AktuellImUrlaubssemester { get; set; }
}
