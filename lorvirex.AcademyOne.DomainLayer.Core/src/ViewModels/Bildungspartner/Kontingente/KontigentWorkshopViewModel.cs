/*
 * Holds one workshop with its id, title, time span and optional list of lecturers.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Bildungspartner.Kontingente;

public class KontigentWorkshopViewModel
{
    public int SEDID { get; set; }
    public string? Titel { get; set; }
    public DateTime DatumVon { get; set; }
    public DateTime DatumBis { get; set; }
    public List<DozentenViewModel>? Dozenten { get; set; }
}
