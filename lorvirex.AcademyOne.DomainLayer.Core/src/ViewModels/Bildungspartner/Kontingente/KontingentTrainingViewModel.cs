/*
 * Holds one training booked for a participant, with template, unit and module ids, dates, form,
 * place, status and nested workshops.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Bildungspartner.Kontingente;

public class KontingentTrainingViewModel
{
    public int STUDID { get; set; }
    public string? Bereich { get; set; }
    public int? IDSeminarTemplate { get; set; }
    public int? SemEinheitID { get; set; }
    public Guid? ModulId { get; set; }
    public string? STUDGANGKEY { get; set; }
    public string? Titel { get; set; }
    public decimal? Preis { get; set; }
    public DateTime? DatumVon { get; set; }
    public DateTime? DatumBis { get; set; }

    /// <summary>
    /// Seminarform and Ort default to empty strings, unlike the other text fields, which stay null
    /// until they are set.
    /// </summary>
    public string Seminarform { get; set; } = "";

    public string Ort { get; set; } = "";
    public string? SeminarTitel { get; set; }
    public string? TNStatus { get; set; }
    public List<KontigentWorkshopViewModel>? Workshops { get; set; }
}
