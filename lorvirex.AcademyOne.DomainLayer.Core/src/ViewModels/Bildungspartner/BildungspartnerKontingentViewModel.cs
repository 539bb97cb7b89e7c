/*
 * Holds one quota entry with its date, value, description, contact and quota type.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Bildungspartner;

public class BildungspartnerKontingentViewModel
{
    public DateTime? EintragDatum { get; set; }

    public decimal? KontingentWert { get; set; }

    public string? Beschreibung { get; set; }

    public int? BildungspartnerKontaktId { get; set; }

    public int? KontingentTyp { get; set; }
}
