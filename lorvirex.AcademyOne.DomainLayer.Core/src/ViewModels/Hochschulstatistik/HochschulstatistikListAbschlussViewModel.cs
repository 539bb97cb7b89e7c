/*
 * One row of a degree lookup list: ids and descriptive texts as strings, plus an optional numeric
 * study type id.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Hochschulstatistik;

public class HochschulstatistikListAbschlussViewModel
{
    public string? AbschlusspruefungID { get; set; }
    public string? Abschlussart { get; set; }
    public string? Abschluss { get; set; }
    public string? Studiumsart { get; set; }
    public int? StudiumArtID { get; set; }

}
