/*
 * Holds one seminar in the quota area: its area, template, form, price, unit, time span, title,
 * place and participant status. Its workshops are nested below it.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Bildungspartner.Kontingente;

public class KontingentSeminarViewModel
{
    public string? Bereich { get; set; }
    
    public int IDSeminarTemplate { get; set; }
    
    public string? SeminarTemplateTitel { get; set; }
    
    public string? Seminarform { get; set; }
    
    public decimal? Preis { get; set; }
    
    public int SemEinheitID { get; set; }

    public DateTime DatumVon { get; set; }

    public DateTime DatumBis { get; set; }
    
    public string? SeminarTitel { get; set; }

    public string? Ort { get; set; }

    public string? TNStatus { get; set; }

    /// <summary>
    /// May be null, which is distinct from an empty list of workshops.
    /// </summary>
    public List<KontigentWorkshopViewModel>? Workshops { get; set; }
}
