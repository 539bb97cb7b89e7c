/*
 * Holds one training request in the quota area, with its ids, type, release flag, price, dates,
 * place, status and the participant.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Bildungspartner.Kontingente;

public class KontingentTrainingAnfrageViewModel
{
    public int? StudentSeminarId { get; set; }
    public Guid? TeilnehmerModulId { get; set; }
    public Guid? ModulId { get; set; }
    /// <summary>
    /// Typ and Ort start as empty strings, so they are not null unless explicitly set to null.
    /// </summary>
    public string Typ { get; set; } = "";
    public bool Freigabe { get; set; }
    public string? Titel { get; set; }
    public decimal? Preis { get; set; }
    public DateTime? DatumVon { get; set; }
    public DateTime? DatumBis { get; set; }

    public string Ort { get; set; } = "";

    public string? TNStatus { get; set; }
    public string? TNName { get; set; }
    public string? Unternehmen { get; set; }
    public int? STUDID { get; set; }
    public string? KURSKEY { get; set; }
}
